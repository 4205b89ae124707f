using System;
using System.Collections.Generic;

/// <summary>
/// Contient une matrice de pièces d'un cube 2x2, 3x3 ou d'une taille personnalisable.
/// </summary>
public class Cube
{
	/// <summary>
	/// Face indices 0 to 5 are used as two faces per axis (axis = face / 2).
	/// </summary>
	public const int NbFaces = 6;
    public const int TailleMinimale = 2;

    /// <summary>
    /// This is the live grid, indexed [X, Y, Z]. The Pieces getter returns copies of these pieces,
    /// not this array.
    /// </summary>
    private Piece[,,] pieces;

	/// <summary>
	/// In chronological order: the last entry is the last move run.
	/// </summary>
	private List<Mouvement> mouvementsExecutes;
	/// <summary>
	/// Most recently undone first (see AjouterMouvementDefait), so RefaireMouvement replays index
	/// 0.
	/// </summary>
	private List<Mouvement> mouvementsDefaits;
		
	/// <summary>
	/// Initialise un cube standard.
	/// </summary>
	/// <param name="taille">Taille des côtés du cube.</param>
	public Cube(int taille) : this(taille, taille, taille) { }
	
	/// <summary>
	/// Initialise un cube avec des dimensions selon les paramètres.
	/// </summary>
	/// <param name="taille1">Nombre de mini-cubes sur l'axe des X.</param>
	/// <param name="taille2">Nombre sur l'axe des Y.</param>
	/// <param name="taille3">Nombre sur l'axe des Z.</param>
	public Cube(int taille1, int taille2, int taille3)
	{
		Piece[,,] pieces = new Piece[taille1, taille2, taille3];
		
		for (int i = 0; i < pieces.GetLength(0); i++)
		{
			for (int j = 0; j < pieces.GetLength(1); j++)
			{
				for (int k = 0; k < pieces.GetLength(2); k++)
				{
					// Count how many of the three indices sit on the first or last slice: 3 gives
					// a corner, 2 an edge, 1 a centre, 0 a hidden interior piece. A 3x3x3 gives 8
					// Coin, 12 Arete, 6 Centre and 1 Vide.
					int nbExtremes = 0;
					
					nbExtremes += (Utilites.EstUnExtreme(i, pieces.GetLength(0))) ? 1 : 0;
					nbExtremes += (Utilites.EstUnExtreme(j, pieces.GetLength(1))) ? 1 : 0;
					nbExtremes += (Utilites.EstUnExtreme(k, pieces.GetLength(2))) ? 1 : 0;
					
					if (nbExtremes == 3)
					{
						// Index 0 on an axis gets the first colour of that axis's pair and the
						// last index gets the second, e.g. X = 0 is Rouge and X = last is Orange.
						Couleur couleur1 = (i == 0) ? Couleur.Rouge : Couleur.Orange;
						Couleur couleur2 = (j == 0) ? Couleur.Blanc : Couleur.Jaune;
						Couleur couleur3 = (k == 0) ? Couleur.Bleu : Couleur.Vert;
						
						pieces[i, j, k] = new Coin(couleur1, couleur2, couleur3);
					}	
					else if (nbExtremes == 2)
					{
						Couleur couleur1;
						Couleur couleur2;
						
						// The axis that is not on an extreme is the one with no coloured facette,
						// so only the other two axes give colours.
						if (!Utilites.EstUnExtreme(i, pieces.GetLength(0)))
						{
							couleur1 = (j == 0) ? Couleur.Blanc : Couleur.Jaune;
							couleur2 = (k == 0) ? Couleur.Bleu : Couleur.Vert;
						}
						else if (!Utilites.EstUnExtreme(j, pieces.GetLength(1)))
						{
							couleur1 = (i == 0) ? Couleur.Rouge : Couleur.Orange;
							couleur2 = (k == 0) ? Couleur.Bleu : Couleur.Vert;
						}
						else
						{
							couleur1 = (i == 0) ? Couleur.Rouge : Couleur.Orange;
							couleur2 = (j == 0) ? Couleur.Blanc : Couleur.Jaune;
						}
						
						pieces[i, j, k] = new Arete(couleur1, couleur2);
					}
					else if (nbExtremes == 1)
					{
						Couleur couleur1;
						
						if (Utilites.EstUnExtreme(i, pieces.GetLength(0)))
							couleur1 = (i == 0) ? Couleur.Rouge : Couleur.Orange;
						else if (Utilites.EstUnExtreme(j, pieces.GetLength(1)))
							couleur1 = (j == 0) ? Couleur.Blanc : Couleur.Jaune;
						else
							couleur1 = (k == 0) ? Couleur.Bleu : Couleur.Vert;
						
						pieces[i, j, k] = new Centre(couleur1);
					}
					else
					{
						pieces[i, j, k] = new Vide();
					}
				}
			}
		}
		
		// The setter throws TaillesTropPetitesException if any dimension is below TailleMinimale,
		// so sizes under 2 are rejected here.
		this.Pieces = pieces;
		MouvementsExecutes = new List<Mouvement>();
		MouvementsDefaits = new List<Mouvement>();
	}
	
