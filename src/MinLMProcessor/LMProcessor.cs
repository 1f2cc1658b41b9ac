/*
 * Fits a curve made of a linear baseline plus a logistic step, F(x) = Y0 + C·x + A·e^(B(x−X0)) /
 * (1 + e^(B(x−X0))), to a series of points, grades the fit with a rule tree and derives a
 * threshold value Ct from it. Calculate first drops points from the start of the data and builds
 * up to three starting guesses from the 25%, 50% and 75% level crossings found by XForYAt. It fits
 * each guess through MinLMCore in CalculateCoeffs, switching between the Digital and Analytical
 * methods and narrowing the A bounds when a fit gives NaN or infinite values.
 * PrepareCalculatedData scores each fit by correlation and runs Estimate, the fit with the highest
 * correlation wins, and a result that is not Negative triggers a refit on the points up to X0 to
 * get the reported Ct. CalculateCoeffs stores the points in the Data field that the residual and
 * Jacobian callbacks read during optimization, and the caller's CalculationParams object is filled
 * in and rewritten as these steps run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MinLMProcessor
{
    public class LMProcessor
    {
        #region public static member

        /// <summary>
        /// The constructor is private, so this field holds the object that the static Process
        /// methods use; every call made through it shares the one Data field.
        /// </summary>
        public static readonly LMProcessor Instance = new LMProcessor();

        /// <summary>
        /// Uses a fresh ProcessingParams: at most 8 leading points cut, and estimation and accuracy
        /// settings left null so that Calculate fills in their defaults.
        /// </summary>
        public static ProcessingResult Process(Pt[] sourceData)
        {
            return Process(sourceData, new ProcessingParams());
        }

        public static ProcessingResult Process(Pt[] sourceData, ProcessingParams parameters)
        {
            // The parameters object must not be null here, since its members are read directly.
            var calcResult = Instance.Calculate(sourceData, parameters.CuttedPointsMaxCount,
                parameters.EstimationParams, parameters.AccuracyParams);

            // Ct is taken from the refit made for the correction, not from CalculationResult.Ct.
            // When the estimation is Negative, Calculate builds no correction result, so Ct is
            // reported as NaN.
            return new ProcessingResult(calcResult.CalculationResult.NormalizedDataForPlate,
                calcResult.CalculationResult.NormalizedDataForRotor,
                calcResult.CtCorrectionResult != null ? calcResult.CtCorrectionResult.Ct : double.NaN,
                calcResult.CalculationResult.EstimationResult.Estimation);
        }

        #endregion

        /// <summary>
        /// Points being fitted by the current CalculateCoeffs call. FunctionFvec and FunctionJac
        /// have no other access to the data, so this must be set before the optimizer invokes them.
        /// </summary>
        private Pt[] Data;

        private LMProcessor()
        {
        }

        #region public member

        public Result Calculate(Pt[] sourceData)
        {
            // With a fresh CalculationParams, Method is null, so both methods may be tried.
            // InitCoeffs is null, so starting guesses are derived from the data, and the default
            // bounds are filled in below.
            return Calculate(sourceData, new CalculationParams());
        }

        public Result Calculate(Pt[] sourceData, int cuttedPointsMaxCount, EstimationParams estimationParams, AccuracyParams accuracyParams)
        {
            return Calculate(sourceData, new CalculationParams()
            {
                CuttedPointsMaxCount = cuttedPointsMaxCount,
                EstimationParams = estimationParams,
                AccuracyParams = accuracyParams,
            });
        }

        /// <summary>
        /// Validates input, cuts leading points and fits every starting candidate. It keeps the fit
        /// whose correlation R is highest, then refits for Ct unless the fit is graded Negative.
        /// The passed CalculationParams is modified and returned inside the Result.
        /// </summary>
        public Result Calculate(Pt[] sourceData, CalculationParams calculationParams)
        {
            if (sourceData == null)
            {
                throw new ArgumentNullException("sourceData");
            }
            if (calculationParams == null)
            {
                throw new ArgumentNullException("calculationParams");
            }
            if (sourceData.Length == 0)
            {
                throw new ArgumentException("sourceData");
            }

            // Missing sub-parameters are replaced on the caller's object itself, so the returned
            // Result.CalculationParams shows the defaults that were actually used.
            if (calculationParams.EstimationParams == null)
            {
                calculationParams.EstimationParams = new EstimationParams();
            }
            if (calculationParams.AccuracyParams == null)
            {
                calculationParams.AccuracyParams = new AccuracyParams();
            }

            // Counts the leading steps where Y strictly falls, capped by CuttedPointsMaxCount. For
            // Y = 5, 4, 3, 3.5: 4 < 5 and 3 < 4 continue, then 3.5 >= 3 stops at i = 2, so the
            // points 5 and 4 are cut and the data starts at 3.
            int i = 0;
            int cuttedPointsCount;
            for (; i < calculationParams.CuttedPointsMaxCount && i + 1 < sourceData.Length; i++)
            {
                if (sourceData[i + 1].Y >= sourceData[i].Y)
                {
                    break;
                }
            }
            cuttedPointsCount = i;
            // At least one point is cut even when the data rises from the start or
            // CuttedPointsMaxCount is 0. A single-point input therefore leaves no data to fit.
            if (cuttedPointsCount == 0)
            {
                cuttedPointsCount = 1;
            }
            Pt[] data = CutFirstPoints(sourceData, cuttedPointsCount);

            FunctionCoeffs coeffs = null;
            FunctionCoeffs resultCoeffs = null;
            CalculationResult calculationResult = null;
            FunctionCoeffs initCoeffsCandidate = null;
            Method? initMethodCandidate = null;
            List<FunctionCoeffs> initCoeffsListCandidates;
            // A caller-supplied InitCoeffs becomes the only candidate. Otherwise up to three
            // candidates come from the level crossings of the cut data.
            if (calculationParams.InitCoeffs == null)
            {
                initCoeffsListCandidates = CalculateInitCoeffs(data);
            }
            else
            {
                initCoeffsListCandidates = new List<FunctionCoeffs>();
                initCoeffsListCandidates.Add(calculationParams.InitCoeffs);
            }
            // Default lower bounds leave every coefficient free except B, which is held at zero or
            // above, so the logistic step is not allowed to fall.
            if (calculationParams.MinCoeffs == null)
            {
                calculationParams.MinCoeffs = new FunctionCoeffs()
                {
                    A = double.MinValue,
                    B = 0,
                    C = double.MinValue,
                    X0 = double.MinValue,
                    Y0 = double.MinValue,
                };
            }
            // X0 may not lie beyond the largest X of the full source data, which includes the cut
            // points.
            if (calculationParams.MaxCoeffs == null)
            {
                calculationParams.MaxCoeffs = new FunctionCoeffs()
                {
                    A = double.MaxValue,
                    B = double.MaxValue,
                    C = double.MaxValue,
                    X0 = sourceData.Max(o => o.X),
                    Y0 = double.MaxValue,
                };
            }

            // Captured once, because the loop overwrites calculationParams.Method with the method
            // it tries, and each candidate must re-run the same fallback sequence.
            bool needToEstimate = calculationParams.Method == null;
            double minA = calculationParams.MinCoeffs.A;
            double maxA = calculationParams.MaxCoeffs.A;
            // The A bounds are saved before the loop because the fallback below narrows them on
            // the shared MinCoeffs and MaxCoeffs objects.
            foreach (FunctionCoeffs initCoeffs in initCoeffsListCandidates)
            {
                calculationParams.InitCoeffs = initCoeffs;
                // границы A, суженные для предыдущего варианта, не переносятся на следующий
                calculationParams.MinCoeffs.A = minA;
                calculationParams.MaxCoeffs.A = maxA;
                // The fallback order is Digital, then Analytical, then Digital with a narrowed A
                // range, then Analytical with a range narrowed again. Each later step runs only
                // when the previous fit produced NaN or infinity at some data point.
                if (needToEstimate)
                {
                    calculationParams.Method = Method.Digital;
                    coeffs = CalculateCoeffs(data, calculationParams);
                    if (!CheckSuccess(data, coeffs))
                    {
                        calculationParams.Method = Method.Analytical;
                        coeffs = CalculateCoeffs(data, calculationParams);
                        if (!CheckSuccess(data, coeffs))
                        {
                            calculationParams.Method = Method.Digital;
                            // The A range is cut off at the starting A, on the side opposite to
                            // where the failed fit moved. For example, with an initial A of 8 and
                            // a failed fit giving A = 12, MaxCoeffs.A becomes 8, so A is searched
                            // at or below 8.
                            if (calculationParams.InitCoeffs.A < coeffs.A)
                            {
                                calculationParams.MaxCoeffs.A = calculationParams.InitCoeffs.A;
                            }
                            else
                            {
                                calculationParams.MinCoeffs.A = calculationParams.InitCoeffs.A;
                            }
                            coeffs = CalculateCoeffs(data, calculationParams);
                            if (!CheckSuccess(data, coeffs))
                            {
                                calculationParams.Method = Method.Analytical;
                                // The comparison uses the Digital retry's result. If that retry
                                // kept A at or below a cap set just above, this sets MinCoeffs.A
                                // to the initial A as well, so both bounds equal it for the final
                                // Analytical try.
                                if (calculationParams.InitCoeffs.A < coeffs.A)
                                {
                                    calculationParams.MaxCoeffs.A = calculationParams.InitCoeffs.A;
                                }
                                else
                                {
                                    calculationParams.MinCoeffs.A = calculationParams.InitCoeffs.A;
                                }
                                coeffs = CalculateCoeffs(data, calculationParams);
                            }
                        }
                    }
                }
                else
                {
                    // With a fixed method, one fit is made and its values are not checked for NaN
                    // or infinity before scoring.
                    coeffs = CalculateCoeffs(data, calculationParams);
                }
                // Scoring uses the full source data, with the cut count telling
                // PrepareCalculatedData which points to leave out of R and the sum of squares.
                CalculationResult currentCalculationResult = PrepareCalculatedData(
                    sourceData, coeffs, cuttedPointsCount, calculationParams.EstimationParams);

                // The first candidate is taken unconditionally. A later one replaces it only with
                // a strictly larger R, and an R of NaN never does, because any comparison with NaN
                // is false.
                if (calculationResult == null || currentCalculationResult.R > calculationResult.R)
                {
                    resultCoeffs = coeffs;
                    calculationResult = currentCalculationResult;
                    initCoeffsCandidate = initCoeffs;
                    initMethodCandidate = calculationParams.Method;
                }
            }

            // The winning candidate's starting values and method are written back so the Ct refit
            // below and the returned parameters match the chosen fit. MinCoeffs.A and MaxCoeffs.A
            // are not restored and keep the values left by the last candidate.
            calculationParams.InitCoeffs = initCoeffsCandidate;
            calculationParams.Method = initMethodCandidate;

            CtCorrectionResult ctCorrectionResult = null;
            // получение кривой для вычисления коэффициента поправки
            if (calculationResult.EstimationResult.Estimation != Estimation.Negative)
            {
                // заполнение результирующей таблицы поправок данными, полученными в результате оценки
                Pt[] ctCorrectionData = new Pt[sourceData.Length];
                // Keeps the cut data up to the ceiling of the chosen X0. For example, X0 = 20.3
                // keeps the points with X <= 21.
                Pt[] dataForCtCorrection = data.Where(o => o.X <= Math.Ceiling(resultCoeffs.X0)).ToArray();
                FunctionCoeffs ctCorrectionCoeffs = CalculateCoeffs(dataForCtCorrection, calculationParams);
                // Same formula as Ct1 in Estimate, applied to the refit. For example, X0 = 20 and
                // B = 0.5 give 20 − 4.58 = 15.42.
                double ct = ctCorrectionCoeffs.X0 - 2.29 / ctCorrectionCoeffs.B;
                for (int j = 0; j < sourceData.Length; j++)
                {
                    // Pt is a struct, so the new array starts zeroed and its elements are written
                    // in place through the indexer.
                    ctCorrectionData[j].X = sourceData[j].X;
                    ctCorrectionData[j].Y = F(ctCorrectionCoeffs, sourceData[j].X);
                }

                ctCorrectionResult = new CtCorrectionResult(ct, ctCorrectionData);
            }

            return new Result(resultCoeffs, calculationParams, calculationResult, ctCorrectionResult, 
                sourceData, cuttedPointsCount);
        }

        /// <summary>
        /// Evaluates the fitted curve at every source X, computes R and the sum of squares over the
        /// uncut points only, grades the fit, and builds the two normalized curves. It needs at
        /// least one point after the cut, since both Estimate and the rotor normalization read the
        /// first uncut value.
        /// </summary>
        public CalculationResult PrepareCalculatedData(Pt[] sourceData, FunctionCoeffs coeffs,
            int cuttedPointsCount, EstimationParams estimationParams)
        {
            if (estimationParams == null)
            {
                estimationParams = new EstimationParams();
            }

            Pt[] calculatedData = new Pt[sourceData.Length];
            Pt[] normalizedDataForPlate = new Pt[sourceData.Length];
            Pt[] normalizedDataForRotor = new Pt[sourceData.Length];
            // These arrays hold only the points from index cuttedPointsCount on, so position 0 is
            // the first uncut point.
            double[] sourceYForR = new double[sourceData.Length - cuttedPointsCount];
            double[] calculatedYForR = new double[sourceData.Length - cuttedPointsCount];
            bool hasErrors = false;
            for (int i = 0; i < sourceData.Length; i++)
            {
                calculatedData[i].X = sourceData[i].X;
                calculatedData[i].Y = F(coeffs, sourceData[i].X);
                // Only NaN marks an error here. An infinite fitted value does not set the flag.
                if (double.IsNaN(calculatedData[i].Y))
                {
                    hasErrors = true;
                }
                if (i >= cuttedPointsCount)
                {
                    sourceYForR[i - cuttedPointsCount] = sourceData[i].Y;
                    calculatedYForR[i - cuttedPointsCount] = calculatedData[i].Y;
                }
            }
            double r = double.NaN;
            double sumOfSquares = double.NaN;
            if (!hasErrors)
            {
                // When any fitted value is NaN, R and the sum of squares stay NaN. Estimate treats
                // a NaN R like a low correlation.
                r = MinLMCore.Correlation(sourceYForR, calculatedYForR, sourceYForR.Length);
                sumOfSquares = 0;
                // Squared residuals of the uncut points. For example, a source Y of 7 against a
                // fitted 6.5 adds 0.25.
                for (int i = cuttedPointsCount; i < sourceData.Length; i++)
                {
                    sumOfSquares += Math.Pow(sourceData[i].Y - F(coeffs, sourceData[i].X), 2);
                }
            }

            double ct, d;
            // Estimate sees only the uncut points, so its minimum, maximum, jump size and first X
            // all ignore the cut prefix.
            EstimationResult estimation = Estimate(CutFirstPoints(sourceData, cuttedPointsCount), coeffs, estimationParams, r, out ct, out d);
            for (int i = 0; i < sourceData.Length; i++)
            {
                normalizedDataForPlate[i].X = sourceData[i].X;
                // The plate curve keeps only the logistic term, dropping Y0 and the linear C·x
                // baseline. It is all zeros when the fit is graded Negative.
                normalizedDataForPlate[i].Y = (estimation.Estimation != Estimation.Negative ? 
                    FNormalizationForPlate(coeffs, sourceData[i].X) : 0);
                normalizedDataForRotor[i].X = sourceData[i].X;
                // The rotor curve is scaled by the first fitted value after the cut. This value is
                // only read when the fit is not Negative.
                normalizedDataForRotor[i].Y = (estimation.Estimation != Estimation.Negative ?
                    FNormalizationForRotor(coeffs, sourceData[i].X, calculatedYForR[0]) : 0);
            }

            return new CalculationResult(calculatedData, normalizedDataForPlate, normalizedDataForRotor, ct, d, r, 
                sumOfSquares, estimation, hasErrors);
        }

        #endregion
        #region private functions

        /// <summary>
        /// Builds starting guesses from the cut data: each 50% crossing is a possible X0, and it is
        /// accepted when a 25% crossing lies before it and a 75% crossing after it. A is the Y
        /// range, Y0 the minimum Y and C starts at 1.
        /// </summary>
        private List<FunctionCoeffs> CalculateInitCoeffs(Pt[] data)
        {
            List<FunctionCoeffs> coeffsList = new List<FunctionCoeffs>();
            // находим возможные центры
            List<double> xs50 = XForYAt(data, 0.5, data[0].X, true);
            // Crossings are searched backward from each centre for the 25% level and forward for
            // the 75% level, and the first one found in each direction is used.
            foreach (double x50 in xs50)
            {
                List<double> xs25 = XForYAt(data, 0.25, x50, false);
                List<double> xs75 = XForYAt(data, 0.75, x50, true);
                // если центр найден правильно
                if (xs25.Count != 0 && xs75.Count != 0)
                {
                    // For example, with Y from 2 to 12, a 25% crossing at x = 10 and a 75%
                    // crossing at x = 18, this gives A = 10, Y0 = 2, B = (18 − 10) / 4 = 2.
                    coeffsList.Add(new FunctionCoeffs()
                    {
                        A = data.Max(o => o.Y) - data.Min(o => o.Y),
                        B = (xs75[0] - xs25[0]) / 4,
                        C = 1,
                        X0 = x50,
                        Y0 = data.Min(o => o.Y),
                    });
                }
            }
            // если не было найдено ни одного правильного
            if (coeffsList.Count == 0)
            {
                // When no centre has crossings on both sides, one guess is built from the first
                // 75% and 25% crossings after the first point, centred on the last 50% crossing.
                coeffsList.Add(new FunctionCoeffs()
                {
                    A = data.Max(o => o.Y) - data.Min(o => o.Y),
                    B = (XForYAt(data, 0.75, data[0].X, true)[0] - XForYAt(data, 0.25, data[0].X, true)[0]) / 4,
                    C = 1,
                    X0 = xs50[xs50.Count - 1],
                    Y0 = data.Min(o => o.Y),
                });
            }
            // нам нужно всего три варианта
            if (coeffsList.Count > 3)
            {
                // The earliest candidates are removed, so the three kept are those built from the
                // latest 50% crossings. For example, 5 candidates leave the 3rd, 4th and 5th.
                coeffsList.RemoveRange(0, coeffsList.Count - 3);
            }
            return coeffsList;
        }

        /// <summary>
        /// Packs the starting values and bounds into arrays in the order Y0, C, A, B, X0, runs
        /// MinLMCore with the chosen method, and unpacks the result in the same order.
        /// </summary>
        private FunctionCoeffs CalculateCoeffs(Pt[] data, CalculationParams calculationParams)
        {
            double[] x = CoeffsToMassive(calculationParams.InitCoeffs);
            double[] xMin = CoeffsToMassive(calculationParams.MinCoeffs);
            double[] xMax = CoeffsToMassive(calculationParams.MaxCoeffs);
            double epsg = calculationParams.AccuracyParams.EpsG;
            double epsf = calculationParams.AccuracyParams.EpsF;
            double epsx = calculationParams.AccuracyParams.EpsX;
            int maxits = calculationParams.AccuracyParams.MaxIts;
            double diffstep = calculationParams.AccuracyParams.DiffStep;
            // Must be assigned before Optimize, because the callbacks below read the points from
            // this field rather than from a parameter.
            Data = data;

            MinLMCore ls;
            
            if (calculationParams.Method == Method.Digital)
            {
                // Digital passes only the residual callback, together with the DiffStep value; the
                // optimizer gets no Jacobian from this class.
                ls = MinLMCore.CreateV(data.Length, x, diffstep);
                ls.SetBoundaryConstraints(xMin, xMax);
                ls.SetConditions(epsg, epsf, epsx, maxits);
                x = ls.Optimize(FunctionFvec);
            }
            else
            {
                // Analytical passes FunctionJac as well, whose columns must follow the same Y0, C,
                // A, B, X0 order as CoeffsToMassive.
                ls = MinLMCore.CreateVJ(data.Length, x);
                ls.SetBoundaryConstraints(xMin, xMax);
                ls.SetConditions(epsg, epsf, epsx, maxits);
                x = ls.Optimize(FunctionFvec, FunctionJac);
            }

            return MassiveToCoeffs(x);
        }

        /// <summary>
        /// Grades a fit as Positive, QuestionablePositive, QuestionableNegative or Negative.
        /// Several checks return Negative at once, while the others only move a Positive or
        /// QuestionablePositive grade downward, never upward. The returned description is that of
        /// the rule that set the final grade. ct receives Ct1 and d receives the largest jump
        /// between neighbouring Y values.
        /// </summary>
        private EstimationResult Estimate(Pt[] data, FunctionCoeffs coeffs, EstimationParams estimationParams,
            double r, out double ct, out double d)
        {
            // для общей оценки результата нам нужны первоначальные данные + R

            double dataYMin = data.Min(o => o.Y);
            double dataYMax = data.Max(o => o.Y);
            // критерии для оценки результата
            // 1. Критерии оценки подъема
            double Ct1 = coeffs.X0 - 2.29 / coeffs.B;
            // Ct1 and Ct2 lie 2.29 / B before and after X0, so t23 equals 4.58 / B. For example, B
            // = 1 gives t23 = 4.58, which exceeds the default Z of 3.
            double Ct2 = coeffs.X0 + 2.29 / coeffs.B;
            // Ct используем дальше
            ct = Ct1;
            double t23 = Ct2 - Ct1;
            // With C at zero the division gives an infinite or NaN result. Both tg rules also
            // require C to exceed C1 or C2, and these are 0 by default.
            double tg = 0.25 * coeffs.A * coeffs.B / coeffs.C;
            double amp = dataYMax - dataYMin;
            // 2. Критерии оценки флуктуаций
            d = 0;
            // For example, Y = 1, 4, 3 gives jumps of 3 and 1, so d = 3.
            for (int i = 1; i < data.Length; i++)
            {
                double diff = Math.Abs(data[i].Y - data[i - 1].Y);
                if (diff > d)
                {
                    d = diff;
                }
            }
            // 3. Насыщение
            bool hasUpperLimited = false;
            // совпадение с верхней границей для ChDyeData
            if (!double.IsNaN(estimationParams.UpperLimit))
            {
                // Counts a run of points whose Y is exactly equal to UpperLimit, resetting on any
                // other value. With the defaults, three consecutive values of 100 set
                // hasUpperLimited. A NaN UpperLimit skips the check.
                int upperLimitCounter = 0;
                foreach (Pt p in data)
                {
                    if (p.Y == estimationParams.UpperLimit)
                    {
                        upperLimitCounter++;
                        if (upperLimitCounter == estimationParams.UpperLimitPointsCount)
                        {
                            hasUpperLimited = true;
                            break;
                        }
                    }
                    else
                    {
                        upperLimitCounter = 0;
                    }
                }
            }

            // результирующее уравнение

            Estimation est = Estimation.Positive;
            // Once set to QuestionableNegative the grade is no longer changed by the later rules,
            // because each downgrade checks for Positive or QuestionablePositive first.
            string estDescription = null;

            // Example with defaults: B = 0.5, A = 5 and a Y range of 20 pass the B and A checks,
            // and A exceeds 20 / 5 = 4. Because A <= 20 / 4 = 5, the grade becomes
            // QuestionableNegative with the description for A4.
            if (coeffs.B > estimationParams.B1)                                    // b > 0.1
            {
                if (coeffs.A < estimationParams.A1)                                   // a < 0
                {
                    return new EstimationResult(Estimation.Negative, "a < " + estimationParams.A1.ToString("f1"));
                }
                else if (coeffs.A < estimationParams.A2)                              // a < 0.1
                {
                    if (est == Estimation.Positive
                        || est == Estimation.QuestionablePositive)
                    {
                        est = Estimation.QuestionableNegative;
                        estDescription = "a < " + estimationParams.A2.ToString("f1");
                    }
                }
                // amp is the Y range of the uncut data, so A3 and A4 are compared as divisors of
                // that range, not of A.
                if (coeffs.A > amp / estimationParams.A3)                             // a > amp / 5
                {
                    if (coeffs.A <= amp / estimationParams.A4)                        // a <= amp / 4
                    {
                        if (est == Estimation.Positive
                            || est == Estimation.QuestionablePositive)
                        {
                            est = Estimation.QuestionableNegative;
                            estDescription = "a <= amp / " + estimationParams.A4.ToString("f1");
                        }
                    }
                    if (coeffs.B > estimationParams.B2)                               // b > 0.3
                    {
                        // A steep step with t23 at or below Z is Negative, unless saturation at
                        // UpperLimit was detected, in which case this check is skipped.
                        if (coeffs.B > estimationParams.B3 && !hasUpperLimited)         // b > 2 && !hasMaximum
                        {
                            if (t23 > estimationParams.Z)                               // t23 > 3
                            {
                                if (est == Estimation.Positive
                                    || est == Estimation.QuestionablePositive)
                                {
                                    est = Estimation.QuestionableNegative;
                                    estDescription = "z > " + estimationParams.Z.ToString("f1");
                                }
                            }
                            else                                                         // t23 <= 3
                            {
                                return new EstimationResult(Estimation.Negative, "z <= " + estimationParams.Z.ToString("f1"));
                            }
                        }
                    }
                    else                                                              // b <= 0.3
                    {
                        // Reached only when B is at or below B2.
                        if (coeffs.C > estimationParams.C1 && tg < estimationParams.Tg1)
                        {
                            return new EstimationResult(Estimation.Negative, "tg < " +
                                estimationParams.Tg1.ToString("f1"));
                        }
                        if (coeffs.B > estimationParams.B4)                           // b > 0.2
                        {
                            if (est == Estimation.Positive)
                            {
                                est = Estimation.QuestionablePositive;
                                estDescription = "b > " + estimationParams.B4.ToString("f1");
                            }
                        }
                        else                                                          // b <= 0.2
                        {
                            if (est == Estimation.Positive
                                || est == Estimation.QuestionablePositive)
                            {
                                est = Estimation.QuestionableNegative;
                                estDescription = "b <= " + estimationParams.B4.ToString("f1");
                            }
                        }
                    }
                    // data[0] is the first point left after the cut, so Ct1 must fall after the
                    // start of the fitted data.
                    if (Ct1 > data[0].X)                                              // Ct1 > 2
                    {
                        // When saturation was detected, the comparison of A with the largest jump
                        // d is skipped. For example, with d = 2 and the defaults, A = 5 gives
                        // QuestionableNegative (4 < 5 <= 6), while A = 3 gives Negative.
                        if (!hasUpperLimited && coeffs.A <= d * estimationParams.A5)   // a <= d * 3
                        {
                            if (coeffs.A > d * estimationParams.A6)                   // a > d * 2
                            {
                                if (est == Estimation.Positive
                                    || est == Estimation.QuestionablePositive)
                                {
                                    est = Estimation.QuestionableNegative;
                                    estDescription = "a > d * " + estimationParams.A6.ToString("f1");
                                }
                            }
                            else
                            {
                                return new EstimationResult(Estimation.Negative, "a <= d * " +
                                    estimationParams.A6.ToString("f1"));
                            }
                        }
                        /* Правило добавлено в соответствии с "Алгоритмом оценки с использованием корреляции":
                            если r^2 < 0.98 то результат положительный, но ставится под сомнение
                        */
                        if (double.IsNaN(r) || r * r < estimationParams.R)
                        {
                            if (est == Estimation.Positive)
                            {
                                est = Estimation.QuestionablePositive;
                                estDescription = "R^2 < " + estimationParams.R.ToString("f2");
                            }
                        }
                        // Under the defaults this needs a positive C and tg below 2.
                        if (coeffs.C > estimationParams.C2 && tg < estimationParams.Tg2
                            && (est == Estimation.Positive
                                || est == Estimation.QuestionablePositive))
                        {
                            est = Estimation.QuestionableNegative;
                            estDescription = "tg < " + estimationParams.Tg2.ToString("f1");
                        }
                    }
                    else                                                              // Ct1 <= 2
                    {
                        return new EstimationResult(Estimation.Negative, "Ct1 <= " + data[0].X);
                    }
                }
                else                                                                  // a <= amp / 5
                {
                    return new EstimationResult(Estimation.Negative, "a <= amp / " +
                        estimationParams.A3.ToString("f1"));
                }
            }
            else                                                                      // b <= 0.1
            {
                return new EstimationResult(Estimation.Negative, "b <= " + estimationParams.B1.ToString("f1"));
            }

            // Reached only when no check returned Negative. est is still Positive, with a null
            // description, if no rule applied.
            return new EstimationResult(est, estDescription);
        }

        /// <summary>
        /// At x = X0 the logistic term is A / 2; for example, Y0 = 1, C = 0 and A = 10 give F = 6.
        /// When B·(x − X0) is large enough for Math.Exp to return infinity, the ratio is infinity
        /// over infinity and F becomes NaN, which CheckSuccess catches.
        /// </summary>
        private double F(FunctionCoeffs p, double x)
        {
            return p.Y0 + p.C * x + (p.A * Math.Exp(p.B * (x - p.X0)) / (1 + Math.Exp(p.B * (x - p.X0))));
        }

        /// <summary>
        /// Logistic term of F alone, rising from near 0 towards A.
        /// </summary>
        private double FNormalizationForPlate(FunctionCoeffs p, double x)
        {
            return (p.A * Math.Exp(p.B * (x - p.X0)) / (1 + Math.Exp(p.B * (x - p.X0))));
        }

        /// <summary>
        /// When the first fitted value f after the cut is positive, firstActualCalculatedY cancels
        /// in the numerator and the result is the logistic term divided by f. For example, a term
        /// of 6 with f = 2 gives 3. Otherwise the unscaled term is returned.
        /// </summary>
        private double FNormalizationForRotor(FunctionCoeffs p, double x, double firstActualCalculatedY)
        {
            if (firstActualCalculatedY > 0)
            {
                return (firstActualCalculatedY + (p.A * Math.Exp(p.B * (x - p.X0)) / (1 + Math.Exp(p.B * (x - p.X0)))) - firstActualCalculatedY) / firstActualCalculatedY;
            }
            else
            {
                return (p.A * Math.Exp(p.B * (x - p.X0)) / (1 + Math.Exp(p.B * (x - p.X0))));
            }
        }

        // Данные к оптимизации (FunctionFvec) и по-координатное дифференцирование (Jacobian) 
        //
        //  fi[0] = y - F(x)
        //	j[0, 0] = -1;
        //	j[0, 1] = -x;
        //	j[0, 2] = -exp(b*(x - x0)) / (1 + exp(b*(x - x0)));
        //	j[0, 3] = a*((x0 - x)*exp(b*(x - x0))) / ((1 + exp(b* (x - x0)))* (1 + exp(b*(x - x0))));
        //	j[0, 4] = a*(b*exp(b*(x - x0))) / ((1 + exp(b* (x - x0)))* (1 + exp(b*(x - x0))));
        //
        // x массив значений, искомых в процессе работы алгоритма
        private void FunctionFvec(double[] x, double[] fi, object obj)
        {
            // Writes one residual per point of Data, source Y minus fitted Y, into fi, whose
            // length is the point count given to the optimizer.
            FunctionCoeffs coeffsCandidate = MassiveToCoeffs(x);
            for (int i = 0; i < Data.Length; ++i)
            {
                fi[i] = Data[i].Y - F(coeffsCandidate, Data[i].X);
            }
        }
        // x массив значений, искомых в процессе работы алгоритма
        private void FunctionJac(double[] x, double[] fi, double[,] jac, object obj)
        {
            // The residual is Y − F, so every Jacobian entry is the negated partial derivative of
            // F: −1 for Y0 and −x for C.
            FunctionCoeffs coeffsCandidate = MassiveToCoeffs(x);
            for (int i = 0; i < Data.Length; ++i)
            {
                fi[i] = Data[i].Y - F(coeffsCandidate, Data[i].X);
                jac[i, 0] = -1;
                jac[i, 1] = -Data[i].X;
                jac[i, 2] = -(Math.Exp(coeffsCandidate.B * (Data[i].X - coeffsCandidate.X0)) /
                    (1 + Math.Exp(coeffsCandidate.B * (Data[i].X - coeffsCandidate.X0))));
                // Derivative with respect to B. The factor e / (1 + e)² is the slope of the
                // logistic term.
                jac[i, 3] = -coeffsCandidate.A *
                    (Data[i].X - coeffsCandidate.X0) * Math.Exp(coeffsCandidate.B * (Data[i].X - coeffsCandidate.X0))
                    / Math.Pow((1 + Math.Exp(coeffsCandidate.B * (Data[i].X - coeffsCandidate.X0))), 2);
                // Derivative with respect to X0. Moving X0 shifts the step to the right, which
                // lowers F, so the residual's derivative here is positive.
                jac[i, 4] = coeffsCandidate.A * (coeffsCandidate.B * Math.Exp(coeffsCandidate.B *
                    (Data[i].X - coeffsCandidate.X0)) /
                    Math.Pow((1 + Math.Exp(coeffsCandidate.B * (Data[i].X - coeffsCandidate.X0))), 2));
            }
        }

        /// <summary>
        /// Returns a new array without the first cutPointsCount points. A count larger than the
        /// length gives a negative array size, which throws.
        /// </summary>
        private Pt[] CutFirstPoints(Pt[] data, int cutPointsCount)
        {
            Pt[] rd = new Pt[data.Length - cutPointsCount];
            for (int i = 0; i < rd.Length; i++)
            {
                rd[i] = data[i + cutPointsCount];
            }

            return rd;
        }

        /// <summary>
        /// Fails when the fitted curve gives NaN or infinity at any of the given points. Calculate
        /// calls it with the cut data only.
        /// </summary>
        private bool CheckSuccess(Pt[] sourceData, FunctionCoeffs coeffs)
        {
            foreach (Pt p in sourceData)
            {
                double res = F(coeffs, p.X);
                if (double.IsNaN(res) || double.IsInfinity(res))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The order Y0, C, A, B, X0 is shared with MassiveToCoeffs and with the Jacobian columns,
        /// and must stay the same in all three.
        /// </summary>
        private double[] CoeffsToMassive(FunctionCoeffs coeffs)
        {
            return new double[] { coeffs.Y0, coeffs.C, coeffs.A, coeffs.B, coeffs.X0 };
        }

        private FunctionCoeffs MassiveToCoeffs(double[] x)
        {
            return new FunctionCoeffs()
            {
                Y0 = x[0],
                C = x[1],
                A = x[2],
                B = x[3],
                X0 = x[4],
            };
        }

        // вычисляем X по Y - part
        // ascending = true, то движение по графику вверх
        // ascending = false, то движение по графику вниз
        private List<double> XForYAt(Pt[] data, double part, double startX, bool ascending)
        {
            // The target level lies between the data's minimum and maximum. For example, minimum
            // 2, maximum 10 and part 0.25 give y = 4.
            double minY = data.Min(o => o.Y);
            double maxY = data.Max(o => o.Y);
            double y = minY + (maxY - minY) * part;
            List<double> xs = new List<double>();
            // Index of the last point with X at or below startX. With ascending X this is the
            // point at or just before startX.
            int start_index = GetIndexByX(data, startX);
            int end_index = data.Length;
            int direct = 1;
            if (!ascending)
            {
                if (start_index < startX)
                {
                    start_index++;
                }
                end_index = -1;
                direct = -1;
            }
            // Walks segment by segment away from the start, forward or backward. The list keeps
            // crossings in the order they are met, so element 0 is the crossing nearest the start
            // in the walking direction. Equal X values are stored once.
            for (int i = start_index + direct; i != end_index; i += direct)
            {
                double x = GetPartLength(data[i - direct].X, data[i].X, data[i - direct].Y, data[i].Y, y);
                if (!double.IsNaN(x) && !xs.Contains(x))
                {
                    xs.Add(x);
                }
            }

            return xs;
        }

        // нахождение X по Y (отсечки между двух точек)
        private double GetPartLength(double x1, double x2, double y1, double y2, double y)
        {
            // Linear interpolation on a segment that spans y. For example, (1, 2) to (3, 6) with y
            // = 4 gives x = 2. A flat segment lying on y divides zero by zero and gives NaN, which
            // XForYAt skips.
            if ((y1 <= y && y <= y2) || (y1 >= y && y >= y2))
            {
                return (((x2 - x1) * (y - y1)) / (y2 - y1)) + x1;
            }
            else
            {
                return double.NaN;
            }
        }

        // нахождение индекса для заданной координаты
        private int GetIndexByX(Pt[] data, double x)
        {
            // Scans from the end and returns −1 when every X is greater than x.
            for (int i = data.Length - 1; i >= 0; i--)
            {
                if (data[i].X <= x)
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region public class

        /// <summary>
        /// Calculate fills in the null members and overwrites InitCoeffs and Method while it works,
        /// so after the call this object describes the chosen fit. A null Method lets Calculate try
        /// both methods with its fallback sequence.
        /// </summary>
        public class CalculationParams
        {
            public Method? Method { get; set; }

            public FunctionCoeffs InitCoeffs { get; set; }

            public FunctionCoeffs MinCoeffs { get; set; }

            public FunctionCoeffs MaxCoeffs { get; set; }

            public EstimationParams EstimationParams { get; set; }

            public AccuracyParams AccuracyParams { get; set; }

            // максимальное количество точек в начале, которое мы можем зарезать - это ограничение сверху
            // отсечение заканчивается на первом значении Y, не меньшем чем предыдущее
            public int CuttedPointsMaxCount { get; set; }

            public CalculationParams()
            {
                this.CuttedPointsMaxCount = 8;
            }
        }

        /// <summary>
        /// Used both for fitted values and, as MinCoeffs and MaxCoeffs, for per-coefficient lower
        /// and upper bounds.
        /// </summary>
        public class FunctionCoeffs
        {
            // нахождение x при некотором уровне F(x), в оптимизированной форме
            // x = x0 - ln((p.A-(p.Y - p.Y0 - p.C * x))/(p.Y - p.Y0 - p.C * x))/p.B
            public double X0 { get; set; }
            // сдвиг по OY
            public double Y0 { get; set; }
            // ордината
            public double A { get; set; }
            // крутизна графика
            public double B { get; set; }
            // наклон линейной составляющей
            public double C { get; set; }
        }

        /// <summary>
        /// Passed unchanged to MinLMCore.SetConditions; only DiffStep has a non-zero default.
        /// DiffStep is used by the Digital method alone.
        /// </summary>
        public class AccuracyParams
        {
            public double EpsG { get; set; }

            public double EpsF { get; set; }

            public double EpsX { get; set; }

            public int MaxIts { get; set; }

            public double DiffStep { get; set; }

            public AccuracyParams()
            {
                DiffStep = 0.0001;
            }
        }

        /// <summary>
        /// Thresholds for Estimate. A3 and A4 divide the Y range, A5 and A6 multiply the largest
        /// jump d, R is compared with the squared correlation, and a NaN UpperLimit turns off the
        /// saturation check.
        /// </summary>
        public class EstimationParams
        {
            public double A1 { get; set; }
            
            public double A2 { get; set; }
            
            public double A3 { get; set; }
            
            public double A4 { get; set; }
            
            public double A5 { get; set; }
            
            public double A6 { get; set; }
            
            public double B1 { get; set; }
            
            public double B2 { get; set; }
            
            public double B3 { get; set; }
            
            public double B4 { get; set; }
            
            public double Z { get; set; }
            
            public double C1 { get; set; }
            
            public double C2 { get; set; }
            
            public double Tg1 { get; set; }
            
            public double Tg2 { get; set; }
            
            public double R { get; set; }

            public double UpperLimit { get; set; }

            public int UpperLimitPointsCount { get; set; }

            public EstimationParams()
            {
                A1 = 0;
                A2 = 0.1;
                A3 = 5;
                A4 = 4;
                A5 = 3;
                A6 = 2;
                B1 = 0.1;
                B2 = 0.3;
                B3 = 2;
                B4 = 0.2;
                Z = 3;
                C1 = 0;
                C2 = 0;
                Tg1 = 2;
                Tg2 = 2;
                R = 0.98;
                UpperLimit = 100;
                UpperLimitPointsCount = 3;
            }
        }

        /// <summary>
        /// The description is null when a fit stays Positive with no rule applied.
        /// </summary>
        public class EstimationResult
        {
            /// <summary>
            /// Результат оценки.
            /// </summary>
            public Estimation Estimation { get; private set; }

            /// <summary>
            /// Описание случая, в котором была выполнена оценка.
            /// </summary>
            public string Description { get; private set; }

            public EstimationResult(Estimation estimation, string description)
            {
                this.Estimation = estimation;
                this.Description = description;
            }
        }

        /// <summary>
        /// R and SumOfSquares are NaN when HasErrors is set. Ct here comes from the main fit, while
        /// CtCorrectionResult holds the value from the refit.
        /// </summary>
        public class CalculationResult
        {
            /// <summary>
            /// Профиль кривой.
            /// </summary>
            public Pt[] CalculatedData { get; private set; }

            /// <summary>
            /// Профиль кривой, нормализованный для планшета.
            /// </summary>
            public Pt[] NormalizedDataForPlate { get; private set; }

            /// <summary>
            /// Профиль кривой, нормализованный для ротора.
            /// </summary>
            public Pt[] NormalizedDataForRotor { get; private set; }

            /// <summary>
            /// Корреляция со входными данными.
            /// </summary>
            public double R { get; private set; }

            /// <summary>
            /// Сумма квадратов разностей для входных данных.
            /// </summary>
            public double SumOfSquares { get; private set; }

            /// <summary>
            /// Пороговое значение.
            /// </summary>
            public double Ct { get; private set; }

            /// <summary>
            /// Максимальный перепад по значению y.
            /// </summary>
            public double D { get; private set; }

            /// <summary>
            /// Результат оценки.
            /// </summary>
            public EstimationResult EstimationResult { get; private set; }

            /// <summary>
            /// Признак ошибок при вычислении профиля кривой.
            /// </summary>
            public bool HasErrors { get; private set; }

            public CalculationResult(Pt[] calculatedData, Pt[] normalizedDataForPlate, Pt[] normalizedDataForRotor,
                double ct, double d, double r, double sumOfSquares, EstimationResult estimationResult, bool hasErrors)
            {
                this.CalculatedData = calculatedData;
                this.NormalizedDataForPlate = normalizedDataForPlate;
                this.NormalizedDataForRotor = normalizedDataForRotor;
                this.Ct = ct;
                this.D = d;
                this.R = r;
                this.SumOfSquares = sumOfSquares;
                this.EstimationResult = estimationResult;
                this.HasErrors = hasErrors;
            }
        }

        /// <summary>
        /// Built only when the chosen fit is not graded Negative. CtCorrectionData evaluates the
        /// refit curve at every source X, including the cut points.
        /// </summary>
        public class CtCorrectionResult
        {
            public double Ct { get; private set; }

            public Pt[] CtCorrectionData { get; private set; }

            public CtCorrectionResult(double ct, Pt[] ctCorrectionData)
            {
                this.Ct = ct;
                this.CtCorrectionData = ctCorrectionData;
            }
        }

        /// <summary>
        /// Coeffs and CalculationResult belong to the candidate with the highest R.
        /// CalculationParams is the caller's object as left by Calculate.
        /// </summary>
        public class Result
        {
            public FunctionCoeffs Coeffs { get; private set; }

            public CalculationParams CalculationParams { get; private set; }

            public CalculationResult CalculationResult { get; private set; }

            public CtCorrectionResult CtCorrectionResult { get; private set; }

            public Pt[] SourceData { get; private set; }

            public int CuttedPointsCount { get; private set; }

            public Result(FunctionCoeffs coeffs, CalculationParams calculationParams, 
                CalculationResult calculationResult, CtCorrectionResult ctCorrectionResult,
                Pt[] sourceData, int cuttedPointsCount)
            {
                this.Coeffs = coeffs;
                this.CalculationParams = calculationParams;
                this.CalculationResult = calculationResult;
                this.CtCorrectionResult = ctCorrectionResult;
                this.SourceData = sourceData;
                this.CuttedPointsCount = cuttedPointsCount;
            }
        }

        /// <summary>
        /// Subset of CalculationParams passed through by Process. Null estimation or accuracy
        /// settings are replaced with defaults by Calculate.
        /// </summary>
        public class ProcessingParams
        {
            public int CuttedPointsMaxCount { get; set; }

            public EstimationParams EstimationParams { get; set; }

            public AccuracyParams AccuracyParams { get; set; }

            public ProcessingParams()
            {
                this.CuttedPointsMaxCount = 8;
            }
        }

        /// <summary>
        /// Ct is NaN when Estimation is Negative.
        /// </summary>
        public class ProcessingResult
        {
            public Pt[] NormalizedDataForPlate { get; private set; }

            public Pt[] NormalizedDataForRotor { get; private set; }

            public double Ct { get; private set; }

            public Estimation Estimation { get; private set; }

            public ProcessingResult(Pt[] normalizedDataForPlate, Pt[] normalizedDataForRotor,
                double ct, Estimation estimation)
            {
                this.NormalizedDataForPlate = normalizedDataForPlate;
                this.NormalizedDataForRotor = normalizedDataForRotor;
                this.Ct = ct;
                this.Estimation = estimation;
            }
        }

        /// <summary>
        /// A value type: arrays of it start zeroed and are filled element by element.
        /// </summary>
        public struct Pt
        {
            public double X;
            public double Y;
        }

        /// <summary>
        /// The members run from best to worst grade, but Estimate compares them only by equality.
        /// </summary>
        public enum Estimation
        {
            Positive,
            QuestionablePositive,
            QuestionableNegative,
            Negative
        }

        /// <summary>
        /// Chooses between CreateV and CreateVJ in CalculateCoeffs.
        /// </summary>
        public enum Method
        {
            Digital,
            Analytical
        }

        #endregion
    }
}
