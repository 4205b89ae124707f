using System;

/// <summary>
/// Exception lancée lorsque la liste de facettes contient une couleur qui apparaît plusieurs fois.
/// </summary>
public class CouleurEnDoubleException : ApplicationException
{
    /// <summary>
    /// ReorganiserFacettes throws this when a colour slot cannot be filled.
    /// </summary>
    public override string Message { get; } = "La piece possede une couleur en double.";
}
