using System;
namespace GaussianMethodNative
{
  /// <summary>
  /// Класс GaussianMethod обеспечивает доступ функциям MATLAB без необходимости 
  /// запуска Automation-сервера.
  /// Функция Dispose помечает экземпляр GaussianMethod как уничтоженный.
  /// </summary>
  ///
  /// <remarks>
  /// GaussianMethod.m
  /// 
  /// 
  ///   function sln = SolveEquationSystemGauss(A,b)
  /// </remarks>
  public class GaussianMethod : IDisposable
  {
    #region Constructors

    /// <summary>
    /// A single runtime instance is shared by all GaussianMethod objects and is never replaced
    /// after the static constructor sets it.
    /// </summary>
    private static MathWorks.MATLAB.NET.Utility.MWMCR mcr = null;

    private bool disposed = false;

    /// <summary>
    /// Runs once per process before first use. If the runtime is not initialized, the exception
    /// escapes the static constructor, and every later use of the class throws
    /// TypeInitializationException.
    /// </summary>
    static GaussianMethod()
    {
      if (MathWorks.MATLAB.NET.Utility.MWMCR.MCRAppInitialized)
      {
        System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
    
        string path = assembly.Location;
        int lastindex = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);

        // Keeps only the folder of this assembly, e.g. "C:\app\GaussianMethod.dll" becomes
        // "C:\app".
        path = path.Remove(lastindex, path.Length - lastindex);

        string ctfFileName = "GaussianMethod.ctf";

        System.IO.Stream embeddedCtfStream = null;

        String[] resourceStrings = assembly.GetManifestResourceNames();
        foreach (String name in resourceStrings)
        {
          // Contains is used, not equality, because embedded resource names carry a namespace
          // prefix. The first match wins; with no match the stream stays null.
          if (name.Contains(ctfFileName))
          {
            embeddedCtfStream = assembly.GetManifestResourceStream(name);
            break;
          }
        }
        mcr = new MathWorks.MATLAB.NET.Utility.MWMCR("", path, embeddedCtfStream, true);

      } else {

        throw new System.ApplicationException("MWArray assembly could not be initialized");
      }
    }


    /// <summary>
    /// Конструктор GaussianMethod 
    /// </summary>
    public GaussianMethod()
    {
    }

    /// <summary>
    /// Деструктор GaussianMethod 
    /// </summary>
    ~GaussianMethod()
    {
      Dispose(false);
    }

    /// <summary>
    /// Уничтожение  класса 
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
		// Stops the finalizer from running Dispose(false) again after an explicit Dispose.
		GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Уничтожение  класса 
    /// </summary> 
    protected virtual void Dispose(bool disposing)
    {
		// Only the flag changes; the shared runtime is not released here, and the other methods do
		// not check the flag.
		if (!this.disposed)
		{
            this.disposed = true;
        }
    }

    #endregion // Constructors

    #region Methods

