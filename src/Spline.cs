/*
 * Interpolates tabulated points with a piecewise cubic Hermite spline whose node slopes s come
 * from a linear system. The constructor copies its inputs and solves that system at once, so
 * printing and intFun work right after construction. Interval k spans nodes k-1 and k, and h(k) is
 * its width.
 */
using System;

namespace Lab1_16
{
    class Spline
    {
        private double[,] nodes;        // (n x 2);
        private double[] b;             // n
        private double[,] a;            //  n x n
        private double[] s;             // n
        private double[,] dd;           // 2 x 2
        private int n;

        public Spline(ref double[,] nodes, ref double[,] dd)
        {
            n = nodes.GetLength(0);
            a = new double[n, n];
            b = new double[n];
            s = new double[n];

            this.nodes = (double[,])nodes.Clone();
            this.dd = (double[,])dd.Clone();

            SplineCoeffsCalc();
        }

        /// <summary>
        ///     Рахує коефіцієнти сплайну.
        /// </summary>
        private void SplineCoeffsCalc()
        {
            for (int i = 0, j = 1; i < n; i++, j++)
            {
                // Rows for interior nodes j make the second derivative continuous there, linking
                // slopes s_{j-1}, s_j and s_{j+1}.
                if (i < n - 2)
                {
                    a[i, j - 1] = 1 / h(j);
                    a[i, j] = 2 * (1 / h(j) + 1 / h(j + 1));
                    a[i, j + 1] = 1 / h(j + 1);
                    b[i] = 3 * ((nodes[j, 1] - nodes[j - 1, 1]) / (h(j) * h(j)) + (nodes[j + 1, 1] - nodes[j, 1]) / (h(j + 1) * h(j + 1)));
                }
                else if (i == n - 2)
                {
                    // y``(x_0) = M(0);
                    a[j - 1, 0] = -4 / h(1);
                    a[j - 1, 1] = -2 / h(1);
                    // For the demo nodes h(1)=2, so this row reads -2 s_0 - 1 s_1 = 2 - 6*1.3/4 =
                    // 0.05.
                    b[j - 1] = dd[0, 1] - 6 * (nodes[1, 1] - nodes[0, 1]) / (h(1) * h(1));
                }
                else if (i == n - 1)
                {
                    // y``(x_n-1) = N(1);
                    a[j - 1, (int)dd[1,0]-1] = 2 / h((int)dd[1, 0]);
                    // dd[1,0] is cast to a node index k; this row fixes the second derivative at
                    // the right end of interval k to dd[1,1], so k must lie in 1..n-1.
                    a[j - 1, (int)dd[1, 0]] = 4 / h((int)dd[1, 0]);
                    b[j - 1] = dd[1, 1] + 6 * (nodes[(int)dd[1, 0], 1] - nodes[(int)dd[1, 0] - 1, 1]) / (h((int)dd[1, 0]) * h((int)dd[1, 0]));
                }
            }

            alglib.densesolverreport rep;
            int info;

            // The solver returns the slopes s satisfying a·s = b, with info carrying its status.
            alglib.rmatrixsolve(a, n, b, out info, out rep, out s);
        }

        /// <summary>
        ///     Друкує матрицю a i вектор-стовпець b
        /// </summary>
        public void PrintMatrix()
        {
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < n; j++)
                {
                    Console.Write("{0:0.000}\t", a[i, j]);
                }
                Console.WriteLine("| {0:0.000}", b[i]);
            }
        }

        public void PrintCoeffs()
        {
            for (int i = 0; i < s.Length; i++)
                Console.WriteLine("s_{0} : {1:0.000}", i, s[i]);
        }

        /// <summary>
        /// Повертає різницю x_i і x_i-1.
        /// </summary>
        /// <param name="i">Індекс.</param>
        private double h(int i)
        {
            // Valid for 1 <= i <= n-1; for the demo nodes h(3) = 7 - 6 = 1.
            return (nodes[i, 0] - nodes[i - 1, 0]);
        }

        /// <summary>
        ///     Функція інтерполювання.
        /// </summary>
        /// <param name="x">Значення х.</param>
        /// <returns>Повертає значення функції в точці х.</returns>
        public double intFun(double x)
        {
            int k = 1;

            double S = 0;

            // Inside the node range the first interval containing x wins, so a shared node uses
            // the lower interval; outside it the first or last cubic is extended.
            if (x >= nodes[0, 0] & x <= nodes[n - 1, 0])
            {
                for (int i = 0; i < n - 1; i++)
                {
                    if (x >= nodes[i, 0] & x <= nodes[i + 1, 0])
                    {
                        k = i + 1;
                        break;
                    }
                }
            }
            else if (x <= nodes[0, 0])
                k = 1;
            else
                k = n - 1;

            // Hermite basis: at x_{k-1} only this term survives and equals y_{k-1}, at x_k only
            // the next gives y_k, and the last two add the slopes s_{k-1} and s_k.
            S += (x - nodes[k, 0]) * (x - nodes[k, 0]) * (2 * (x - nodes[k - 1, 0]) + h(k)) * nodes[k - 1, 1] / (h(k) * h(k) * h(k));

            S += (x - nodes[k - 1, 0]) * (x - nodes[k - 1, 0]) * (2 * (nodes[k, 0] - x) + h(k)) * nodes[k, 1] / (h(k) * h(k) * h(k));

            S += (x - nodes[k, 0]) * (x - nodes[k, 0]) * (x - nodes[k - 1, 0]) * s[k - 1] / (h(k) * h(k));

            S += (x - nodes[k - 1, 0]) * (x - nodes[k - 1, 0]) * (x - nodes[k, 0]) * s[k] / (h(k) * h(k));

            return S;
        }
    }
}
