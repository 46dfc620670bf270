/*
 * Builds a spline through four fixed nodes, prints its linear system and solved slope
 * coefficients, then tabulates it from 0 toward 6 in steps of 0.3.
 */
using System;

namespace Lab1_16
{
    class Program
    {
        static void Main(string[] args)
        {
            double[,] nodes = { { 0, 1.8 }, { 2, 3.1 }, { 6, 0.3 }, { 7, 4 } };

            // DD[0,1] is the second derivative required at the first node; DD[1,0] names node 3,
            // where DD[1,1], left at 0, is required.
            double[,] DD = new double[2, 2];
            DD[0, 1] = 2;
            DD[1, 0] = 3;

            double xBegin = 0, xEnd = 6, x = xBegin, xStep = 0.3;
            int index = 1;

            Spline cubSpline = new Spline(ref nodes, ref DD);

            Console.WriteLine("Матриця системи рiвнянь вiдносно коефiцiентiв s:");
            cubSpline.PrintMatrix();

            Console.WriteLine("\nКоефiцiенти s:");
            cubSpline.PrintCoeffs();

            Console.WriteLine("\n№\tX\tSpline");
            while (x <= xEnd)
            {
                Console.WriteLine("{0}\t{1:0.0}\t{2:0.000}", index, x, cubSpline.intFun(x));
                index++;
                x += xStep;
            }

            Console.ReadKey();
        }
    }
}