	/// <summary>
	/// Initialise un nouveau cube ayant l'état de celui reçu en paramètre, sans ses mouvements.
	/// </summary>
	/// <param name="cubeOriginal">Cube duquel copier l'état.</param>
	public Cube(Cube cubeOriginal)
	{
		// The getter gives cloned pieces, so this cube does not share Piece objects with the
		// original. The move history is not carried over.
		this.Pieces = cubeOriginal.Pieces;

		MouvementsExecutes = new List<Mouvement>();
		MouvementsDefaits = new List<Mouvement>();
	}

    /// <summary>
    /// Initialise un nouveau cube à partir d'un objet CubeData.
    /// </summary>
    /// <param name="cubeData">Les donnees du cube dont on veut reconstruire l'état.</param>
    public Cube (CubeData cubeData)
        : this(cubeData.tailleX, cubeData.tailleY, cubeData.tailleZ)
    {
        // Each row is {axis, blocking value, direction}. The moves are replayed in order on a
        // freshly solved cube to rebuild the saved state.
        for (int i = 0; i < cubeData.tableauMouvements.GetLength(0); i++)
        {
            Axe axe = (Axe) cubeData.tableauMouvements[i, 0];
            int valeurDeBlocage = cubeData.tableauMouvements[i, 1];
            SensMouvement sensMouvement = (SensMouvement) cubeData.tableauMouvements[i, 2];

            // Passing true clears the redo list on every replay, so a loaded cube starts with an
            // empty redo list.
            this.ExecuterMouvement(new Mouvement(axe, valeurDeBlocage, sensMouvement), true);
        }
    }

	/// <summary>
	/// Obtiens la taille de la matrice de Piece sur l'axe voulu.
	/// </summary>
	/// <param name="axe">L'axe désiré.</param>
	public int Taille(Axe axe) { return Taille((int) axe); }

	/// <summary>
	/// Obtiens la taille de la matrice de Piece sur l'axe voulu.
	/// </summary>
	/// <param name="axe">L'axe désiré.</param>
	public int Taille(int axe) { return this.pieces.GetLength(axe); }

	/// <summary>
	/// Obtiens ou définit la liste de pièces du cube.
	/// </summary>
	/// <value>Un tableau multidimensionnel de pièces.</value>
	public Piece[,,] Pieces {
		get
		{
			// Builds a new array of cloned pieces. Writing to the returned array leaves this cube
			// unchanged.
			Piece[,,] valRetour = new Piece[Taille(Axe.X), Taille(Axe.Y), Taille(Axe.Z)];
			
			for (int i = 0; i < Taille(Axe.X); i++)
			{
				for (int j = 0; j < Taille(Axe.Y); j++)
				{
					for (int k = 0; k < Taille(Axe.Z); k++)
					{
						valRetour[i, j, k] = pieces[i, j, k].Clone;
					}
				}
			}
			
			return valRetour;
		}
		set
		{
			// All three dimensions must be at least TailleMinimale. No copy is made; the given
			// array itself becomes the grid.
			if ((value.GetLength(0) >= TailleMinimale) && (value.GetLength(1) >= TailleMinimale) && (value.GetLength(2) >= TailleMinimale))
			{
				this.pieces = value;
			}
			else
			{
				throw new TaillesTropPetitesException();
			}
		}
	}

