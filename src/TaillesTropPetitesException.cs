using System;

/// <summary>
/// Exception lancée lorsque certaines tailles sont trop petites.
/// </summary>
public class TaillesTropPetitesException : ApplicationException
{
    /// <summary>
    /// The minimum in the text comes from Cube.TailleMinimale, so the two stay in sync.
    /// </summary>
    public override string Message { get; } = String.Format("Les dimensions de la matrice de pièces ne sont pas toutes supérieures ou égales à {0}.", Cube.TailleMinimale);
}
