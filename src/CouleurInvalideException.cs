using System;

/// <summary>
/// Exception lancée lorsqu'une couleur invalide est envoyée comme paramètre.
/// </summary>
public class CouleurInvalideException : ApplicationException
{
    /// <summary>
    /// Text for this exception; it overrides the inherited Message property.
    /// </summary>
    public override string Message { get; } = "La couleur est invalide.";
}
