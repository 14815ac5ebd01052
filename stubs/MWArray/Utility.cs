// Stand-in for the MATLAB Runtime's MWArray assembly (MathWorks.MATLAB.NET.Utility): MWMCR unpacks the
// component's CTF and runs its M-functions in GNU Octave (octave-cli) instead of the MATLAB Runtime.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using MathWorks.MATLAB.NET.Arrays;

namespace MathWorks.MATLAB.NET.Utility
{
    /// <summary>
    /// Declares the name, inputs, outputs and variable inputs of the M-function that a method calls.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MATLABSignatureAttribute : Attribute
    {
        public MATLABSignatureAttribute(string name, int nargin, int nargout, int varargin)
        {
        }
    }

    /// <summary>
    /// Runs the M-functions of one component's CTF in Octave.
    /// </summary>
    public class MWMCR
    {
        private readonly string folder;

        /// <summary>
        /// Whether Octave can be run: octave-cli is found on PATH.
        /// </summary>
        public static bool MCRAppInitialized
        {
            get
            {
                return (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator)
                    .Any(directory => File.Exists(Path.Combine(directory, "octave-cli")));
            }
        }

        /// <summary>
        /// Unpacks the CTF, a zip of the component's M-files, into a folder of its own under the temp folder.
        /// </summary>
        public MWMCR(string componentId, string path, Stream ctfStream, bool isLibrary)
        {
            folder = Directory.CreateTempSubdirectory("mcr").FullName;
            ZipFile.ExtractToDirectory(ctfStream, folder);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(folder, true);
        }

        public object EvaluateFunction(string name, object[] argsIn)
        {
            return EvaluateFunction(1, name, argsIn)[0];
        }

        public object[] EvaluateFunction(int numArgsOut, string name, object[] argsIn)
        {
            return Evaluate(numArgsOut, name, argsIn).Select(output => (object)ToMatrix(output)).ToArray();
        }

        public void EvaluateFunctionForTypeSafeCall(string name, int numArgsOut, ref object[] argsOut, object[] argsIn, object[] varArgsIn)
        {
            argsOut = EvaluateFunction(numArgsOut, name, argsIn.Concat(varArgsIn).ToArray());
        }

        public MWArray EvaluateFunction(string name, params MWArray[] argsIn)
        {
            return EvaluateFunction(1, name, argsIn)[0];
        }

        public MWArray[] EvaluateFunction(int numArgsOut, string name, params MWArray[] argsIn)
        {
            return Evaluate(numArgsOut, name, argsIn).ToArray<MWArray>();
        }

        public void EvaluateFunction(string name, int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
        {
            argsOut = EvaluateFunction(numArgsOut, name, argsIn);
        }

        /// <summary>
        /// Returns at once: Octave opens no figure windows here.
        /// </summary>
        public void WaitForFiguresToDie()
        {
        }

        private static double[,] ToMatrix(MWNumericArray array)
        {
            var matrix = new double[array.Rows, array.Columns];
            for (int i = 0; i < array.Data.Length; i++)
            {
                matrix[i % array.Rows, i / array.Rows] = array.Data[i];
            }
            return matrix;
        }

        private static string Literal(object arg)
        {
            return arg switch
            {
                MWNumericArray array => Literal(array.Rows, array.Columns, array.Data),
                double[,] matrix => Literal(matrix.GetLength(1), matrix.GetLength(0), matrix.Cast<double>().ToArray()) + ".'",
                double[] vector => Literal(vector.Length, 1, vector),
                _ => Literal(1, 1, new[] { (double)arg })
            };
        }

        private static string Literal(int rows, int columns, double[] data)
        {
            return string.Format("reshape([{0}], {1}, {2})", string.Join(",",
                data.Select(value => value.ToString("R", CultureInfo.InvariantCulture))), rows, columns);
        }

        /// <summary>
        /// Runs the function in octave-cli on the inputs, given as exact literals on its standard input,
        /// and reads back each output's size and values; throws with Octave's first error line when it fails.
        /// </summary>
        private MWNumericArray[] Evaluate(int numArgsOut, string name, object[] argsIn)
        {
            var inputs = Enumerable.Range(1, argsIn.Length).Select(i => "in" + i).ToArray();
            var outputs = Enumerable.Range(1, numArgsOut).Select(i => "out" + i).ToArray();
            var script = new StringWriter();
            script.WriteLine("addpath('{0}');", folder);
            for (int i = 0; i < argsIn.Length; i++)
            {
                script.WriteLine("{0} = {1};", inputs[i], Literal(argsIn[i]));
            }
            script.WriteLine("[{0}] = {1}({2});", string.Join(",", outputs), name, string.Join(",", inputs));
            foreach (string output in outputs)
            {
                script.WriteLine("printf('%d %d\\n', size({0})); printf('%.17g\\n', {0});", output);
            }

            var info = new ProcessStartInfo("octave-cli", "--quiet --no-init-file")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using var octave = Process.Start(info);
            var printed = octave.StandardOutput.ReadToEndAsync();
            var errors = octave.StandardError.ReadToEndAsync();
            octave.StandardInput.Write(script.ToString());
            octave.StandardInput.Close();
            octave.WaitForExit();
            if (octave.ExitCode != 0)
            {
                throw new Exception(errors.Result.Split('\n').FirstOrDefault(line => line.StartsWith("error:")) ?? errors.Result);
            }

            var values = printed.Result.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            var results = new MWNumericArray[numArgsOut];
            for (int i = 0, next = 0; i < numArgsOut; i++)
            {
                int rows = int.Parse(values[next]), columns = int.Parse(values[next + 1]);
                results[i] = new MWNumericArray(rows, columns, values.Skip(next + 2).Take(rows * columns)
                    .Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToArray());
                next += 2 + rows * columns;
            }
            return results;
        }
    }
}
