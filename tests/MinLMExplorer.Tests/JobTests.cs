/*
 * Drives whole tasks end to end: each test raises events on a TestView to which a Presenter is
 * subscribed, and checks the results that come back through LMProcessor. Two series are written to
 * a temporary data file: a noisy sigmoid with a rise and a flat series with no rise. xUnit creates
 * a fresh class instance per test, so each test gets its own view, Presenter and error list, and
 * each test opens its data before calculating.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using MinLMProcessor;
using Xunit;

namespace MinLMExplorer.Tests
{
    // по одному тесту на задачу: IView -> Presenter -> LMProcessor -> MinLMCore
    public class JobTests
    {
        /// <summary>
        /// Amplitude 100, slope 0.5, no linear term, midpoint 22, baseline 10, over x = 1..40.
        /// </summary>
        static readonly double[] Sigmoid = TestView.Series(100, 0.5, 0.05, 22, 10);
        static readonly double[] Flat = TestView.Series(0, 0.5, 0, 22, 10);

        readonly TestView View = new TestView();

        /// <summary>
        /// Subscribing the Presenter here is required before any Raise call on the view.
        /// </summary>
        public JobTests()
        {
            new Presenter(View);
        }

        string[] Open()
        {
            return View.RaiseOpenDataFile(TestView.WriteDataFile(new[] { "Sigmoid", "Flat" }, Sigmoid, Flat));
        }

        // параметры, которые MainForm передает при выборе ряда в списке
        static LMProcessor.CalculationParams AutoParams(LMProcessor.EstimationParams estimationParams)
        {
            // A limit of 8 on cut leading points.
            return new LMProcessor.CalculationParams() { EstimationParams = estimationParams, CuttedPointsMaxCount = 8 };
        }

        [Fact]
        public void OpenDataFile_ReturnsSeriesNames_ReadsDotDecimalsInCommaCulture_AndReportsUnreadableFile()
        {
            // A successful open returns the series names from the header line and reports no
            // error.
            Assert.Equal(new[] { "Sigmoid", "Flat" }, Open());
            Assert.Empty(View.Errors);

            var culture = Thread.CurrentThread.CurrentCulture;
            // ru-RU uses a comma as its decimal separator, so this checks that a file written with
            // dots still reads back; the culture is restored in finally so later tests are
            // unaffected.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                string dotFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
                // The round-trip "R" format writes each double so it parses back to the same
                // value, which lets the next assertion compare exactly.
                File.WriteAllLines(dotFile, new[] { "Sigmoid" }.Concat(Sigmoid.Select(y => y.ToString("R", CultureInfo.InvariantCulture))));

                Assert.Equal(new[] { "Sigmoid" }, View.RaiseOpenDataFile(dotFile));
                Assert.Equal(Sigmoid, View.RaiseCalculate(0, AutoParams(null)).SourceData.Select(p => p.Y));
                Assert.Empty(View.Errors);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            string bad = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // "word" cannot be read as a number, so the open returns null and reports a single
            // error.
            File.WriteAllLines(bad, new[] { "S1\tS2", "1\t2", "3\tword" });
            Assert.Null(View.RaiseOpenDataFile(bad));
            Assert.Single(View.Errors);
        }

        [Fact]
        public void SelectSeries_FitsAutomatically_AndRatesIt()
        {
            Open();
            // An unchanged EstimationParams is passed, so the default filtration rules apply.
            var result = View.RaiseCalculate(0, AutoParams(new LMProcessor.EstimationParams()));

            // The fitted coefficients must come back near the generating values 100, 0.5 and 22.
            Assert.InRange(result.Coeffs.A, 98, 102);
            Assert.InRange(result.Coeffs.B, 0.48, 0.52);
            Assert.InRange(result.Coeffs.X0, 21.8, 22.2);
            Assert.Equal(LMProcessor.Estimation.Positive, result.CalculationResult.EstimationResult.Estimation);
            // The range is consistent with Ct = X0 - 2.29 / B checked in the Build test: 22 - 2.29
            // / 0.5 = 17.42.
            Assert.InRange(result.CalculationResult.Ct, 17.2, 17.6);
            Assert.InRange(result.CtCorrectionResult.Ct, 17, 17.8);
            Assert.NotNull(result.CalculationParams.Method);

            // The flat series has no rise, so it is rated Negative and no Ct correction result is
            // produced.
            var flat = View.RaiseCalculate(1, AutoParams(new LMProcessor.EstimationParams()));
            Assert.Equal(LMProcessor.Estimation.Negative, flat.CalculationResult.EstimationResult.Estimation);
            Assert.Null(flat.CtCorrectionResult);
            Assert.Empty(View.Errors);
        }

        [Fact]
        public void CalculateWithOwnParameters_KeepsBoundsAndMethod()
        {
            Open();
            var parameters = AutoParams(new LMProcessor.EstimationParams());
            parameters.Method = LMProcessor.Method.Analytical;
            parameters.InitCoeffs = new LMProcessor.FunctionCoeffs() { A = 80, B = 1, C = 0, X0 = 20, Y0 = 8 };
            // B is bounded to [0.7, 2] while the data were made with B = 0.5, so the fit is
            // expected to end pressed against the lower bound.
            parameters.MinCoeffs = new LMProcessor.FunctionCoeffs() { A = double.MinValue, B = 0.7, C = double.MinValue, X0 = double.MinValue, Y0 = double.MinValue };
            parameters.MaxCoeffs = new LMProcessor.FunctionCoeffs() { A = double.MaxValue, B = 2, C = double.MaxValue, X0 = 40, Y0 = double.MaxValue };

            var result = View.RaiseCalculate(0, parameters);

            Assert.Equal(LMProcessor.Method.Analytical, result.CalculationParams.Method);
            // B ends on its lower bound 0.7 to six digits, showing that the bound holds through
            // the Presenter.
            Assert.Equal(0.7, result.Coeffs.B, 6);
            Assert.InRange(result.Coeffs.X0, 15, 30);
            Assert.Empty(View.Errors);

            // ряд короче предела отсечения, убывающий до конца: отсекаются все точки, кроме последней
            View.RaiseOpenDataFile(TestView.WriteDataFile(new[] { "Falling" }, new double[] { 10, 9.5, 9, 8.5, 8, 7.5 }));
            // No CuttedPointsMaxCount is set here; the point count is checked against the six
            // values of the falling series.
            var falling = View.RaiseCalculate(0, new LMProcessor.CalculationParams()
            {
                Method = LMProcessor.Method.Digital,
                InitCoeffs = new LMProcessor.FunctionCoeffs() { A = 1, B = 1, C = 0, X0 = 3, Y0 = 8 }
            });

            Assert.Equal(5, falling.CuttedPointsCount);
            Assert.Equal(LMProcessor.Estimation.Negative, falling.CalculationResult.EstimationResult.Estimation);
            Assert.Empty(View.Errors);
        }

        [Fact]
        public void BuildWithOwnCoeffs_FollowsFormula()
        {
            Open();
            // These coefficients are the ones used to make the sigmoid series, without its noise.
            var coeffs = new LMProcessor.FunctionCoeffs() { A = 100, B = 0.5, C = 0.05, X0 = 22, Y0 = 10 };

            var result = View.RaiseBuild(0, coeffs, new LMProcessor.EstimationParams());

            // Each built point must follow y = Y0 + C x + A e / (1 + e) with e = exp(B (x - X0)).
            foreach (var p in result.CalculatedData)
                Assert.Equal(10 + 0.05 * p.X + 100 * Math.Exp(0.5 * (p.X - 22)) / (1 + Math.Exp(0.5 * (p.X - 22))), p.Y, 9);
            Assert.Equal(40, result.CalculatedData.Length);
            Assert.True(result.R > 0.999);
            // Ct = X0 - 2.29 / B; with X0 = 22 and B = 0.5 that is 22 - 4.58 = 17.42.
            Assert.Equal(22 - 2.29 / 0.5, result.Ct, 9);
            Assert.True(result.D > 10);
            Assert.Equal(LMProcessor.Estimation.Positive, result.EstimationResult.Estimation);
        }

        [Fact]
        public void CalculateAllToFile_WritesRowPerSeries()
        {
            Open();
            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");

            // Every series in the opened file is calculated and written to the CSV in one call.
            View.RaiseCalculateAllToFile(csv);

            var lines = File.ReadAllLines(csv);
            // One header line plus one line per series; fields are separated by ';', and each line
            // ends with the estimation name and a trailing ';'.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("Name;", lines[0]);
            Assert.StartsWith("Sigmoid;", lines[1]);
            Assert.EndsWith("Positive;", lines[1]);
            Assert.StartsWith("Flat;", lines[2]);
            Assert.EndsWith("Negative;", lines[2]);
        }

        [Fact]
        public void FiltrationParameters_ApplyToNextCalculation()
        {
            Open();
            var estimationParams = new LMProcessor.EstimationParams();
            // Setting R on the wrapper must not affect the wrapped parameters until
            // UpdateSourceObject is called, which the first calculation checks.
            var extended = new EstimationParamsExtended(estimationParams) { R = 1 };
            Assert.Equal(LMProcessor.Estimation.Positive, View.RaiseCalculate(0, AutoParams(estimationParams)).CalculationResult.EstimationResult.Estimation);

            // After the copy, an R threshold of 1 cannot be met, so the same fit drops to
            // QuestionablePositive.
            extended.UpdateSourceObject();
            var result = View.RaiseCalculate(0, AutoParams(estimationParams)).CalculationResult.EstimationResult;

            Assert.Equal(LMProcessor.Estimation.QuestionablePositive, result.Estimation);
            // The expected text is built with ToString("f2") so the decimal separator matches the
            // current culture.
            Assert.Equal("R^2 < " + 1.0.ToString("f2"), result.Description);
        }

        [Fact]
        public void LibraryProcess_ReturnsNormalizedCurvesCtAndEstimation()
        {
            // The static Process entry is called without a view or Presenter, directly on the
            // points.
            var result = LMProcessor.Process(TestView.Points(Sigmoid));

            Assert.Equal(LMProcessor.Estimation.Positive, result.Estimation);
            Assert.InRange(result.Ct, 17, 17.8);
            // Both normalized curves keep one point per input point, 40 here.
            Assert.Equal(40, result.NormalizedDataForPlate.Length);
            Assert.InRange(result.NormalizedDataForPlate.Last().Y, 98, 102);
            Assert.Equal(40, result.NormalizedDataForRotor.Length);
        }
    }
}