	/// <summary>
	/// Obtiens ou définit une pièce à une position spécifiée du cube. Les mouvements déjà exécutés ne seront pas modifiés.
	/// </summary>
	/// <param name="x">Indice sur l'axe des X.</param>
	/// <param name="y">Indice sur l'axe des Y.</param>
	/// <param name="z">Indice sur l'axe des Z.</param>
	/// <value>La pièce à la position donnée.</value>
	public Piece this[int x, int y, int z]
	{ 
		// Gives direct access to the live grid with no copy. PermuterPiece writes through this
		// indexer.
		get { return this.pieces[x, y, z]; }
		set { this.pieces[x, y, z] = value; }
	}

	/// <summary>
	/// Obtiens ou définit la liste des mouvements exécutés depuis la création du cube.
	/// </summary>
	/// <value>Parcourt la liste chronologique des mouvements exécutés.</value>
	public List<Mouvement> MouvementsExecutes {
		get
		{
			// Returns a new list, so adding to or removing from it does not change the history.
			List<Mouvement> listeRetour = new List<Mouvement>();

            foreach(Mouvement mouvement in mouvementsExecutes)
            {
                listeRetour.Add(mouvement);
            }

			return listeRetour;
		}
		set
		{
			// Every move must fit the cube's size, otherwise ValeurDeBlocageInvalideException is
			// thrown before anything is replaced.
			foreach (Mouvement mouvement in value)
			{
				this.VerifierValiditeMouvement(mouvement);
			}

			this.mouvementsExecutes = value;
		}
		}

	/// <summary>
	/// Obtiens ou définit la liste des mouvements défaits.
	/// </summary>
	/// <value>Parcourt la liste chronologique des mouvements défaits.</value>
	public List<Mouvement> MouvementsDefaits {
		get
		{
			List<Mouvement> listeRetour = new List<Mouvement>();

            foreach(Mouvement mouvement in mouvementsDefaits)
            {
                listeRetour.Add(mouvement);
            }

            return listeRetour;
		}
		set
		{
			foreach (Mouvement mouvement in value)
			{
				this.VerifierValiditeMouvement(mouvement);
			}

			this.mouvementsDefaits = value;
		}
	}

	/// <summary>
	/// Obtiens le nombre de mouvements exécutés depuis la création du cube.
	/// </summary>
	/// <value>Le nombre de mouvements exécutés.</value>
	public int NbMouvementsExecutes
	{
		get { return mouvementsExecutes.Count; }
	}

	/// <summary>
	/// Obtiens le nombre de mouvements défaits.
	/// </summary>
	/// <value>Le nombre de mouvements défaits.</value>
	public int NbMouvementsDefaits
	{
		get { return mouvementsDefaits.Count; }
	}

	/// <summary>
	/// Obtiens un mouvement spécifique dans la liste des mouvements exécutés.
	/// </summary>
	/// <param name="i">Le numéro du mouvement dans la liste.</param>
	/// <value>Le mouvement désiré.</value>
	public Mouvement this[int i]
	{
		// Reads return a clone. Writes are size-checked and stored as given.
		get { return mouvementsExecutes[i].Clone; }
		set
		{
			this.VerifierValiditeMouvement(value);
			mouvementsExecutes[i] = value;
		}
	}

	/// <summary>
	/// Obtient une copie du cube actuel.
	/// </summary>
	/// <value>Référence de l'objet copié.</value>
	public Cube Clone {
	  get { return new Cube(this); }
	}
	
	/// <summary>
	/// Obtiens une liste d'objets contenant les facettes des six faces du cube.
	/// </summary>
	/// <value>Six objets de type Face.</value>
	public Face[] Faces {
		get
		{
			Face[] faces = new Face[Cube.NbFaces];
			
			for (int i = 0; i < Cube.NbFaces; i++)
			{
				faces[i] = new Face(this, i);
			}
			
			return faces;
		}
	}
	
	/// <summary>
	/// Détermine si le cube est résolu.
	/// </summary>
	/// <value>Un booléen déterminant si le cube est résolu.</value>
	public bool EstResolu {
		get
		{
			Face[] faces = Faces;
			bool enveloppeEstUniforme = true;
			
			// Stops at the first face that is not uniform.
			for (int i = 0; (i < Cube.NbFaces) && enveloppeEstUniforme; i++)
			{
				enveloppeEstUniforme = faces[i].EstResolue;
			}
			
			return enveloppeEstUniforme;
		}
	}

