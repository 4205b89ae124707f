using System;

/// <summary>
/// Exception lancée lorsque l'axe n'est pas X, Y ou Z.
/// </summary>
public class AxeInvalideException : ApplicationException
{
    public override string Message { get; } = "L'axe doit être X, Y ou Z.";
}
