/*
 * Minimizes a sum of squared residuals by Levenberg-Marquardt iterations while keeping every
 * variable inside lower and upper bounds. A caller builds an instance with CreateV (numeric
 * Jacobian) or CreateVJ (Jacobian from a callback), may then call SetBoundaryConstraints and
 * SetConditions, and finally calls Optimize. The instance holds the start point, bounds,
 * difference step and stop rules; Optimize reads them and keeps its own working copies of the
 * point, residuals and Jacobian. Correlation is a separate static helper that uses no instance
 * state.
 */
using System;

namespace MinLMProcessor
{
    // вычисление вектора невязок fi в точке x
    public delegate void FvecFunction(double[] x, double[] fi, object obj);

    // вычисление вектора невязок fi и матрицы Якоби jac в точке x
    public delegate void JacFunction(double[] x, double[] fi, double[,] jac, object obj);

    // Минимизация суммы квадратов невязок по алгоритму Левенберга-Марквардта с ограничениями по границам
    public class MinLMCore
    {
        #region public static member

        // матрица Якоби вычисляется численным дифференцированием с шагом diffStep
        public static MinLMCore CreateV(int m, double[] x, double diffStep)
        {
            return new MinLMCore(m, x, diffStep);
        }

        // матрица Якоби вычисляется функцией пользователя
        public static MinLMCore CreateVJ(int m, double[] x)
        {
            // DiffStep is 0 here, so this instance expects Optimize to be given a JacFunction.
            return new MinLMCore(m, x, 0);
        }

        // коэффициент корреляции Пирсона первых n значений
        public static double Correlation(double[] x, double[] y, int n)
        {
            // The means are built as a running sum of x[i]/n. With n = 0 neither loop runs, sxx
            // stays 0 and the method returns 0.
            double xMean = 0;
            double yMean = 0;
            for (int i = 0; i < n; i++)
            {
                xMean += x[i] / n;
                yMean += y[i] / n;
            }
            double sxy = 0;
            double sxx = 0;
            double syy = 0;
            for (int i = 0; i < n; i++)
            {
                sxy += (x[i] - xMean) * (y[i] - yMean);
                sxx += (x[i] - xMean) * (x[i] - xMean);
                syy += (y[i] - yMean) * (y[i] - yMean);
            }
            // A constant series has zero spread, so no correlation is defined; 0 is returned
            // instead of dividing by zero.
            if (sxx == 0 || syy == 0)
            {
                return 0;
            }

            // Example: x = 1,2,3,4 and y = 1,3,2,4 give means 2.5 and 2.5, sxy = 2.25 - 0.25 -
            // 0.25 + 2.25 = 4, sxx = syy = 5, so r = 4 / 5 = 0.8.
            return sxy / Math.Sqrt(sxx * syy);
        }

        #endregion

        /// <summary>
        /// M is the number of residuals; every residual buffer and each Jacobian row count use it.
        /// </summary>
        private int M;
        private double[] X;
        private double DiffStep;
        private double[] BndL;
        private double[] BndU;
        private double EpsG;
        private double EpsF;
        private double EpsX;
        private int MaxIts;

        /// <summary>
        /// Bounds start infinite, so Project leaves every value unchanged until
        /// SetBoundaryConstraints is called, and the all-zero SetConditions call installs the
        /// automatic stop rules.
        /// </summary>
        private MinLMCore(int m, double[] x, double diffStep)
        {
            M = m;
            X = (double[])x.Clone();
            DiffStep = diffStep;
            BndL = new double[x.Length];
            BndU = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                BndL[i] = double.NegativeInfinity;
                BndU[i] = double.PositiveInfinity;
            }
            SetConditions(0, 0, 0, 0);
        }

        #region public member

        public void SetBoundaryConstraints(double[] bndL, double[] bndU)
        {
            // The bound arrays are cloned, so later changes to the caller's arrays do not move the
            // bounds; each array must have one entry per variable.
            BndL = (double[])bndL.Clone();
            BndU = (double[])bndU.Clone();
        }

        // остановка: норма градиента <= epsG, относительное уменьшение суммы квадратов <= epsF,
        // длина шага <= epsX или maxIts итераций (0 - без ограничения)
        public void SetConditions(double epsG, double epsF, double epsX, int maxIts)
        {
            EpsG = epsG;
            EpsF = epsF;
            EpsX = epsX;
            MaxIts = maxIts;
            // все условия нулевые - выбираем автоматически
            if (epsG == 0 && epsF == 0 && epsX == 0 && maxIts == 0)
            {
                EpsX = 1e-6;
                MaxIts = 1000;
            }
        }

        public double[] Optimize(FvecFunction fvec)
        {
            return Optimize(fvec, null);
        }