	/// <summary>
	/// Détermine si le cube peut être résolu par l'algorithme.
	/// </summary>
	/// <value>Un booléen déterminant si le cube est solvable.</value>
	public bool EstSolvable
	{
		get
		{
			bool valRetour = true;

			try
			{
				// Runs the solver on a copy so this cube and its history are untouched. For sizes
				// other than 2 or 3 the copy has no history, so nothing runs and the result is
				// true.
				this.Clone.Resoudre((this.Taille(Axe.X) == 2 || this.Taille(Axe.X) == 3), false);
			}
			catch (PieceIntrouvableException)
			{
				valRetour = false;
			}
			catch (CouleurEnDoubleException)
			{
				valRetour = false;
			}
			catch (CubeInvalidePourResolutionException)
			{
				valRetour = false;
			}
			catch (CubeImpossibleAResoudreException)
			{
				valRetour = false;
			}

			return valRetour;
		}
	}

	/// <summary>
	/// Vérifie si le mouvement passé en paramètre est valide par rapport à la taille du cube.
	/// </summary>
	/// <param name="m">Le mouvement à vérifier.</param>
	/// <returns>La validité du mouvement.</returns>
	private bool EstMouvementValide(Mouvement m)
	{
		// The blocking value must be from 0 to size-1 on the blocked axis. For example, on a 3x3x3
		// valid values are 0, 1 and 2.
		return Utilites.EstEntreInclusif(m.ValeurDeBlocage, 0, this.Pieces.GetLength((int)m.AxeABloquer) - 1);
	}

	/// <summary>
	/// Envoie une exception si le mouvement n'est pas valide.
	/// </summary>
	/// <param name="m">Le mouvement à vérifier.</param>
	private void VerifierValiditeMouvement(Mouvement m)
	{
		if (!this.EstMouvementValide(m))
		{
			throw new ValeurDeBlocageInvalideException();
		}
	}
	
	/// <summary>
	/// Ajoute un mouvement à la liste des mouvements exécutés.
	/// </summary>
	/// <param name="mouvementAAjouter">Mouvement à ajouter à la liste.</param>
	private void AjouterMouvement(Mouvement mouvementAAjouter)
	{
		this.VerifierValiditeMouvement(mouvementAAjouter);
		mouvementsExecutes.Add(mouvementAAjouter);
	}
	
	/// <summary>
	/// Ajoute un mouvement à la liste des mouvements défaits.
	/// </summary>
	/// <param name="mouvementAAjouter">Mouvement à ajouter à la liste.</param>
	private void AjouterMouvementDefait(Mouvement mouvementAAjouter)
	{
		this.VerifierValiditeMouvement(mouvementAAjouter);
		// Inserted at the front so the latest undone move is redone first.
		mouvementsDefaits.Insert(0, mouvementAAjouter);
	}
	
	/// <summary>
	/// Effectue le mouvement inverse au dernier exécuté.
	/// </summary>
	public void DefaireDernierMouvement()
	{
		if (NbMouvementsExecutes > 0)
		{
			// Records the move being undone, then runs its inverse without clearing the redo list.
			this.AjouterMouvementDefait(this[this.NbMouvementsExecutes - 1]);
			this.ExecuterMouvement(this[(this.NbMouvementsExecutes - 1)].Inverse, false);
			
			// Both the undone move and its inverse are at the end of the history. Removing the
			// last two leaves the history as it was before the move.
			this.EffacerRangeMouvements((this.NbMouvementsExecutes - 2), 2);
		}
	}
	
	/// <summary>
	/// Refait le premier mouvement de la liste des mouvements défaits.
	/// </summary>
	public void RefaireMouvement()
	{
		if (this.NbMouvementsDefaits > 0)
		{
			// Re-running the move appends it to the history again. false keeps the rest of the
			// redo list.
			this.ExecuterMouvement(this.MouvementsDefaits[0], false);
			this.mouvementsDefaits.RemoveAt(0);
		}
	}
	
