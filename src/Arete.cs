/// <summary>
/// Une pièce de cube Rubik ayant deux faces colorées.
/// </summary>
public class Arete : Piece
{
	/// <summary>
	/// Crée une arrête.
	/// </summary>
	/// <param name="couleur1">Première couleur.</param>
	/// <param name="couleur2">Deuxième couleur.</param>
	public Arete(Couleur couleur1, Couleur couleur2)
	{
		Couleur[] couleurs = { couleur1, couleur2 };
		Facette[] facettes = new Facette[Piece.NbFaces];

		for (int i = 0; i < facettes.Length; i++)
		{
			Couleur couleur = Couleur.Rien;

			for (int j = 0; j < couleurs.Length && couleur == Couleur.Rien; j++)
			{
				// Facette i is coloured only if i equals one of the two colours; otherwise it gets
				// Rien (uncoloured). This keeps facette index equal to colour value.
				couleur = (i == (int)couleurs[j]) ? couleurs[j] : Couleur.Rien;
			}
			
			// Each facette starts on axis i / 2, so indices 0-1 are X, 2-3 are Y and 4-5 are Z.
			facettes[i] = new Facette(couleur, (Axe)(i / 2));
		}
		
		Facettes = facettes;
	}

	/// <summary>
	/// Crée une arrête identique à la pièce d'origine.
	/// </summary>
	/// <param name="areteOriginal">Arrête d'origine.</param>
	public Arete(Arete areteOriginal)
	{
		Facette[] facettes = new Facette[Piece.NbFaces];
		for (int i = 0; i < facettes.Length; i++)
		{
			// The indexer returns the live facettes, so the new array holds the same Facette
			// objects as the original.
			facettes[i] = areteOriginal[i];
		}

		Facettes = facettes;
	}

	/// <summary>
	/// Obtient une copie de l'arête.
	/// </summary>
	/// <value>Référence de l'objet.</value>
	public override Piece Clone {
	 		get { return new Arete(this); }
	}
}
