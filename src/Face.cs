using System;
using System.Collections.Generic;

/// <summary>
/// Classe représentant les facettes d'une face du cube.
/// </summary>
public class Face
{	
	/// <summary>
	/// Initialise une face d'un cube donné.
	/// </summary>
	/// <param name="cube">Cube contenant la face désirée.</param>
	/// <param name="face">Entier représentant laquelle des six faces du cube l'utilisateur veut.</param>
	public Face(Cube cube, int face)
	{
		this.Couleurs = new List<Couleur>();

		Piece p;
		// Face f lies on axis f / 2. An even f is index 0 on that axis and an odd f is the last
		// index; for example, face 3 is Y = size-1.
		int axe = (face / 2);
		int indice = (face % 2) * (cube.Taille(axe) - 1); //Retourne 0 pour une face paire, longueurConcernée - 1 pour une face impaire.

		// The face's own axis gets 0 so its loop runs once at indice, the same scheme as
		// ExecuterMouvement.
		int x = (axe == 0) ? 0 : 1;
		int y = (axe == 1) ? 0 : 1;
		int z = (axe == 2) ? 0 : 1;

		for (int i = 0; i <= x * (cube.Taille(Axe.X) - 1); i++)
		{
			int indiceX = (x * i) + indice - x * indice;

			for (int j = 0; j <= y * (cube.Taille(Axe.Y) - 1); j++)
			{
				int indiceY = (y * j) + indice - y * indice;

				for (int k = 0; k <= z * (cube.Taille(Axe.Z) - 1); k++)
				{
					int indiceZ = (z * k) + indice - z * indice;

					p = cube[indiceX, indiceY, indiceZ];

					for (int l = 0; l < Piece.NbFaces; l++)
					{
						// Keeps only coloured facettes that face along this axis, so each sticker
						// on the face is counted once.
						if (p[l].Couleur != Couleur.Rien && (int)p[l].Axe == axe)
						{
							Couleurs.Add(p[l].Couleur);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Liste des couleurs des facettes sur la face.
	/// </summary>
	private List<Couleur> Couleurs {get;set;}

	/// <summary>
	/// Vérifie si la face est résolue
	/// </summary>
	/// <returns>Un booléen déterminant si la face est uniforme en couleur.</returns>
	public bool EstResolue {
		get
		{
			bool resultat = true;

			// Expects at least one colour. An empty list makes this index throw.
			Couleur couleurComparaison = this.Couleurs[0];

			for (int i = 1; (i < this.Couleurs.Count) && resultat; i++)
			{
				resultat = couleurComparaison == this.Couleurs[i];
			}

			return resultat;
		}
	}
}
