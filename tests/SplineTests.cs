/*
 * Builds one cubic spline from four nodes and checks its printed linear system, its solved slopes,
 * its values inside and outside the node range, and that it passes through every node. The end
 * tests also check the second derivative: 2 at the first node, 0 at the last, and continuous
 * across the two interior nodes. Printed sets the current culture to invariant and swaps
 * Console.Out, so the expected strings use a decimal point.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace Lab1_16
{
    public class SplineTests
    {
        private static readonly double[] X = { 0, 2, 6, 7 };
        private static readonly double[] Y = { 1.8, 3.1, 0.3, 4 };

        // Built as Program.Main builds it.
        private static Spline MainSpline()
        {
            double[,] nodes = { { 0, 1.8 }, { 2, 3.1 }, { 6, 0.3 }, { 7, 4 } };
            double[,] DD = new double[2, 2];
            DD[0, 1] = 2;
            DD[1, 0] = 3;
            return new Spline(ref nodes, ref DD);
        }

        /// <summary>
        /// Sends output to a buffer only while print runs and restores the old writer even if print
        /// throws, then splits the captured text into its non-empty lines.
        /// </summary>
        private static string[] Printed(Action print)
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            TextWriter old = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                print();
            }
            finally
            {
                Console.SetOut(old);
            }
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        private static double SecondDerivative(Spline spline, double x)
        {
            // A central second difference with step 0.001. At the first and last node one sample
            // falls outside [0, 7], which the spline evaluates on its end piece.
            const double d = 1e-3;
            return (spline.intFun(x - d) - 2 * spline.intFun(x) + spline.intFun(x + d)) / (d * d);
        }

        [Fact]
        public void PrintMatrix_PrintsInteriorRowsThenEndRows()
        {
            Assert.Equal(new[]
            {
                "0.500\t1.500\t0.250\t0.000\t| 0.450",
                "0.000\t0.250\t2.500\t1.000\t| 10.575",
                "-2.000\t-1.000\t0.000\t0.000\t| 0.050",
                "0.000\t0.000\t2.000\t4.000\t| 22.200",
            }, Printed(MainSpline().PrintMatrix));
        }

        [Fact]
        public void PrintCoeffs_PrintsSolvedSlopes()
        {
            Assert.Equal(new[] { "s_0 : 0.043", "s_1 : -0.136", "s_2 : 2.529", "s_3 : 4.285" },
                Printed(MainSpline().PrintCoeffs));
        }

        [Fact]
        public void IntFun_GivesTableValuesOnThePieceHoldingX()
        {
            Spline spline = MainSpline();
            Assert.Equal(1.893, spline.intFun(0.3), 3);
            Assert.Equal(2.112, spline.intFun(3.0), 3);
            Assert.Equal(-0.344, spline.intFun(4.5), 3);
        }

        [Fact]
        public void Spline_PassesThroughEveryNode()
        {
            Spline spline = MainSpline();
            for (int i = 0; i < X.Length; i++)
                Assert.Equal(Y[i], spline.intFun(X[i]), 9);
        }

        [Fact]
        public void SecondDerivative_GivenAtEnds_ContinuousAtInteriorNodes()
        {
            Spline spline = MainSpline();
            Assert.Equal(2, SecondDerivative(spline, X[0]), 4);
            Assert.Equal(0, SecondDerivative(spline, X[3]), 4);
            // Each node is compared against estimates centred 0.001 to either side, and only to
            // one decimal place.
            foreach (double x in new[] { X[1], X[2] })
                Assert.Equal(SecondDerivative(spline, x - 1e-3), SecondDerivative(spline, x + 1e-3), 1);
        }

        [Fact]
        public void PointPastEitherEnd_TakenOnEndPiece()
        {
            Spline spline = MainSpline();
            // Points outside [0, 7] are evaluated on the first or last piece rather than rejected.
            Assert.Equal(3.10529, spline.intFun(-1), 5);
            Assert.Equal(7.7, spline.intFun(8), 5);
        }
    }
}
