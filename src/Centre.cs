/// <summary>
/// Une pièce de cube Rubik ayant une facette colorée.
/// </summary>
public class Centre : Piece
{
	/// <summary>
	/// Crée une nouvelle pièce centre.
	/// </summary>
	/// <param name="couleur1">La couleur de la pièce.</param>
	public Centre(Couleur couleur1)
	{
		Facette[] facettes = new Facette[Piece.NbFaces];
		for (int i = 0; i < facettes.Length; i++)
		{
			// Only the facette whose index equals the colour is coloured; the other five get Rien
			// (uncoloured).
			Couleur couleur = (i == (int)couleur1) ? couleur1 : Couleur.Rien;
			// Starting axis is i / 2, with the same layout as the other pieces.
			facettes[i] = new Facette(couleur, (Axe)(i / 2));
		}

		Facettes = facettes;
	}

	/// <summary>
	/// Obtient une pièce centre identique à celle reçue en paramètre.
	/// </summary>
	/// <param name="centreOriginal">Pièce original à copier.</param>
	public Centre(Centre centreOriginal)
	{
		Facette[] facettes = new Facette[Piece.NbFaces];
		for (int i = 0; i < facettes.Length; i++)
		{
			// The new array holds the same Facette objects as the original, since the indexer
			// returns them directly.
			facettes[i] = centreOriginal[i];
		}

		Facettes = facettes;
	}

	/// <summary>
	/// Obtient une copie du centre.
	/// </summary>
	/// <value>Référence de l'objet.</value>
	public override Piece Clone {
	  get { return new Centre(this); }
	}
}