	/// <summary>
	/// Éfface toute la liste des mouvements exécutés.
	/// </summary>
	public void EffacerListeMouvements()
	{
		this.mouvementsExecutes.Clear();
	}
	
	/// <summary>
	/// Efface la range spécifiée dans la liste des mouvements exécutés.
	/// </summary>
	/// <param name="index">Index du mouvement de départ pour être effacé.</param>
	/// <param name="count">Nombre de mouvements à effacer.</param>
	public void EffacerRangeMouvements(int index, int count)
	{
		this.mouvementsExecutes.RemoveRange(index, count);
	}
	
	/// <summary>
	/// Exécute le mouvement sur le cube et l'ajoute à la liste des mouvements exécutés.
	/// </summary>
	/// <param name="mouvementAExecuter">Le mouvement à exécuter.</param>
	/// <param name="effacerMouvementsDefaits">S'il faut effacer la liste des mouvements déjà défaits.</param>
	/// <exception cref="ValeurDeBlocageInvalideException">Lancée si le mouvement dépasse les bornes autorisées par le Cube.</exception>
	public void ExecuterMouvement(Mouvement mouvementAExecuter, bool effacerMouvementsDefaits = true)
	{
		// Validates and records the move first. An invalid move throws before any piece moves.
		AjouterMouvement(mouvementAExecuter);
		if (effacerMouvementsDefaits) mouvementsDefaits.Clear();

		// Snapshot of the grid. Pieces are read from this copy and written into the live grid, so
		// one piece's new position cannot overwrite another piece that still has to be read.
		Piece[, ,] cube = Pieces;

		//Valeur de l'axe à bloquer.
		int valBlocage = mouvementAExecuter.ValeurDeBlocage;

		//Type de mouvement : bloquer X, Y ou Z comme une face du cube. 0 = Bloquer, 1 = Tourner.
		int x = (mouvementAExecuter.AxeABloquer == Axe.X) ? 0 : 1;
		// The blocked axis gets 0, so its loop runs once and its coordinate is forced to
		// valBlocage. For example, with Y blocked at 2: pos[1] = 0*j + 2 - 0 = 2, while X and Z
		// each run 0..size-1.
		int y = (mouvementAExecuter.AxeABloquer == Axe.Y) ? 0 : 1;
		int z = (mouvementAExecuter.AxeABloquer == Axe.Z) ? 0 : 1;

		//Variable qui permet de changer la position de la pièce.
		int[] pos = new int[3];

		//Fait bouger toutes les pièces de la tranche bloquée.
		for (int i = 0; i <= x * (Taille(Axe.X) - 1); i++)
		{
			pos[0] = (x * i) + valBlocage - x * valBlocage;

			for (int j = 0; j <= y * (Taille(Axe.Y) - 1); j++)
			{
				pos[1] = (y * j) + valBlocage - y * valBlocage;
				for (int k = 0; k <= z * (Taille(Axe.Z) - 1); k++)
				{
					pos[2] = (z * k) + valBlocage - z * valBlocage;

					//Orientation des pièces.
					this.OrienterPiece(pos, mouvementAExecuter.AxeABloquer, cube);

					//On trouve la nouvelle position des pièces en fonction de leur coordonnée par rapport à leur distance de l'axe central.
					int[] nouvellePos = this.TrouverNouvellePosition(x, y, z, pos, mouvementAExecuter.SensDuMouvement);

					// Cells of the slice not written here keep their value. Every cell of a slice
					// is written, because the rotation maps the slice onto itself.
					this.PermuterPiece(pos, nouvellePos, cube);
				}
			}
		}
	}

	/// <summary>
	/// Échange les mini-cubes à leurs nouvelles positions.
	/// </summary>
	/// <param name="posInitial">Position initiale de la pièce.</param>
	/// <param name="posFinal">Position finale de la pièce.</param>
	/// <param name="copieCube">Copie du cube original.</param>
	private void PermuterPiece(int[] posInitial, int[] posFinal, Piece[, ,] copieCube)
	{
		// Writes into the live grid from the snapshot. Mixing up the two grids would move pieces
		// that were already moved.
		this[posFinal[0], posFinal[1], posFinal[2]] = copieCube[posInitial[0], posInitial[1], posInitial[2]];
	}

