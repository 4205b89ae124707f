using System;

/// <summary>
/// Exception lancée lorsqu'une pièce n'est pas trouvée lors de la recherche dans un cube.
/// </summary>
public class PieceIntrouvableException : ApplicationException
{
    /// <summary>
    /// Text for this exception. TrouverPiece throws it when no piece has the same colours.
    /// </summary>
    public override string Message { get; } = "La pièce n'est pas dans le cube.";
}
