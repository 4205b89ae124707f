using System;

/// <summary>
/// Exception lancée lorsque le sens du mouvement est invalide (autre que l'Horaire ou l'Antihoraire.
/// </summary>
public class SensMouvementInvalideException : ApplicationException
{
    public override string Message { get; } = "Le sens du mouvement doit être horaire ou antihoraire.";
}
