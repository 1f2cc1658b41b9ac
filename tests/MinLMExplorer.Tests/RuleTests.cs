/*
 * Checks single rules in isolation: the estimation outcomes and their descriptions, the cutting of
 * falling leading points, and MinLMCore's bound handling, its refusal of non-finite points and its
 * correlation helper. The estimation tests pass fixed coefficients to PrepareCalculatedData, so no
 * fitting takes part in them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinLMProcessor;
using Xunit;

namespace MinLMExplorer.Tests
{
    // правила, на которых держатся задачи: оценка, отсечение первых точек, MinLMCore
    public class RuleTests
    {
        [Theory]
        [InlineData(100, 0.05, 22, "b <= 0.1")]         // b <= B1
        [InlineData(10, 0.5, 22, "a <= amp / 5.0")]     // a <= amp / A3
        [InlineData(100, 0.5, 3, "Ct1 <= 2")]           // Ct1 <= первого x
        public void Estimate_EndsNegative(double a, double b, double x0, string description)
        {
            // The data never change across cases; only the coefficients given to the estimation
            // differ.
            var data = TestView.Points(TestView.Series(100, 0.5, 0, x0, 10));
            var coeffs = new LMProcessor.FunctionCoeffs() { A = a, B = b, C = 0, X0 = x0, Y0 = 10 };

            var result = LMProcessor.Instance.PrepareCalculatedData(data, coeffs, 1, null).EstimationResult;

            Assert.Equal(LMProcessor.Estimation.Negative, result.Estimation);
            // The expected description is rewritten with the culture's formatting of 5.0 so the
            // test passes under any decimal separator.
            Assert.Equal(description.Replace("5.0", 5.0.ToString("f1")), result.Description);
        }

        [Fact]
        public void Estimate_SaturationAtUpperLimit_KeepsSteepCurve()
        {
            // A steep curve of amplitude 120 is clipped at 100, so its top is flat as if
            // saturated.
            var data = TestView.Points(TestView.Series(120, 3, 0, 20, 0).Select(y => Math.Min(y, 100)).ToArray());
            var coeffs = new LMProcessor.FunctionCoeffs() { A = 120, B = 3, C = 0, X0 = 20, Y0 = 0 };

            var limited = LMProcessor.Instance.PrepareCalculatedData(data, coeffs, 1, new LMProcessor.EstimationParams());
            // UpperLimit = NaN is passed to compare the same data without the default upper limit;
            // in that case the curve is rated Negative with the "z <= 3.0" rule.
            var unlimited = LMProcessor.Instance.PrepareCalculatedData(data, coeffs, 1,
                new LMProcessor.EstimationParams() { UpperLimit = double.NaN });

            Assert.NotEqual(LMProcessor.Estimation.Negative, limited.EstimationResult.Estimation);
            Assert.Equal(LMProcessor.Estimation.Negative, unlimited.EstimationResult.Estimation);
            Assert.Equal("z <= " + 3.0.ToString("f1"), unlimited.EstimationResult.Description);
        }

        [Theory]
        [InlineData(8, 3)]      // отсечение заканчивается на первом невозрастающем значении
        [InlineData(2, 2)]      // не более CuttedPointsMaxCount
        [InlineData(0, 1)]      // хотя бы одна точка
        public void Calculate_CutsFallingFirstPoints(int cuttedPointsMaxCount, int expected)
        {
            // The first four values are made to fall from 9.6 to 9, ahead of the rising series.
            var ys = TestView.Series(100, 0.5, 0, 22, 10);
            ys[0] = 9.6;
            ys[1] = 9.4;
            ys[2] = 9.2;
            ys[3] = 9;

            // Both parameter sets are null here, so the expected counts depend only on the cut
            // limit: 8 gives 3, 2 is capped at 2, and 0 still cuts 1.
            var result = LMProcessor.Instance.Calculate(TestView.Points(ys), cuttedPointsMaxCount, null, null);

            Assert.Equal(expected, result.CuttedPointsCount);
            Assert.Equal(LMProcessor.Estimation.Positive, result.CalculationResult.EstimationResult.Estimation);
        }

        [Fact]
        public void MinLMCore_KeepsBounds_ForBothMethods()
        {
            // The box is [0,1] x [-1,1], while the unbounded optimum lies near (5, -3), outside
            // the box.
            double[] lower = { 0, -1 };
            double[] upper = { 1, 1 };
            var evaluated = new List<double[]>();
            // Every evaluated point is recorded, including the numeric-difference probes, so the
            // final check covers each call made by both methods.
            FvecFunction fvec = (x, fi, obj) =>
            {
                evaluated.Add((double[])x.Clone());
                fi[0] = x[0] - 5;
                fi[1] = x[1] + 3;
                fi[2] = x[0] * x[1];
            };
            // The analytic Jacobian of the three residuals: rows (1, 0), (0, 1) and (x1, x0).
            JacFunction jac = (x, fi, j, obj) =>
            {
                fvec(x, fi, obj);
                j[0, 0] = 1;
                j[0, 1] = 0;
                j[1, 0] = 0;
                j[1, 1] = 1;
                j[2, 0] = x[1];
                j[2, 1] = x[0];
            };

            // Both start at (10, 10), which Optimize clamps to (1, 1). The expected optimum is the
            // corner (1, -1), with a sum of 16 + 4 + 1 = 21, where both variables are held by
            // their bounds.
            var numeric = MinLMCore.CreateV(3, new double[] { 10, 10 }, 0.0001);
            numeric.SetBoundaryConstraints(lower, upper);
            numeric.SetConditions(0, 0, 0, 0);
            var analytic = MinLMCore.CreateVJ(3, new double[] { 10, 10 });
            analytic.SetBoundaryConstraints(lower, upper);
            analytic.SetConditions(0, 0, 0, 0);

            foreach (var x in new[] { numeric.Optimize(fvec), analytic.Optimize(fvec, jac) })
            {
                Assert.Equal(1, x[0], 6);
                Assert.Equal(-1, x[1], 6);
            }
            // No residual may be evaluated outside the box, with or without an analytic Jacobian.
            Assert.All(evaluated, x => Assert.True(x[0] >= 0 && x[0] <= 1 && x[1] >= -1 && x[1] <= 1));
        }

        [Fact]
        public void MinLMCore_NeverTakesNonFinitePoint()
        {
            var core = MinLMCore.CreateV(1, new double[] { 0 }, 0.0001);
            core.SetConditions(0, 0, 0, 0);

            // The residual p - 3 has its root at 3, but every point above 2 yields NaN, so the run
            // must stop at a finite point.
            var x = core.Optimize((p, fi, obj) => fi[0] = p[0] > 2 ? double.NaN : p[0] - 3);

            // Starting from 0, the result must be a finite point at or below 2.
            Assert.InRange(x[0], 0.5, 2);
        }

        [Fact]
        public void Correlation_IsPearsonOfFirstItems()
        {
            double[] x = { 1, 2, 3, 4, 100 };

            // Only the first four items count, so the outliers 100 and -50 are ignored; 3, 5, 7, 9
            // is linear in 1..4, giving exactly 1.
            Assert.Equal(1, MinLMCore.Correlation(x, new double[] { 3, 5, 7, 9, -50 }, 4), 12);
            Assert.Equal(-1, MinLMCore.Correlation(x, new double[] { 4, 3, 2, 1, 0 }, 4), 12);
            Assert.Equal(0.8, MinLMCore.Correlation(x, new double[] { 1, 3, 2, 4, 0 }, 4), 12);
            // A constant y gives syy = 0, so the guard returns 0.
            Assert.Equal(0, MinLMCore.Correlation(x, new double[] { 5, 5, 5, 5, 0 }, 4));
        }
    }
}
