using System;

/// <summary>
/// Contient des méthodes utiles pour le reste du code.
/// </summary>
public static class Utilites
{
	/// <summary>
	/// Vérifie inclusivement si un entier est entre deux autres entiers donnés.
	/// </summary>
	/// <param name="val">Entier à vérifier si entre les deux autres entiers.</param>
	/// <param name="min">Premier entier borne.</param>
	/// <param name="max">Deuxième entier borne.</param>
	/// <returns>Vrai si l'entier est entre les deux bornes.</returns>
	public static bool EstEntreInclusif(int val, int min, int max)
	{
		// Both bounds are included, e.g. (2, 0, 2) is true and (3, 0, 2) is false.
		return ((min <= val) && !(val > max));
	}

	/// <summary>
	/// Vérifie si l'index mentionné est le premier ou dernier du tableau donné.
	/// </summary>
	/// <param name="index">L'index du tableau à vérifier.</param>
	/// <param name="longueurTableau">Longueur du tableau contenant l'index.</param>
	/// <returns>Vrai si l'index est soit le premier, soit le dernier du tableau.</returns>
	public static bool EstUnExtreme(int index, int longueurTableau)
	{
		// For length 1, index 0 counts as both first and last.
		return (index == 0 || index == longueurTableau - 1);
	}

	/// <summary>
	/// Vérifie si les indexes mentionnés sont du premier ou du dernier de la matrice passée en paramètre.
	/// </summary>
	/// <param name="matrice">La matrice à vérifier par rapport aux index.</param>
	/// <param name="i">Premier index.</param>
	/// <param name="j">Deuxième index.</param>
	/// <returns>Vrai si les deux index sont aux bornes de la matrice.</returns>
	public static bool EstUnCoin(Array matrice, int i, int j)
	{
		// Only the first two dimensions of the array are checked.
		bool positionI = i == 0 || i == matrice.GetLength(0) - 1;
		bool positionJ = j == 0 || j == matrice.GetLength(1) - 1;

		return positionI && positionJ;
	}

    /// <summary>
    /// Vérifie inclusivement si un décimal est entre deux autres décimaux donnés.
    /// </summary>
    /// <param name="val">Le décimal à vérifier si entre les deux autres décimaux.</param>
    /// <param name="min">Le premier décimal borne.</param>
    /// <param name="max">Le deuxième décimal borne.</param>
    /// <returns>Vrai si le décimal est entre les deux bornes.</returns>
    public static bool EstEntreInclusif (float val, float min, float max)
    {
        // Both bounds are included.
        return (min <= val && val <= max);
    }

    /// <summary>
    /// Convertit l'angle donné en un angle entre -180 et 180 degrés.
    /// </summary>
    /// <param name="angle"> L'angle à convertir. </param>
    /// <returns> L'angle voulu. </returns>
    public static float ConvertirEnSysteme180(float angle)
    {
        while (angle >= 180) angle -= 360;
        while (angle < -180) angle += 360;

        // The result is in [-180, 180). 180 maps to -180, and 540 becomes 180 and then -180.
        return angle;
    }
}
