/// <summary>
/// Un mouvement modifiant le cube Rubik.
/// </summary>
public class Mouvement
{
    private Axe axeABloquer;
    private int valeurDeBlocage;
    private SensMouvement sensDuMouvement;

	/// <summary>
	/// Obtient ou définit l'axe à fixer durant le mouvement.
	/// </summary>
	/// <value>L'axe à fixer.</value>
	public Axe AxeABloquer {
		get { return this.axeABloquer; }
		set
		{
			// Only axes 0 to 2 are allowed. The blocking value is not checked here; Cube checks it
			// against its size.
			if (!Utilites.EstEntreInclusif((int)value, 0, (int)Axe.Z))
			{
				throw new AxeInvalideException();
			}
			this.axeABloquer = value;
		}
	}

	/// <summary>
	/// Obtient ou définit la valeur de blocage.
	/// </summary>
	/// <value>La valeur à bloquer sur l'axe.</value>
	public int ValeurDeBlocage {
		get { return this.valeurDeBlocage; }
		set { this.valeurDeBlocage = value; }
	}

	/// <summary>
	/// Obtient ou définit le sens du mouvement.
	/// </summary>
	/// <value>Horaire ou Antihoraire</value>
	public SensMouvement SensDuMouvement {
		get { return this.sensDuMouvement; }
		set
		{
			if (!Utilites.EstEntreInclusif((int)value, 0, (int)SensMouvement.AntiHoraire))
			{
				throw new SensMouvementInvalideException();
			}

			this.sensDuMouvement = value;
		}
	}

	/// <summary>
	/// Obtient une copie du mouvement actuel.
	/// </summary>
	/// <value>Référence du nouvel objet. </value>
	public Mouvement Clone {
	  get { return new Mouvement(this); }
	}

	/// <summary>
	/// Obtient un nouveau mouvement de type inverse.
	/// </summary>
	/// <value>Référence du nouvel objet. </value>
	public Mouvement Inverse {
	  // Flips the direction with (s + 1) % 2, 0 to 1 and 1 to 0. Axis and slice stay the same.
	  get { return new Mouvement(this.AxeABloquer, this.ValeurDeBlocage, (SensMouvement)(((int)this.SensDuMouvement + 1) % (int)SensMouvement.NbSensMouvement)); }
	}

	/// <summary>
	/// Initialise un nouveau mouvement avec les paramètres donnés.
	/// </summary>
	/// <param name="axeABloquer">Axe qui n'est pas actif lors du mouvement.</param>
	/// <param name="valeurDeBlocage">Valeur de l'axe qui n'est pas actif lors du mouvement.</param>
	/// <param name="sensDuMouvement">Horaire ou Antihoraire (voir SensMouvement).</param>
	public Mouvement(Axe axeABloquer, int valeurDeBlocage, SensMouvement sensDuMouvement)
	{
        AxeABloquer = axeABloquer;
        ValeurDeBlocage = valeurDeBlocage;
        SensDuMouvement = sensDuMouvement;
	}
	
	/// <summary>
	/// Initialise un nouveau mouvement identique à celui de la référence donnée.
	/// </summary>
	/// <param name="mouvementOriginal">Objet de type mouvement donnant les caractéristiques.</param>
	public Mouvement(Mouvement mouvementOriginal)
	{
		this.AxeABloquer = mouvementOriginal.AxeABloquer;
		this.ValeurDeBlocage = mouvementOriginal.ValeurDeBlocage;
		this.SensDuMouvement = mouvementOriginal.SensDuMouvement;

	}
	/// <summary>
	/// Vérifie si deux mouvements sont equivalents.
	/// </summary>
	/// <param name="mouvement">Le mouvement avec lequel on compare.</param>
	public bool EstEgalA (Mouvement mouvement)
	{
		// Compares values, not references, on all three fields.
		return (this.AxeABloquer == mouvement.AxeABloquer) && (this.ValeurDeBlocage == mouvement.ValeurDeBlocage) && (this.SensDuMouvement == mouvement.SensDuMouvement);
	}
}
