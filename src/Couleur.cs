/// <summary>
/// Six colours plus Rien, which marks a piece face with no colour.
/// </summary>
public enum Couleur
{
    Rouge,
    Orange,
    Blanc,
    Jaune,
    Bleu,
    Vert,
    Rien
}
