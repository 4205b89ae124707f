using System;
using System.Linq;

/// <summary>
/// Une pièce de cube Rubik.
/// </summary>
public abstract class Piece
{
	/// <summary>
	/// Always six facettes, at most one per colour index 0 to 5.
	/// </summary>
	public const int NbFaces = 6;

	private Facette[] facettes;

	/// <summary>
	/// Obtient une copie de la pièce actuelle.
	/// </summary>
	/// <value>Référence du nouvel objet. </value>
	public abstract Piece Clone { get; }
	
	/// <summary>
	/// Obtient ou définit la liste de Facettes de la pièce.
	/// </summary>
	/// <value>Six Facettes.</value>
	public Facette[] Facettes {
		get
		{
			// Returns a new array of cloned facettes. Changes to it do not reach the piece.
			Facette[] valeurRetour = new Facette[facettes.Length];

			for (int i = 0; i < valeurRetour.Length; i++)
			{
				valeurRetour[i] = facettes[i].Clone;
			}

			return valeurRetour;
		}
		set
		{
			// Only the length is checked. The given array is stored as is.
			if (value.Length != Piece.NbFaces)
			{
				throw new NombreFacettesInvalide();
			}

			this.facettes = value;
		}
	}

	/// <summary>
	/// Obtient ou définit la facette à l'indice donné.
	/// </summary>
	/// <param name="i">L'indice de la facette.</param>
	/// <value>La référence à la facette lié à l'indice.</value>
	public Facette this[int i]
	{
		// Returns the live facette, not a copy. OrienterPiece changes axes through it.
		get { return this.facettes[i]; }
		set { this.facettes[i] = value; }
	}
	
	/// <summary>
	/// Vérifie si la pièce est égale à la pièce passée en paramètre.
	/// </summary>
	/// <param name="piece">La pièce avec laquelle on compare.</param>
	public bool EstEgaleA(Piece piece)
	{
		bool egaux = true;

		// Compares colours index by index and ignores axes, so a piece matches itself in any
		// orientation.
		for (int i = 0; i < Piece.NbFaces && egaux; i++)
		{
			egaux = (this[i].Couleur == piece[i].Couleur);
		}

		return egaux;
	}

	/// <summary>
	/// Retourne si la pièce est bien placée par rapport au cube actuel.
	/// </summary>
	/// <param name="cube">Le cube dans lequel est rangée la pièce.</param>
	/// <param name="verifierOrientation">S'il faut vérifier l'orientation de la pièce.</param>
	/// <returns>Vrai si la pièce est bien placée.</returns>
	public bool EstBienPlacee(Cube cube, bool verifierOrientation)
	{
		// Builds a solved cube of the same size and compares the piece found at this piece's
		// position with it. TrouverPiece throws PieceIntrouvableException if the piece is absent.
		Cube cubeSolution = new Cube(cube.Taille(Axe.X), cube.Taille(Axe.Y), cube.Taille(Axe.Z));
		bool estBienPlacee;
		bool estBienOrientee = !verifierOrientation;

		int[] indices = cube.TrouverPiece(this);

		estBienPlacee = cubeSolution[indices[0], indices[1], indices[2]].EstEgaleA(this);
		if (verifierOrientation && estBienPlacee)
			estBienOrientee = cube[indices[0], indices[1], indices[2]].EstBienOrientee(cubeSolution[indices[0], indices[1], indices[2]]);

		return estBienPlacee && estBienOrientee;
	}

	/// <summary>
	/// Vérifie si deux pièces sont bien orientées l'une par rapport à l'autre.
	/// </summary>
	/// <param name="piece">La pièce avec laquelle on compare.</param>
	/// <returns>Vrai si les pièces sont bien orientées l'une par rapport à l'autre.</returns>
	public bool EstBienOrientee(Piece piece)
	{
		bool orientationCorrespond = false;

		// Stops at the first coloured facette whose axis matches; true if any coloured facette
		// matches.
		for (int i = 0; i < Piece.NbFaces && !orientationCorrespond; i++)
		{
			if (this[i].Couleur != Couleur.Rien)
			{
				orientationCorrespond = this[i].Axe == piece[i].Axe;
			}
		}

		return orientationCorrespond;
	}

	/// <summary>
	/// Vérifie si la facette de la couleur donnée se situe sur l'axe donné.
	/// </summary>
	/// <param name="couleur">La couleur avec laquelle on compare.</param>
	/// <param name="axe">L'axe avec lequel on compare.</param>
	/// <returns>Vrai si la facette de cette couleur est sur cet axe.</returns>
	public bool EstBienOrientee(Couleur couleur, Axe axe)
	{
		// Indexes by colour value, so facettes must be ordered by colour (ReorganiserFacettes).
		return this[(int)couleur].Axe == axe;
	}
	
	/// <summary>
	/// Vérifie si les facettes des deux couleurs données se situent sur les axes donnés.
	/// </summary>
	/// <param name="couleur1">La couleur avec laquelle on compare.</param>
	/// <param name="axe1">L'axe avec lequel on compare.</param>
	/// <param name="couleur2">La couleur avec laquelle on compare.</param>
	/// <param name="axe2">L'axe avec lequel on compare.</param>
	/// <returns>Vrai si les deux facettes sont sur leurs axes respectifs.</returns>
	public bool EstBienOrientee(Couleur couleur1, Axe axe1, Couleur couleur2, Axe axe2)
	{
		return (this[(int)couleur1].Axe == axe1) && (this[(int)couleur2].Axe == axe2);
	}

	/// <summary>
	/// Ordonne les facettes selon leur couleur.
	/// </summary>
	public void ReorganiserFacettes()
	{
		var facettesPiece = Facettes.ToList();
		var facettesOrdonnees = new System.Collections.Generic.List<Facette>(Piece.NbFaces);

		// Uncoloured facettes fill colour slots that no facette occupies.
		System.Collections.Generic.List<Facette> facettesRien = facettesPiece.FindAll((Facette f) => { return f.Couleur == Couleur.Rien; });

		int indiceFacetteRien = 0;
		// Capacity is NbFaces (6), so slots 0 to 5 are filled in colour order.
		for (int i = 0; i < facettesOrdonnees.Capacity; i++)
		{
			var intEnCours = i;
			int recherche = facettesPiece.FindIndex((Facette f) => { return (int)f.Couleur == intEnCours; });

			if (recherche >= 0)
			{
				facettesOrdonnees.Add(facettesPiece[recherche]);
			}
			else
			{
				// A duplicated colour leaves some slot with no facette of its own and no spare
				// uncoloured facette, so an exception is thrown.
				if (indiceFacetteRien >= facettesRien.Count) throw new CouleurEnDoubleException();

				facettesOrdonnees.Add(facettesRien[indiceFacetteRien]);
				indiceFacetteRien++;
			}
		}

		// Goes through the setter, which checks the count of six.
		Facettes = facettesOrdonnees.ToArray();
	}
}