        /// <summary>
        /// Each pass either rebuilds the gradient and J'J at an accepted point or reuses them and
        /// only raises lambda after a rejected step. An accepted step lowers lambda tenfold, moving
        /// toward Gauss-Newton; a rejected or unsolvable step raises it tenfold, moving toward
        /// short gradient steps. The returned point is the last accepted one.
        /// </summary>
        public double[] Optimize(FvecFunction fvec, JacFunction jac)
        {
            int n = X.Length;
            double[] x = new double[n];
            for (int k = 0; k < n; k++)
            {
                // The start point is clamped into the bounds first, so no residual is ever
                // evaluated outside them.
                x[k] = Project(X[k], k);
            }
            double[] fi = new double[M];
            double[] fiTrial = new double[M];
            double[,] j = new double[M, n];
            double[,] a = new double[n, n];
            double[] g = new double[n];
            bool[] free = new bool[n];
            fvec(x, fi, null);
            double f = SumOfSquares(fi);
            // Initial damping; it is divided or multiplied by 10 as steps succeed or fail.
            double lambda = 1e-3;
            // Stays false after a rejected trial, so the same J, g and J'J are reused with a
            // larger lambda instead of being recomputed at an unchanged point.
            bool needJacobian = true;

            for (int its = 0; MaxIts == 0 || its < MaxIts; its++)
            {
                if (needJacobian)
                {
                    // A variable is treated as frozen when it sits on its lower bound with a
                    // positive gradient, or on its upper bound with a negative one, because a
                    // descent step would push it outside. Only free variables add to gNorm; for
                    // example, at the corner (1, -1) of the box [0,1] x [-1,1], with gradient (-6,
                    // 2), both are frozen and gNorm is 0.
                    Jacobian(fvec, jac, x, fi, j);
                    // градиент g = J'fi и матрица J'J
                    double gNorm = 0;
                    for (int k = 0; k < n; k++)
                    {
                        g[k] = 0;
                        for (int i = 0; i < M; i++)
                        {
                            g[k] += j[i, k] * fi[i];
                        }
                        for (int l = 0; l < n; l++)
                        {
                            a[k, l] = 0;
                            for (int i = 0; i < M; i++)
                            {
                                a[k, l] += j[i, k] * j[i, l];
                            }
                        }
                        // переменная, прижатая градиентом к границе, не меняется
                        free[k] = !(x[k] <= BndL[k] && g[k] > 0) && !(x[k] >= BndU[k] && g[k] < 0);
                        if (free[k])
                        {
                            gNorm += g[k] * g[k];
                        }
                    }
                    // The gradient test runs only right after a Jacobian rebuild, that is, at an
                    // accepted point.
                    if (Math.Sqrt(gNorm) <= EpsG)
                    {
                        break;
                    }
                    needJacobian = false;
                }

                // Returns null when the damped matrix is not positive definite; raising lambda
                // makes the diagonal larger until the factorization succeeds, or the run stops
                // beyond 1e20.
                double[] step = Solve(a, g, free, lambda);
                if (step == null)
                {
                    lambda *= 10;
                    if (lambda > 1e20)
                    {
                        break;
                    }
                    continue;
                }
                double[] xTrial = new double[n];
                double stepNorm = 0;
                for (int k = 0; k < n; k++)
                {
                    // The trial point is clamped, and stepNorm measures the clamped move, so a
                    // step cut short by a bound counts as short for the EpsX test.
                    xTrial[k] = Project(x[k] + step[k], k);
                    stepNorm += (xTrial[k] - x[k]) * (xTrial[k] - x[k]);
                }
                stepNorm = Math.Sqrt(stepNorm);
                // The obj argument is always passed as null to fvec.
                fvec(xTrial, fiTrial, null);
                double fTrial = SumOfSquares(fiTrial);

                // A trial is accepted only with a finite sum, and if it is lower than f or the
                // current f is not finite; a NaN or infinite trial is always rejected.
                if (IsFinite(fTrial) && (fTrial < f || !IsFinite(f)))
                {
                    // The relative decrease is measured against max(|f|, |fTrial|, 1); for
                    // example, with EpsF = 1e-6, f = 100 and fTrial = 99.99999, the drop 1e-5 is
                    // at most 1e-4, so the run stops after accepting this point.
                    bool smallDecrease = f - fTrial <= EpsF * Math.Max(Math.Max(Math.Abs(f), Math.Abs(fTrial)), 1);
                    x = xTrial;
                    // The residual buffers are swapped rather than copied, so fiTrial can be
                    // overwritten on the next trial without losing the accepted residuals.
                    double[] t = fi;
                    fi = fiTrial;
                    fiTrial = t;
                    f = fTrial;
                    lambda /= 10;
                    needJacobian = true;
                    if (smallDecrease || stepNorm <= EpsX)
                    {
                        break;
                    }
                }
                else
                {
                    // A rejected step that is already no longer than EpsX, or a damping past 1e20,
                    // ends the run at the last accepted point.
                    if (stepNorm <= EpsX || lambda > 1e20)
                    {
                        break;
                    }
                    lambda *= 10;
                }
            }

            return x;
        }

