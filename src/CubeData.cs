/*
 * Copies a cube's three sizes and its executed moves into plain serializable fields, one row per
 * move holding axis, blocked slice and direction as integers, in execution order.
 */
using System;

[Serializable()]
public class CubeData
{
    public int tailleX, tailleY, tailleZ;
    public int[,] tableauMouvements;

    public CubeData(Cube cube)
    {
        this.tailleX = cube.Taille(Axe.X);
        this.tailleY = cube.Taille(Axe.Y);
        this.tailleZ = cube.Taille(Axe.Z);

        this.tableauMouvements = new int[cube.NbMouvementsExecutes, 3];
        for (int i = 0; i < cube.NbMouvementsExecutes; i++)
        {
            this.tableauMouvements[i, 0] = (int)cube[i].AxeABloquer;
            this.tableauMouvements[i, 1] = cube[i].ValeurDeBlocage;
            this.tableauMouvements[i, 2] = (int)cube[i].SensDuMouvement;
        }
    }
}