    /// <summary>
    /// Предоставляет интерфейс для функции SolveEquationSystemGauss .
    /// </summary>
    /// <returns>Первый выходной аргумент  
    ///</returns>
    /// 
    /// <remarks>MATLAB-код функции SolveEquationSystemGauss:
    ///
    ///
    /// function sln = SolveEquationSystemGauss(A,b)
    ///</remarks>
    ///
    public Object SolveEquationSystemGauss()
    {
      // Calls the MATLAB function with fewer inputs than its two declared parameters and returns
      // its first output only.
      return mcr.EvaluateFunction("SolveEquationSystemGauss", new Object[]{});
    }
    /// <summary>
    /// Предоставляет интерфейс для функции SolveEquationSystemGauss .
    /// </summary>
    /// <param name="A"></param>
    /// <returns>Первый выходной аргумент  
    ///</returns>
    /// 
    /// <remarks>MATLAB-код функции SolveEquationSystemGauss:
    ///
    ///
    /// function sln = SolveEquationSystemGauss(A,b)
    ///</remarks>
    ///
    public Object SolveEquationSystemGauss(Object A)
    {
      return mcr.EvaluateFunction("SolveEquationSystemGauss", new Object[]{A});
    }
    /// <summary>
    /// Предоставляет интерфейс для функции SolveEquationSystemGauss .
    /// </summary>
    /// <param name="A"></param>
    /// <param name="b"></param>
    /// <returns>Первый выходной аргумент  
    ///</returns>
    /// 
    /// <remarks>MATLAB-код функции SolveEquationSystemGauss:
    ///
    ///
    /// function sln = SolveEquationSystemGauss(A,b)
    ///</remarks>
    ///
    public Object SolveEquationSystemGauss(Object A, Object b)
    {
      return mcr.EvaluateFunction("SolveEquationSystemGauss", new Object[]{A, b});
    }
    /// <summary>
    /// Предоставляет интерфейс для функции SolveEquationSystemGauss .
    /// </summary>
    /// <param name="numArgsOut">Количество выводимых аргументов</param>
    /// <returns>Массив длины nargout, содержащий все выходные аргументы  
    ///</returns>
    /// 
    /// <remarks>MATLAB-код функции SolveEquationSystemGauss:
    ///
    ///
    /// function sln = SolveEquationSystemGauss(A,b)
    ///</remarks>
    ///
    public Object[] SolveEquationSystemGauss(int numArgsOut)
    {
      // These overloads return an array of numArgsOut outputs; the MATLAB function declares one
      // output.
      return mcr.EvaluateFunction(numArgsOut, "SolveEquationSystemGauss", new Object[]{});
    }
    /// <summary>
    /// Предоставляет интерфейс для функции SolveEquationSystemGauss .
    /// </summary>
    /// <param name="numArgsOut">Количество выводимых аргументов</param>
    /// <param name="A"></param>
    /// <returns>Массив длины nargout, содержащий все выходные аргументы  
    ///</returns>
    /// 
    /// <remarks>MATLAB-код функции SolveEquationSystemGauss:
    ///
    ///
    /// function sln = SolveEquationSystemGauss(A,b)
    ///</remarks>
    ///
    public Object[] SolveEquationSystemGauss(int numArgsOut, Object A)
    {
      return mcr.EvaluateFunction(numArgsOut, "SolveEquationSystemGauss", new Object[]{A});
    }
    /// <summary>
    /// Предоставляет интерфейс для функции SolveEquationSystemGauss .
    /// </summary>
    /// <param name="numArgsOut">Количество выводимых аргументов</param>
    /// <param name="A"></param>
    /// <param name="b"></param>
    /// <returns>Массив длины nargout, содержащий все выходные аргументы  
    ///</returns>
    /// 
    /// <remarks>MATLAB-код функции SolveEquationSystemGauss:
    ///
    ///
    /// function sln = SolveEquationSystemGauss(A,b)
    ///</remarks>
    ///
    public Object[] SolveEquationSystemGauss(int numArgsOut, Object A, Object b)
    {
      return mcr.EvaluateFunction(numArgsOut, "SolveEquationSystemGauss", new Object[]{A, b});
    }


    /// <summary>
    /// Предоставляет интерфейс для функции SolveEquationSystemGauss.
    /// При выходном аргументе, объявленном как MWArray, данная функция будет
    /// корректно передавать как MWArray, так и встроенный аргумент. Если у вас
    /// имеется пакет с перегрузкой нескольких сходных функций, каждая  из
    /// которых принимает методы, при разрешении перегрузки может автоматически
    /// произойти преобразование сигнатуры.
    /// </summary>
    /// <param name="numArgsOut">Количество выводимых аргументов</param>
    /// <param name="argsOut">Массив выходных аргументов</param>
    /// <param name="argsIn">Массив входных аргументов</param>
    /// <param name="varArgsIn">Входные аргументы</param>
    /// <remarks>MATLAB-код функции SolveEquationSystemGauss:
    ///
    ///
    /// function sln = SolveEquationSystemGauss(A,b)
    ///</remarks>
    [MathWorks.MATLAB.NET.Utility.MATLABSignature("SolveEquationSystemGauss", 2, 1, 0)]
    protected void SolveEquationSystemGauss(int numArgsOut, ref Object[] argsOut, Object[] argsIn, params Object[] varArgsIn)
    {
      // The attribute declares 2 inputs, 1 output and 0 variable inputs, and should stay in step
      // with the MATLAB signature.
      mcr.EvaluateFunctionForTypeSafeCall("SolveEquationSystemGauss", numArgsOut, ref argsOut, argsIn, varArgsIn);
    }

    /// <summary>
    /// Ожидает закрытия всех открытых окон с графиками.
    /// </summary>
    public void WaitForFiguresToDie()
    {
      // Blocks the calling thread until every open figure window is closed.
      mcr.WaitForFiguresToDie();
    }



    #endregion // Methods
  }
}