	/// <summary>
	/// Trouve la nouvelle position d'un mini-cube sur le cube.
	/// </summary>
	/// <param name="x">Variable représentant l'axe X de notre système.</param>
	/// <param name="y">Variable représentant l'axe Y de notre système.</param>
	/// <param name="z">Variable représentant l'axe Z de notre système.</param>
	/// <param name="posInitial">Position initiale du mini-cube.</param>
	/// <param name="sensMouvement">Sens du mouvement, soit Horaire ou Antihoraire.</param>
	/// <returns>Les indices de la nouvelle position correspondant aux trois axes majeurs, soit {nouvelleX, nouvelleY, nouvelleZ}.</returns>
	private int[] TrouverNouvellePosition (int x, int y, int z, int[] posInitial, SensMouvement sensMouvement)
	{
		// Applies one quarter turn for Horaire; AntiHoraire repeats it 3 times, which equals one
		// quarter turn the other way.
		int nouvelleX = posInitial[0];
		int nouvelleY = posInitial[1];
		int nouvelleZ = posInitial[2];

		//Horaire = 0; un mouvement de plus.
		//AntiHoraire = 1; trois mouvements de plus.
		int nbMouvements = (sensMouvement == SensMouvement.Horaire) ? 1 : 3;

		for (int i = 0; i < nbMouvements; i++)
		{
			// For Z blocked (x = y = 1, z = 0) this becomes newX = (size-1) - Y, newY = X, newZ =
			// Z. On a 3x3, (0,0) goes to (2,0), then to (2,2).
			int tempX = (y * z * nouvelleX) + (x * ((pieces.GetLength(0) - 1) - (y * nouvelleY) - (z * nouvelleZ)));
			int tempY = (y * z * nouvelleZ) + (x * z * nouvelleY) + (x * y * nouvelleX);
			int tempZ = (y * z * ((pieces.GetLength(2) - 1) - nouvelleY)) + (x * z * nouvelleX) + (x * y * nouvelleZ);

			nouvelleX = tempX;
			nouvelleY = tempY;
			nouvelleZ = tempZ;
		}

		return new int[] {nouvelleX, nouvelleY, nouvelleZ};
	}

	/// <summary>
	/// Échange les axes des facettes des pièces sur l'axe donné.
	/// </summary>
	/// <param name="pos">Position de la pièce à orienter.</param>
	/// <param name="axeRotation">L'axe sur lequel l'orientation se passe.</param>
	/// <param name="cube">Copie du cube original.</param>
	private void OrienterPiece(int[] pos, Axe axeRotation, Piece[, ,] cube)
	{
		for (int i = 0; i < Piece.NbFaces; i++)
		{
			int valeurAxe = (int)cube[pos[0], pos[1], pos[2]][i].Axe;
			// Swaps the two axes other than the rotation axis. For rotation X: Y (1) gives
			// (2-0+3)%3 = 2 and Z (2) gives (4-0+3)%3 = 1. A facette on the rotation axis keeps
			// its axis.
			if (valeurAxe != (int)axeRotation) cube[pos[0], pos[1], pos[2]][i].Axe = (Axe)((2 * valeurAxe - (int)axeRotation + 3) % 3);
		}
	}

	/// <summary>
	/// Trouve les indices de la pièce dans le cube.
	/// </summary>
	/// <param name="piece">La pièce recherchée.</param>
	/// <returns>Retourne l'index de la pièce dans la matrice de pièces du cube.</returns>
	public int[] TrouverPiece(Piece piece)
	{
		int indiceX = -1;
		int indiceY = -1;
		int indiceZ = -1;
		bool pieceTrouvee = false;

		// Matches on colours only (EstEgaleA), so the first piece with the same colour set wins,
		// whatever its orientation.
		for (int i = 0; i < Taille(Axe.X) && !pieceTrouvee; i ++)
		{
			for (int j = 0; j < Taille(Axe.Y) && !pieceTrouvee; j ++)
			{
				for (int k = 0; k < Taille(Axe.Z) && (!pieceTrouvee); k ++)
				{
					if (this[i, j, k].EstEgaleA(piece))
					{
						indiceX = i;
						indiceY = j;
						indiceZ = k;
						pieceTrouvee = true;
					}
				}
			}
		}

		// An absent piece is an error rather than a null result. EstSolvable relies on this
		// exception.
		if(!pieceTrouvee) throw new PieceIntrouvableException();

		return new int[] {indiceX, indiceY, indiceZ};
	}

