// Stand-in for the MATLAB Runtime's MWArray assembly (MathWorks.MATLAB.NET.Arrays): the arrays that
// MWMCR hands to the M-code, which it runs in GNU Octave.
using System;

namespace MathWorks.MATLAB.NET.Arrays
{
    /// <summary>
    /// An array passed to or returned from an M-function.
    /// </summary>
    public abstract class MWArray
    {
    }

    /// <summary>
    /// A real numeric matrix, its values held column by column, as MATLAB stores them.
    /// </summary>
    public class MWNumericArray : MWArray
    {
        internal readonly int Rows;
        internal readonly int Columns;
        internal readonly double[] Data;

        /// <summary>
        /// Makes a rows-by-columns matrix from data given column by column.
        /// </summary>
        public MWNumericArray(int rows, int columns, double[] data)
        {
            Rows = rows;
            Columns = columns;
            Data = (double[])data.Clone();
        }

        /// <summary>
        /// Returns the values of the component as a double[], column by column.
        /// </summary>
        public Array ToVector(MWArrayComponent component)
        {
            return (double[])Data.Clone();
        }
    }

    /// <summary>
    /// The part of an array's values to read.
    /// </summary>
    public enum MWArrayComponent
    {
        Real
    }
}
