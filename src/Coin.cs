/// <summary>
/// Une pièce de cube Rubik ayant trois faces colorées.
/// </summary>
public class Coin : Piece
{
	/// <summary>
	/// Crée un nouveau coin.
	/// </summary>
	/// <param name="couleur1">Première couleur.</param>
	/// <param name="couleur2">Deuxième couleur.</param>
	/// <param name="couleur3">Troisième couleur.</param>
	public Coin(Couleur couleur1, Couleur couleur2, Couleur couleur3)
	{
		Couleur[] couleurs = { couleur1, couleur2, couleur3 };
		Facette[] facettes = new Facette[Piece.NbFaces];

		for (int i = 0; i < facettes.Length; i++)
		{
			Couleur couleur = Couleur.Rien;

			for (int j = 0; j < couleurs.Length && couleur == Couleur.Rien; j++)
			{
				// Facette i gets colour i if it is one of the three colours, otherwise Rien. The
				// inner loop stops at the first match.
				couleur = (i == (int)couleurs[j]) ? couleurs[j] : Couleur.Rien;
			}

			// Starting axis is i / 2, so the two facettes of a colour pair share an axis.
			facettes[i] = new Facette(couleur, (Axe)(i / 2));
		}

		Facettes = facettes;
	}

	/// <summary>
	/// Obtient un nouveau coin identique à la pièce reçue en paramètre.
	/// </summary>
	/// <param name="coinOriginal">Le coin original à copier.</param>
	public Coin(Coin coinOriginal)
	{
		Facette[] facettes = new Facette[Piece.NbFaces];
		for (int i = 0; i < facettes.Length; i++)
		{
			// The indexer returns live facettes, so the copy shares Facette objects with the
			// original.
			facettes[i] = coinOriginal[i];
		}

		Facettes = facettes;
	}

	/// <summary>
	/// Obtient une copie du coin.
	/// </summary>
	/// <value>Référence de l'objet.</value>
	public override Piece Clone {
	  get { return new Coin(this); }
	}
}
