using System;

/// <summary>
/// Exception lancée lorsqu'on essaie de bloquer une ligne, un rangée ou une face
/// du cube non-existante.
/// Ex.: Un cube 3x3x3 veut bloquer la Face numéro 3.
/// </summary>
public class ValeurDeBlocageInvalideException : ApplicationException
{
    public override string Message { get; } = "La valeur de blocage ne se situe pas dans les limites permises par le cube.";
}
