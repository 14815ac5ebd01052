namespace GaussSolution
{
    /// <summary>
    /// Solves the linear system A·x = b.
    /// </summary>
    public interface IGaussSolution
    {
        /// <summary>
        /// Returns x for the coefficient matrix aMatrix and the right-hand side bMatrix.
        /// </summary>
        double[] Solve(double[,] aMatrix, double[] bMatrix);
    }
}