	/// <summary>
	/// Mélange en éxécutant un nombre aléatoire de mouvements aléatoires.
	/// </summary>
	public void Melanger()
	{
		Random random = new Random();

		// Move count is in [6n, 7n) for n = X size; for a 3x3 that is 18 to 20 moves.
		int nombreMouvement = random.Next(Taille(Axe.X) * 6, Taille(Axe.X) * 7);
		for (int i = 0; i < nombreMouvement; i++)
		{
			int axe = random.Next((int)Axe.NbAxes);
			int valeurBlocage = random.Next(pieces.GetLength(axe));
			int sens = random.Next((int)SensMouvement.NbSensMouvement);

			Mouvement mouvement = new Mouvement((Axe)axe, valeurBlocage, (SensMouvement)sens);
			// A move that would undo the previous one is rejected, and i-- retries, so exactly
			// nombreMouvement moves are run.
			if (NbMouvementsExecutes <= 0 || !(mouvement.EstEgalA(mouvementsExecutes[NbMouvementsExecutes - 1].Inverse)))
				this.ExecuterMouvement(mouvement);
			else i--;
		}
	}

    /// <summary>
    /// Résout le cube. Peut-être avec ou sans algorithmes.
    /// </summary>
    /// <param name="avecAlgorithmes"> Indique si on résout le cube avec algorithmes ou non. </param>
    /// <param name="verifierSiResolu">Indique si la fonction lance une exception lorsque le cube n'est pas résolu avec l'algorithme.</param>
    public void Resoudre(bool avecAlgorithmes, bool verifierSiResolu)
    {
        if (avecAlgorithmes)
        {
            // Reordering happens on the live grid, so the cube's own pieces change.
            foreach (Piece piece in this.pieces)
            {
                // Puts the facette of colour c at index c. The EstBienOrientee overloads
                // that index by colour depend on this.
                piece.ReorganiserFacettes();
            }

            if (this.Taille(Axe.X) == 2)
            {
                Solutionnaire2x2.Resoudre(this, verifierSiResolu);
            }
            else if (this.Taille(Axe.X) == 3)
            {
                Solutionnaire3x3.Resoudre(this, verifierSiResolu);
            }
        }
        else if (verifierSiResolu)
        {
            if (!this.EstResolu)
            {

                // Undoes the history backwards. Each inverse is appended to the end, so indices
                // below i are unchanged while the loop runs. The history grows by one inverse per
                // move.
                for (int i = (this.NbMouvementsExecutes - 1); i >= 0; i--)
                {
                    this.ExecuterMouvement(this[i].Inverse, true);
                }
            }
        }
        else
        {
            for (int i = (this.NbMouvementsExecutes - 1); i >= 0; i--)
            {
                this.ExecuterMouvement(this[i].Inverse, true);
            }
        }
    }

    /// <summary>
    /// Sauvegarde l'état du cube courant à l'aide des paramètres donnés.
    /// </summary>
    /// <param name="debutPath">Le chemin hors du répertoire où sauvegarder, ex. @"C:\Users\User" </param>
    /// <param name="nomSauvegarde"> Le nom de la sauvegarde </param>
    public void Sauvegarder (string debutPath, string nomSauvegarde)
    {
        // The save file holds the size and the move list (CubeData), not the piece grid.
        SystemeSauvegarde.SauvegarderCube(this, debutPath, nomSauvegarde);
    }

    /// <summary>
    /// Charge et retourne un cube à partir de l'état donné par les paramètres.
    /// </summary>
    /// <param name="debutPath">Le chemin hors du répertoire où sauvegarder, ex. @"C:\Users\User" </param>
    /// <param name="nomSauvegarde"> Le nom de la sauvegarde </param>
    /// <returns> Le cube correspondant à la sauvegarde donnée. </returns>
    public static Cube Charger (string debutPath, string nomSauvegarde)
    {
        return new Cube(SystemeSauvegarde.ChargerCube(debutPath, nomSauvegarde));
    }
}
