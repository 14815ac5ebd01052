function sln = SolveEquationSystemGauss(A,b)
%SOLVEEQUATIONSYSTEMGAUSS Solves the linear system A*x = b by Gaussian elimination.
%   sln = SolveEquationSystemGauss(A,b) eliminates with partial pivoting (the row
%   with the largest pivot is swapped in), then back-substitutes, and returns the
%   solution as a column vector.
n = size(A, 1);
Ab = [A, b(:)];
for k = 1:n-1
  [~, p] = max(abs(Ab(k:n, k)));
  p = p + k - 1;
  Ab([k p], :) = Ab([p k], :);
  Ab(k+1:n, :) = Ab(k+1:n, :) - Ab(k+1:n, k) / Ab(k, k) * Ab(k, :);
end
sln = zeros(n, 1);
for i = n:-1:1
  sln(i) = (Ab(i, n+1) - Ab(i, i+1:n) * sln(i+1:n, 1)) / Ab(i, i);
end
end
