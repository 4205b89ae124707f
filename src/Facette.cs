/// <summary>
/// Une facette d'un cube Rubik.
/// </summary>
public class Facette
{
	private Couleur couleur;
	private Axe axe;

	/// <summary>
	/// Obtient ou définit la couleur de la facette.
	/// </summary>
	/// <value>La couleur de la facette.</value>
	public Couleur Couleur
	{
		get { return this.couleur; }
		set
		{
			// Accepts Rouge to Rien. The piece constructors give Rien to an uncoloured facette.
			if (!Utilites.EstEntreInclusif((int)value, 0, (int)Couleur.Rien))
			{
				throw new CouleurInvalideException();
			}

			this.couleur = value;
		}
	}

	/// <summary>
	/// Obtient ou définit l'axe sur lequel la facette se situe.
	/// </summary>
	/// <value>L'axe sur lequel la facette se situe.</value>
	public Axe Axe
	{
		get { return this.axe; }
		set
		{
			// Only axes 0 to 2 (X, Y, Z) are allowed.
			if (!Utilites.EstEntreInclusif((int)value, 0, (int)Axe.Z))
			{
				throw new AxeInvalideException();
			}

			this.axe = value;
		}
	}

	/// <summary>
	/// Initialise la couleur de la facette.
	/// </summary>
	/// <param name="couleur">La couleur de la facette.</param>
	/// <param name="axe">L'axe sur lequel se situe la facette.</param>
	public Facette(Couleur couleur, Axe axe)
	{
		this.Couleur = couleur;
		this.Axe = axe;
	}

	/// <summary>
	/// Initialise une nouvelle facette à partir d'une autre facette existante.
	/// </summary>
	/// <param name="facette">Facette duquel on veut l'axe et la couleur.</param>
	public Facette(Facette facette)
	{
		// Goes through the setters, so a copy is checked with the same ranges.
		this.Couleur = facette.Couleur;
		this.Axe = facette.Axe;
	}
	
	/// <summary>
	/// Obtient une copie de la facette en cours.
	/// </summary>
	/// <value>La référence de la nouvelle facette.</value>
	public Facette Clone
	{
		get { return new Facette(this); }
	}
}
