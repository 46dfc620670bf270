// Stand-in for ALGLIB, which no registry here serves: only the dense solver that Spline calls.
// The n x n solve is handed on to MathNet.Numerics (dense LU).
using MathNet.Numerics.LinearAlgebra;

public class alglib
{
    public class densesolverreport
    {
    }

    /// <summary>
    ///     Solves a x = b for the top-left n x n of a; info is 1 when solved, -3 when a is singular.
    /// </summary>
    public static void rmatrixsolve(double[,] a, int n, double[] b, out int info, out densesolverreport rep, out double[] x)
    {
        var lu = Matrix<double>.Build.Dense(n, n, (i, j) => a[i, j]).LU();

        x = lu.Solve(Vector<double>.Build.Dense(n, i => b[i])).ToArray();
        info = lu.Determinant != 0 ? 1 : -3;
        rep = new densesolverreport();
    }
}
