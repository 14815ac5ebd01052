#region Using directives

using System;
using System.Reflection;
using System.IO;

using MathWorks.MATLAB.NET.Arrays;
using MathWorks.MATLAB.NET.Utility;

#endregion

namespace GaussianMethod
{
  /// <summary>
  /// The GaussianMethod class provides a CLS compliant Interface to the SolveEquationSystemGauss M-function.
  /// </summary>
  public class GaussianMethod : IDisposable
  {
    #region Constructors

    /// <summary>
    /// The static constructor instantiates and initializes the MATLAB Common Runtime Component.
    /// </summary>
    static GaussianMethod()
    {
      // Runs once per AppDomain before first use. If it throws, callers see a
      // TypeInitializationException, and the type stays unusable for the rest of that AppDomain.
      if (MWMCR.MCRAppInitialized)
      {
        Assembly assembly= Assembly.GetExecutingAssembly();

        string ctfFilePath= assembly.Location;

        // Cuts the file name off the assembly path to leave its directory, e.g.
        // "C:\app\GaussianMethod.dll" becomes "C:\app".
        int lastDelimiter= ctfFilePath.LastIndexOf(Path.DirectorySeparatorChar);

        ctfFilePath= ctfFilePath.Remove(lastDelimiter, (ctfFilePath.Length - lastDelimiter));

        string ctfFileName = "GaussianMethod.ctf";

        Stream embeddedCtfStream = null;

        String[] resourceStrings = assembly.GetManifestResourceNames();

        foreach (String resourceName in resourceStrings)
        {
          // Contains matches a substring, so a resource name with a namespace prefix still
          // matches. The first match wins. If none matches, the stream stays null when passed to
          // MWMCR.
          if (resourceName.Contains(ctfFileName))
          {
            embeddedCtfStream = assembly.GetManifestResourceStream(resourceName);
            break;
          }
        }
        // Stored in a static field, so every instance shares this one runtime and the CTF is
        // loaded only once.
        mcr = new MWMCR("",
                        ctfFilePath, embeddedCtfStream, true);
      }
      else
      {
        // Thrown inside the static constructor, so it reaches callers wrapped in a
        // TypeInitializationException.
        throw new ApplicationException("MWArray assembly could not be initialized");
      }
    }


    /// <summary>
    /// Constructs a new instance of the GaussianMethod class.
    /// </summary>
    public GaussianMethod()
    {
    }


    #endregion Constructors

    #region Finalize

    /// <summary>
    /// Class destructor called by the CLR garbage collector.
    /// </summary>
    ~GaussianMethod()
    {
      // false, because other managed objects may already have been finalized at this point.
      Dispose(false);
    }


    /// <summary>
    /// Frees the native resources associated with this object
    /// </summary>
    public void Dispose()
    {
      Dispose(true);

      // Dispose has already run, so the finalizer's pass is skipped.
      GC.SuppressFinalize(this);
    }
    #endregion Finalize

    #region Methods

    /// <summary>
    /// Provides the standard interface for calling the SolveEquationSystemGauss M-function with 
    /// 0 input arguments.
    /// </summary>
    public MWArray SolveEquationSystemGauss()
    {
      // The empty array calls the function with zero inputs and returns its first output only.
      return mcr.EvaluateFunction("SolveEquationSystemGauss", new MWArray[]{});
    }


    /// <summary>
    /// Provides the standard interface for calling the SolveEquationSystemGauss M-function with 
    /// 1 input argument.
    /// </summary>
    /// <param name="A">Input argument #1</param>
    public MWArray SolveEquationSystemGauss(MWArray A)
    {
      return mcr.EvaluateFunction("SolveEquationSystemGauss", A);
    }


    /// <summary>
    /// Provides the standard interface for calling the SolveEquationSystemGauss M-function with 
    /// 2 input arguments.
    /// </summary>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>
    public MWArray SolveEquationSystemGauss(MWArray A, MWArray B)
    {
      return mcr.EvaluateFunction("SolveEquationSystemGauss", A, B);
    }


    /// <summary>
    /// Provides the standard interface for calling the SolveEquationSystemGauss M-function with 
    /// 0 input arguments.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments to return.</param>

    public MWArray[] SolveEquationSystemGauss(int numArgsOut)
    {
      // numArgsOut sets how many outputs the returned array holds.
      return mcr.EvaluateFunction(numArgsOut, "SolveEquationSystemGauss", new MWArray[]{});
    }


    /// <summary>
    /// Provides the standard interface for calling the SolveEquationSystemGauss M-function with 
    /// 1 input argument.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments to return.</param>
    /// <param name="A">Input argument #1</param>

    public MWArray[] SolveEquationSystemGauss(int numArgsOut, MWArray A)
    {
      return mcr.EvaluateFunction(numArgsOut, "SolveEquationSystemGauss", A);
    }


    /// <summary>
    /// Provides the standard interface for calling the SolveEquationSystemGauss M-function with 
    /// 2 input arguments.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments to return.</param>
    /// <param name="A">Input argument #1</param>
    /// <param name="B">Input argument #2</param>

    public MWArray[] SolveEquationSystemGauss(int numArgsOut, MWArray A, MWArray B)
    {
      return mcr.EvaluateFunction(numArgsOut, "SolveEquationSystemGauss", A, B);
    }


    /// <summary>
    /// Provides the interface for calling the SolveEquationSystemGauss M-function 
    /// where the first input argument is an array of MWArray objects.
    /// </summary>
    /// <param name="numArgsOut">The number of output arguments to return.</param>
    /// <param name="argsOut">Array of MWArray output arguments.</param>
    /// <param name="argsIn">Array of MWArray input arguments.</param>

    public void SolveEquationSystemGauss(int numArgsOut, ref MWArray[] argsOut, MWArray[] argsIn)
    {
      // The function's results are written into argsOut through the ref parameter.
      mcr.EvaluateFunction("SolveEquationSystemGauss", numArgsOut, ref argsOut, argsIn);
    }

    /// <summary>
    /// This method will cause a MATLAB figure window to behave as a modal dialog box.
    /// The method will not return until all the figure windows associated with this
    /// component have been closed.
    /// </summary>
    public void WaitForFiguresToDie()
    {
      // Blocks the calling thread until every figure of this component is closed.
      mcr.WaitForFiguresToDie();
    }



    #endregion Methods

    #region Class Members

    /// <summary>
    /// Shared by all instances and never released by an instance's Dispose.
    /// </summary>
    private static MWMCR mcr= null;

    private bool disposed= false;

    #endregion

    #region IDisposable Members
    /// <summary>
    /// When disposing==true, explicitly frees managed resources by calling Dispose() 
    /// on each member variable that implements IDisposable and by setting reference
    /// type member variables to null. This method is called automatically by Dispose(),
    /// and should not be called by the user. 
    /// <para>
    /// When disposing==false, resources are freed indirectly by the garbage collector.
    /// Do not attempt to reference other objects because they have probably been finalized.
    /// </para>
    /// </summary>
    /// <param name="disposing">
    /// true indicates explicit disposal by Dispose() and should only be
    /// called by Dispose()
    /// </param>
    protected virtual void Dispose(Boolean disposing)
    {
      // The flag makes repeated Dispose calls, and the later finalizer run, take effect only once.
      if (!this.disposed)
      {
        this.disposed= true;
      }
    }
    #endregion IDisposable Members
  }
}
