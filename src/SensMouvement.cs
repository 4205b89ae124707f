/// <summary>
/// Two turn directions; NbSensMouvement comes last, so its value 2 counts them.
/// </summary>
public enum SensMouvement
{
    Horaire,
    AntiHoraire,
    NbSensMouvement,
}
