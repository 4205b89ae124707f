using System;

/// <summary>
/// Exception lancée lorsque les paramètres pour trouver une sauvegarde sont
/// invalides, menant à l'inexistence du fichier de sauvegarde.
/// </summary>
public class SauvegardeInexistanteException : ApplicationException
{
    /// <summary>
    /// ChargerCube throws this when the file for the given name does not exist.
    /// </summary>
    public override string Message { get; } = "Le fichier de sauvegarde n'existe pas.";
}
