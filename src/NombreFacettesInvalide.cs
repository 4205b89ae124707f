using System;

/// <summary>
/// Exception lancée lorsque le nombre de facettes est différent de six.
/// </summary>
public class NombreFacettesInvalide : ApplicationException
{
    /// <summary>
    /// The expected count comes from Piece.NbFaces.
    /// </summary>
    public override string Message { get; } = String.Format("Le nombre de facettes de la pièce n'est pas égal à {0}", Piece.NbFaces);
}
