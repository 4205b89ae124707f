using System;

/// <summary>
/// Exception lancée lorsqu'une couleur invalide est envoyée comme paramètre.
/// </summary>
public class CouleurInvalideException : ApplicationException
{
    /// <summary>
    /// Text for this exception, kept in a field declared here rather than in the inherited Message
    /// property.
    /// </summary>
    public string Message = "La couleur est invalide.";
}
