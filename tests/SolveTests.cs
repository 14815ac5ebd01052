/*
 * Checks three routes to solving A·x = b against the known answer 1, 2, 3: the IGaussSolution
 * adapter, the MWArray component with column-ordered arrays, and the native component returning a
 * column. Every solution goes through AssertSolution. The last test expects a call missing its
 * right-hand side to throw.
 */
using System;
using System.Linq;
using MathWorks.MATLAB.NET.Arrays;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Solves A·x = b through each part, as the example joins them. A is not symmetric and its first
    /// pivot is 0, so both the row swap and the order of A's elements decide the answer.
    /// </summary>
    public class SolveTests
    {
        /// <summary>
        /// With x = 1, 2, 3, row 0 gives 0·1 + 2·2 + 1·3 = 7, matching B[0]; rows 1 and 2 give 6
        /// and 13 the same way.
        /// </summary>
        private static readonly double[,] A = { { 0, 2, 1 }, { 1, 1, 1 }, { 2, 1, 3 } };
        private static readonly double[] B = { 7, 6, 13 };
        private static readonly double[] X = { 1, 2, 3 };

        private static void AssertSolution(double[] x)
        {
            Assert.Equal(X.Length, x.Length);
            for (int i = 0; i < X.Length; i++)
            {
                // Compares to 9 decimal places, so floating-point rounding from elimination does
                // not fail the test.
                Assert.Equal(X[i], x[i], 9);
            }
        }

        [Fact]
        public void GaussSolutionSolvesThroughTheMWArrayComponent()
        {
            GaussSolution.IGaussSolution solution = new MatlabGaussSolution.MatlabGaussSolution();

            AssertSolution(solution.Solve(A, B));
        }

        [Fact]
        public void MWArrayComponentReturnsOneNumericArray()
        {
            // The data runs column by column: 0, 1, 2 is A's first column, so this is the same
            // matrix as A.
            var a = new MWNumericArray(3, 3, new double[] { 0, 1, 2, 2, 1, 1, 1, 1, 3 });
            var b = new MWNumericArray(3, 1, B);

            MWArray[] sln = new GaussianMethod.GaussianMethod().SolveEquationSystemGauss(1, a, b);

            AssertSolution((double[])Assert.IsType<MWNumericArray>(Assert.Single(sln)).ToVector(MWArrayComponent.Real));
        }

        [Fact]
        public void NativeComponentReturnsTheSolutionAsAColumn()
        {
            object sln = new GaussianMethodNative.GaussianMethod().SolveEquationSystemGauss(A, B);

            var column = Assert.IsType<double[,]>(sln);
            Assert.Equal(1, column.GetLength(1));
            // Cast walks a double[,] row by row, so a 3-by-1 column yields x1, x2, x3 in order.
            AssertSolution(column.Cast<double>().ToArray());
        }

        [Fact]
        public void MissingRightHandSideFailsWithOctavesError()
        {
            // Only A is passed, so the test expects the exception's message to name b as
            // undefined.
            var error = Assert.Throws<Exception>(() => new GaussianMethodNative.GaussianMethod().SolveEquationSystemGauss(A));

            Assert.Contains("'b' undefined", error.Message);
        }
    }
}
