/// <summary>
/// Une pièce de cube Rubik ayant aucune facette colorée.
/// </summary>
public class Vide : Piece
{
	/// <summary>
	/// Créé un nouveau vide.
	/// </summary>
	public Vide()
	{
		Facette[] facettes = new Facette[Piece.NbFaces];

		for (int i = 0; i < facettes.Length; i++)
		{
			// All six facettes are uncoloured, with the usual i / 2 axis layout.
			facettes[i] = new Facette(Couleur.Rien, (Axe)(i / 2));
		}

		Facettes = facettes;
	}

	/// <summary>
	/// Obtient un nouveau vide identique au vide reçu en paramètre.
	/// </summary>
	/// <param name="videOriginal">Le vide original à copier.</param>
	public Vide(Vide videOriginal)
	{
		Facette[] facettes = new Facette[Piece.NbFaces];

		for (int i = 0; i < facettes.Length; i++)
		{
			// The new array holds the same Facette objects as the original.
			facettes[i] = videOriginal[i];
		}

		Facettes = facettes;
	}
	
	/// <summary>
	/// Obtient une copie du vide.
	/// </summary>
	/// <value>Référence de l'objet.</value>
	public override Piece Clone {
	  get { return new Vide(this); }
	}
}
