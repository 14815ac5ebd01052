/*
 * Solves a linear system by converting A into a column-major MATLAB array and b into a column
 * vector, passing both to SolveEquationSystemGauss on a shared GaussianMethod instance, and
 * reading the real part of the result back as a double array.
 */
using System.Collections.Generic;
using System.Linq;
using GaussianMethod;

namespace MatlabGaussSolution
{
    public class MatlabGaussSolution : GaussSolution.IGaussSolution
    {
        GaussianMethod.GaussianMethod method = new GaussianMethod.GaussianMethod();
        private MathWorks.MATLAB.NET.Arrays.MWNumericArray ToMWArray(double[] matrix)
        {
            // Builds an n×1 column vector, so a b of length 3 becomes a 3×1 array.
            return new MathWorks.MATLAB.NET.Arrays.MWNumericArray(matrix.Length, 1, matrix);
        }

        private MathWorks.MATLAB.NET.Arrays.MWNumericArray ToMWArray(double[,] matrix)
        {
            // Capacity is rows times columns, six for a 2x3 matrix, so the list never resizes.
            List<double> list = new List<double>(matrix.GetLength(0) * matrix.GetLength(1));

            // MATLAB reads the data column by column, so a 2x3 matrix is added as
            // [0,0],[1,0],[0,1],[1,1] and so on.
            for (int column = 0; column < matrix.GetLength(1); column++)
            {
                for (int row = 0; row < matrix.GetLength(0); row++)
                {
                    list.Add(matrix[row, column]);
                }
            }
            // The explicit dimensions let MATLAB reshape the flat column-major data back into
            // rows×columns.
            return new MathWorks.MATLAB.NET.Arrays.MWNumericArray(matrix.GetLength(0), matrix.GetLength(1), list.ToArray());
        }

        private double[] ToDefaultArray(MathWorks.MATLAB.NET.Arrays.MWNumericArray array)
        {
            // Only the real component is flattened into the returned vector.
            return (double[])array.ToVector(MathWorks.MATLAB.NET.Arrays.MWArrayComponent.Real);
        }

        public double[] Solve(double[,] aMatrix, double[] bMatrix)
        {
            return ToDefaultArray((MathWorks.MATLAB.NET.Arrays.MWNumericArray)method.SolveEquationSystemGauss(ToMWArray(aMatrix), ToMWArray(bMatrix)));
        }
    }
}