        #endregion
        #region private functions

        /// <summary>
        /// With a JacFunction, the callback fills both fi and j. Otherwise each column is a central
        /// difference over [xk - h, xk + h] clamped into the bounds, which becomes one-sided at a
        /// bound.
        /// </summary>
        private void Jacobian(FvecFunction fvec, JacFunction jac, double[] x, double[] fi, double[,] j)
        {
            if (jac != null)
            {
                jac(x, fi, j, null);
                return;
            }
            // центральная разность, не выходящая за границы
            double[] fPlus = new double[M];
            double[] fMinus = new double[M];
            for (int k = 0; k < x.Length; k++)
            {
                double xk = x[k];
                // The step scales with the value's size; for example, DiffStep 1e-4 at xk = 250
                // gives h = 0.025, and at xk = 0.3 it gives h = 1e-4.
                double h = DiffStep * Math.Max(1, Math.Abs(xk));
                double xPlus = Project(xk + h, k);
                double xMinus = Project(xk - h, k);
                // The caller's x is changed in place for each probe and restored afterwards, so it
                // holds the original point again when the method returns.
                x[k] = xPlus;
                fvec(x, fPlus, null);
                x[k] = xMinus;
                fvec(x, fMinus, null);
                x[k] = xk;
                for (int i = 0; i < M; i++)
                {
                    // When both clamped probes coincide, as when the lower and upper bounds are
                    // equal, the column is set to 0 rather than divided by zero.
                    j[i, k] = xPlus > xMinus ? (fPlus[i] - fMinus[i]) / (xPlus - xMinus) : 0;
                }
            }
        }

        // шаг из (J'J + lambda * diag(J'J)) * step = -J'fi по свободным переменным (разложение Холецкого)
        private static double[] Solve(double[,] a, double[] g, bool[] free, double lambda)
        {
            // a is J'J and g is J'fi; the system is factored as L L' with L lower triangular.
            int n = g.Length;
            double[,] l = new double[n, n];
            for (int i = 0; i < n; i++)
            {
                for (int k = 0; k <= i; k++)
                {
                    double s;
                    // For frozen variables the row and column are replaced by the identity, and
                    // their right-hand side is set to 0 below, so their step comes out exactly 0.
                    if (!free[i] || !free[k])
                    {
                        s = i == k ? 1 : 0;
                    }
                    else
                    {
                        // The diagonal is damped in proportion to its own size (Marquardt
                        // scaling); the 1e-12 floor keeps a zero column damped so the
                        // factorization can still succeed.
                        s = a[i, k] + (i == k ? lambda * Math.Max(a[i, i], 1e-12) : 0);
                    }
                    for (int p = 0; p < k; p++)
                    {
                        s -= l[i, p] * l[k, p];
                    }
                    if (i == k)
                    {
                        // Written as !(s > 0) so that a NaN pivot is rejected as well as a zero or
                        // negative one.
                        if (!(s > 0))
                        {
                            return null;
                        }
                        l[i, i] = Math.Sqrt(s);
                    }
                    else
                    {
                        l[i, k] = s / l[k, k];
                    }
                }
            }
            // Forward substitution solves L y = -g.
            double[] y = new double[n];
            for (int i = 0; i < n; i++)
            {
                double s = free[i] ? -g[i] : 0;
                for (int p = 0; p < i; p++)
                {
                    s -= l[i, p] * y[p];
                }
                y[i] = s / l[i, i];
            }
            // Back substitution solves L' step = y, using L[p, i] as the transposed entry.
            double[] step = new double[n];
            for (int i = n - 1; i >= 0; i--)
            {
                double s = y[i];
                for (int p = i + 1; p < n; p++)
                {
                    s -= l[p, i] * step[p];
                }
                step[i] = s / l[i, i];
            }

            return step;
        }

        // значение k-й переменной, приведенное в границы
        private double Project(double value, int k)
        {
            // With bounds where the lower exceeds the upper, the result is the upper bound,
            // because Min is applied last.
            return Math.Min(Math.Max(value, BndL[k]), BndU[k]);
        }

        private static double SumOfSquares(double[] fi)
        {
            double sum = 0;
            foreach (double v in fi)
            {
                sum += v * v;
            }

            return sum;
        }

        /// <summary>
        /// Used to reject trial points whose sum of squares overflowed or came from NaN residuals.
        /// </summary>
        private static bool IsFinite(double value)
        {
            return !double.IsNaN(value) && !double.IsInfinity(value);
        }

        #endregion
    }
}
