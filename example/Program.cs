// Solves one 3x3 system through the IGaussSolution adapter and through the native component.
using System;
using System.Collections;
using System.Linq;

double[,] a = { { 2, 1, -1 }, { -3, -1, 2 }, { -2, 1, 2 } };
double[] b = { 8, -11, -3 };

GaussSolution.IGaussSolution solution = new MatlabGaussSolution.MatlabGaussSolution();
Console.WriteLine("IGaussSolution: x = " + Show(solution.Solve(a, b)));

var native = new GaussianMethodNative.GaussianMethod().SolveEquationSystemGauss(a, b);
Console.WriteLine("Native:         x = " + Show((double[,])native));

static string Show(IEnumerable x) => string.Join(", ", x.Cast<double>().Select(v => v.ToString("G6")));
