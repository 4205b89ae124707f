/*
 * Solves a 2x2x2 cube in place, layer by layer: the four white corners are placed and twisted into
 * the Y=0 layer, then the four yellow corners are permuted and twisted in the Y=1 layer, using
 * fixed move sequences from the nested Algorithmes class. Every move goes through
 * Algorithmes.ExecuterMouvement, which turns a move that is the inverse of the last one into an
 * undo and throws once the net number of moves added since Resoudre began passes 500. That counter
 * baseline and the PremierMouvementFait flag are static and shared across calls, so Resoudre
 * resets both before any move. Positions are int[3] arrays indexed by (int)Axe, each coordinate 0
 * or 1.
 */
using System;
using System.Collections.Generic;

public static class Solutionnaire2x2
{
    private const string messageImpossibleAResoudre = "Le cube est impossible à résoudre.";
    /// <summary>
    /// Net moves a single Resoudre may add, counting an undo as removing one; ExecuterMouvement
    /// throws on the first move beyond it.
    /// </summary>
    private const int nbMouvementsMaxPourResolution = 500;
    private const int INDEX_MAX = 1;
    /// <summary>
    /// Resoudre accepts only cubes measuring this on all three axes.
    /// </summary>
    private const int TAILLE = 2;
    /// <summary>
    /// False until the first move of the current solve; while false, ExecuterMouvement never turns
    /// a move into an undo, so a move recorded before the solve is not taken back.
    /// </summary>
    private static bool PremierMouvementFait { get; set; }
    /// <summary>
    /// History length when Resoudre began; the move cap is measured from this value.
    /// </summary>
    private static int NbMouvementsFaitsAvantResoudre { get; set; }

    static Solutionnaire2x2()
    {
        PremierMouvementFait = false;
    }

    /// <summary>
    /// With verifierSiResolu true, an already solved cube gets no moves; with false, both phases
    /// run even on a solved cube. In both cases the cube is checked afterwards and an unsolved
    /// result throws.
    /// </summary>
    public static void Resoudre(Cube cube, bool verifierSiResolu)
    {
        // Taken before the size check and before any move, so the cap counts only moves added by
        // this call.
        NbMouvementsFaitsAvantResoudre = cube.NbMouvementsExecutes;

        // Any other size throws CubeInvalidePourResolutionException before a single move is made.
        if (cube.Taille(Axe.X) == TAILLE && cube.Taille(Axe.Y) == TAILLE && cube.Taille(Axe.Z) == TAILLE)
        {
            if (verifierSiResolu)
            {
                if (!cube.EstResolu)
                {
                    // réinitialiser pour le prochain cube
                    PremierMouvementFait = false;
                    // White corners go to Y=0 before the yellow phase, which works on the Y=1
                    // layer.
                    FaireFaceBlanche(cube);
                    FaireFaceJaune(cube);

                    if (!cube.EstResolu)
                    {
                        throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);
                    }
                }
            }
            else
            {
                // réinitialiser pour le prochain cube
                PremierMouvementFait = false;
                FaireFaceBlanche(cube);
                FaireFaceJaune(cube);

                if (!cube.EstResolu)
                {
                    throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);
                }
            }
        }
        else
        {
            throw new CubeInvalidePourResolutionException("Le cube n'est pas valide pour la résolution avec algorithmes.");
        }
    }

    private static void FaireFaceBlanche(Cube cube)
    {
        PlacerCoinsBlancs(cube);
    }

    /// <summary>
    /// All four targets have Y=0, so the white face ends on the Y=0 layer; corners are handled in
    /// this fixed order, each call seeing the cube as the previous one left it.
    /// </summary>
    private static void PlacerCoinsBlancs(Cube cube)
    {
        // coin blanc bleu rouge
        PlacerCoinBlanc(cube, new Coin(Couleur.Blanc, Couleur.Rouge, Couleur.Bleu), new[] { 0, 0, 0 });

        // coin blanc bleu orange
        PlacerCoinBlanc(cube, new Coin(Couleur.Blanc, Couleur.Orange, Couleur.Bleu), new[] { 1, 0, 0 });

        // coin blanc vert orange
        PlacerCoinBlanc(cube, new Coin(Couleur.Blanc, Couleur.Orange, Couleur.Vert), new[] { 1, 0, 1 });

        // coin blanc vert rouge
        PlacerCoinBlanc(cube, new Coin(Couleur.Blanc, Couleur.Rouge, Couleur.Vert), new[] { 0, 0, 1 });
    }

    /// <summary>
    /// A corner EstBienPlacee already accepts gets no moves; otherwise it is found and dispatched
    /// on its Y coordinate, which on a 2x2 is only 0 or 1.
    /// </summary>
    private static void PlacerCoinBlanc(Cube cube, Piece piece, int[] posFinale)
    {
        if (!piece.EstBienPlacee(cube, true))
        {
            int[] pos = cube.TrouverPiece(piece);

            switch (pos[(int)Axe.Y])
            {
                case 0:
                    PlacerCoinBlancDepuisY0(cube, pos, posFinale);
                    break;
                case 1:
                    PlacerCoinBlancDepuisY1(cube, pos, posFinale);
                    break;
            }
        }
    }

    /// <summary>
    /// A corner already at its target only needs its twist fixed; any other corner is lifted to Y=1
    /// and then handled like a top-layer corner, reusing pos after updating its Y.
    /// </summary>
    private static void PlacerCoinBlancDepuisY0(Cube cube, int[] pos, int[] posFinale)
    {
        // Compares the coordinates pairwise and stops at the first mismatch; e.g. pos {1,0,0}
        // against {0,0,0} fails on the first element.
        bool estDejaALaBonnePosition = true;
        for (int i = 0; i < pos.Length && estDejaALaBonnePosition; i++)
        {
            estDejaALaBonnePosition = pos[i] == posFinale[i];
        }

        if (estDejaALaBonnePosition)
        {
            // placer les blancs comme il faut
            ReorienterCoin(cube, pos, Couleur.Blanc, Axe.Y);
        }
        else
        {
            // passer le coin en Y = 1
            Axe axe = (pos[(int)Axe.X] == pos[(int)Axe.Z]) ? Axe.Z : Axe.X;
            SensMouvement sens = (SensMouvement)(1 - pos[(int)Axe.Z]);
            Mouvement mouvement = new Mouvement(axe, pos[(int)axe], sens);
            ExecuterMouvement(cube, mouvement);
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
            ExecuterMouvement(cube, mouvement.Inverse);

            // The side turn, the top turn and the side turn back leave the corner straight above
            // where it was: X and Z still hold and only Y changes.
            pos[(int)Axe.Y] = 1;
            PlacerCoinBlancDepuisY1(cube, pos, posFinale);
        }
    }

    /// <summary>
    /// Turns Y=1 until the corner sits over its target column, makes sure white does not face along
    /// Y, then drops it to Y=0 with a side turn, a Y=1 turn and the side turn undone.
    /// </summary>
    private static void PlacerCoinBlancDepuisY1(Cube cube, int[] pos, int[] posFinale)
    {
        // Only X and Z are compared: the corner is already at Y=1, and the drop below handles the
        // height.
        if (pos[(int)Axe.X] != posFinale[(int)Axe.X] || pos[(int)Axe.Z] != posFinale[(int)Axe.Z])
        {
            Algorithmes.PlacerCoinEnY1(cube, pos, posFinale);

            // mise à jour des positions initiales du coin
            pos[(int)Axe.X] = posFinale[(int)Axe.X];
            pos[(int)Axe.Z] = posFinale[(int)Axe.Z];
        }

        // S'il le blanc n'est pas sur la bonne face, le coin doit être réorienté
        Axe axeBlanc = cube[pos[(int)Axe.X], pos[(int)Axe.Y], pos[(int)Axe.Z]][(int)Couleur.Blanc].Axe;
        // The drop turns the slice of white's axis, which must therefore be X or Z; with white
        // along Y, ReorienterCoinSpecial moves it off that axis and the axis is read again.
        if (axeBlanc == Axe.Y)
        {
            Algorithmes.ReorienterCoinSpecial(cube, pos);
            axeBlanc = cube[pos[(int)Axe.X], pos[(int)Axe.Y], pos[(int)Axe.Z]][(int)Couleur.Blanc].Axe;
        }

        // Integer division truncates toward zero before Math.Abs, so sensHoraire is 1 only when
        // axis value and X differ by 2: axis value 2 with X 0 gives |2/2| = 1, while axis value 0
        // with X 1 gives |-1/2| = 0. sensAntiHoraire: X 0 with axis value 0 gives 3/2 = 1, X 1
        // with axis value 2 gives (3-1-1)/2 = 0.
        int sensHoraire = Math.Abs(((int)axeBlanc - pos[(int)Axe.X]) / 2);
        int sensAntiHoraire = (3 - pos[(int)Axe.X] - (int)axeBlanc / 2) / 2;
        SensMouvement sensMouvement = (SensMouvement)(pos[(int)Axe.Z] == 1 ? sensHoraire : sensAntiHoraire);
        // The Y=1 direction depends on whether the corner lies on the X==Z diagonal: for axis
        // value 0 it is 0 on the diagonal and 1 off it; for axis value 2 it is 1 on it and 0 off
        // it.
        SensMouvement sensMouvementInverse = (SensMouvement)(
            (pos[(int)Axe.X] == pos[(int)Axe.Z]) ? (int)axeBlanc / 2 : (2 - (int)axeBlanc) / 2);

        // pos[(int)axeBlanc] is the corner's coordinate on white's axis, i.e. the slice that holds
        // it.
        Mouvement mouvementRotation = new Mouvement(axeBlanc, pos[(int)axeBlanc], sensMouvement);
        ExecuterMouvement(cube, mouvementRotation);
        ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, sensMouvementInverse));
        ExecuterMouvement(cube, mouvementRotation.Inverse);
    }

    /// <summary>
    /// Corners are moved to their places before they are twisted; OrienterCoinsJaunes only tests
    /// which way yellow faces, not which corner sits where.
    /// </summary>
    private static void FaireFaceJaune(Cube cube)
    {
        PlacerCoinsJaunes(cube);
        OrienterCoinsJaunes(cube);
    }

    /// <summary>
    /// Blue-red-yellow is anchored at {0,1,0} with Y=1 turns, then the other three corners are
    /// counted as misplaced and handled per case: none needs no move, two are swapped or cycled,
    /// three are cycled around the anchor.
    /// </summary>
    private static void PlacerCoinsJaunes(Cube cube)
    {
        // Statistiquement, il est plus facile de partir d'un cas connu et d'obtenir les autres
        // que de chercher une configuration précise

        Coin coinBleuRougeJaune = new Coin(Couleur.Jaune, Couleur.Bleu, Couleur.Rouge);
        Coin coinBleuOrangeJaune = new Coin(Couleur.Jaune, Couleur.Bleu, Couleur.Orange);
        Coin coinVertOrangeJaune = new Coin(Couleur.Jaune, Couleur.Vert, Couleur.Orange);
        Coin coinVertRougeJaune = new Coin(Couleur.Jaune, Couleur.Vert, Couleur.Rouge);
        // The anchor target, later passed to PermuterTroisCoins as the corner it leaves in place.
        int[] posTriangle = new int[] { 0, 1, 0 };

        // on trouve un triangle jaune comme position cible
        if (!coinBleuRougeJaune.EstBienPlacee(cube, false))
        {
            // PlacerCoinEnY1 turns only the Y=1 layer, so the white corners at Y=0 stay where they
            // are.
            Algorithmes.PlacerCoinEnY1(cube, cube.TrouverPiece(coinBleuRougeJaune), posTriangle);
        }

        // on obtient la position des coins à permuter
        List<int[]> coinsMalPlaces = new List<int[]>();
        if (!coinBleuOrangeJaune.EstBienPlacee(cube, false)) coinsMalPlaces.Add(cube.TrouverPiece(coinBleuOrangeJaune));
        if (!coinVertOrangeJaune.EstBienPlacee(cube, false)) coinsMalPlaces.Add(cube.TrouverPiece(coinVertOrangeJaune));
        if (!coinVertRougeJaune.EstBienPlacee(cube, false)) coinsMalPlaces.Add(cube.TrouverPiece(coinVertRougeJaune));

        // Each pass runs the eight-move cycle and rebuilds the list; the loop has no count of its
        // own, and consecutive moves never cancel, so each pass adds eight moves toward the cap in
        // ExecuterMouvement.
        if (coinsMalPlaces.Count == 3)
        {
            // permuter les coins mal placés
            while (coinsMalPlaces.Count != 0)
            {
                Algorithmes.PermuterTroisCoins(cube, posTriangle);
                coinsMalPlaces.Clear();

                if (!coinBleuOrangeJaune.EstBienPlacee(cube, false)) coinsMalPlaces.Add(cube.TrouverPiece(coinBleuOrangeJaune));
                if (!coinVertOrangeJaune.EstBienPlacee(cube, false)) coinsMalPlaces.Add(cube.TrouverPiece(coinVertOrangeJaune));
                if (!coinVertRougeJaune.EstBienPlacee(cube, false)) coinsMalPlaces.Add(cube.TrouverPiece(coinVertRougeJaune));
            }
            return;
        }
        else if (coinsMalPlaces.Count == 2)
        {
            // Two wrong corners that differ in both X and Z sit diagonally and are swapped by a
            // fixed sequence; if they share one coordinate they are adjacent.
            if (coinsMalPlaces[0][(int)Axe.X] != coinsMalPlaces[1][(int)Axe.X]
                && coinsMalPlaces[0][(int)Axe.Z] != coinsMalPlaces[1][(int)Axe.Z])
            {
                Algorithmes.PermuterDeuxCoinsOpposes(cube);
                return;
            }
            else
            {
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.AntiHoraire));
                // The positions in coinsMalPlaces were found before the Y=1 turn just made, so the
                // axis and slice below come from pre-turn coordinates.
                Axe axeAIntervertir = (coinsMalPlaces[0][(int)Axe.X] == coinsMalPlaces[1][(int)Axe.X]) ? Axe.X : Axe.Z;
                int tranche = coinsMalPlaces[0][(int)axeAIntervertir];
                // The third coordinate is 1 when the slice index equals the axis value halved: for
                // an axis value of 0, slice 0 gives {0,1,1} and slice 1 gives {1,1,0}.
                int[] pos = { tranche, 1, (int)axeAIntervertir / 2 == tranche ? 1 : 0 };

                Algorithmes.PermuterTroisCoins(cube, pos);
                return;
            }
        }
        else if (coinsMalPlaces.Count == 1) // ce cas est impossible
        {
            throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);
        }
    }

    /// <summary>
    /// Twists every yellow corner using only the slot {0,1,0}: ReorienterCoinY1 repeats until
    /// yellow there faces along Y, and Y=1 turns bring the other slots there. Each branch turns Y=1
    /// a whole number of full turns in total, e.g. four clockwise turns on the longest path and one
    /// clockwise plus one anticlockwise on the shortest, so the layer ends where it started.
    /// </summary>
    private static void OrienterCoinsJaunes(Cube cube)
    {
        Coin coinBleuRougeJaune = new Coin(Couleur.Jaune, Couleur.Bleu, Couleur.Rouge);
        Coin coinBleuOrangeJaune = new Coin(Couleur.Jaune, Couleur.Bleu, Couleur.Orange);
        Coin coinVertOrangeJaune = new Coin(Couleur.Jaune, Couleur.Vert, Couleur.Orange);
        Coin coinVertRougeJaune = new Coin(Couleur.Jaune, Couleur.Vert, Couleur.Rouge);

        // Reorienter coin en 0,1,0, methodes fonctionne en 0,1,0
        while (!cube[0, 1, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
        {
            Algorithmes.ReorienterCoinY1(cube, new int[] { 0, 1, 0 });
        }

        // The first slot is done; the next slot is checked after one clockwise Y=1 turn.
        if (!cube[0, 1, 1].EstBienOrientee(Couleur.Jaune, Axe.Y))
        {
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
            while (!cube[0, 1, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
            {
                Algorithmes.ReorienterCoinY1(cube, new int[] { 0, 1, 0 });
            }

            if (!cube[0, 1, 1].EstBienOrientee(Couleur.Jaune, Axe.Y))
            {
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                while (!cube[0, 1, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                {
                    Algorithmes.ReorienterCoinY1(cube, new int[] { 0, 1, 0 });
                }

                if (!cube[0, 1, 1].EstBienOrientee(Couleur.Jaune, Axe.Y))
                {
                    ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                    while (!cube[0, 1, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                    {
                        Algorithmes.ReorienterCoinY1(cube, new int[] { 0, 1, 0 });
                    }

                    ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                    return;
                }

                ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                return;
            }

            if (!cube[1, 1, 1].EstBienOrientee(Couleur.Jaune, Axe.Y))
            {
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                while (!cube[0, 1, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                {
                    Algorithmes.ReorienterCoinY1(cube, new int[] { 0, 1, 0 });
                }

                ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                return;
            }

            // If no ReorienterCoinY1 ran since the clockwise turn, ExecuterMouvement applies this
            // as an undo of that turn instead of adding a move.
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.AntiHoraire));
            return;
        }

        // Two clockwise turns for the fix and two more afterwards, four in all.
        if (!cube[1, 1, 1].EstBienOrientee(Couleur.Jaune, Axe.Y))
        {
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
            while (!cube[0, 1, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
            {
                Algorithmes.ReorienterCoinY1(cube, new int[] { 0, 1, 0 });
            }

            if (!cube[0, 1, 1].EstBienOrientee(Couleur.Jaune, Axe.Y))
            {
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                while (!cube[0, 1, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                {
                    Algorithmes.ReorienterCoinY1(cube, new int[] { 0, 1, 0 });
                }

                ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
                return;
            }

            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
            return;
        }

        // Last slot alone: one anticlockwise turn for the fix, one clockwise turn back.
        if (!cube[1, 1, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
        {
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.AntiHoraire));
            while (!cube[0, 1, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
            {
                Algorithmes.ReorienterCoinY1(cube, new int[] { 0, 1, 0 });
            }

            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, SensMouvement.Horaire));
        }
    }

    /// <summary>
    /// Repeats the twist sequence until the colour faces along axeCouleur; the only limit on
    /// repeats is the move cap in ExecuterMouvement.
    /// </summary>
    private static void ReorienterCoin(Cube cube, int[] pos, Couleur couleur, Axe axeCouleur)
    {
        while (cube[pos[0], pos[1], pos[2]][(int)couleur].Axe != axeCouleur)
        {
            Algorithmes.ReorienterCoin(cube, pos);
        }
    }

    private static void ExecuterMouvement(Cube cube, Mouvement mouvement)
    {
        Algorithmes.ExecuterMouvement(cube, mouvement);
    }

    /// <summary>
    /// Fixed move sequences; all moves of the solver, including those of the outer class, pass
    /// through ExecuterMouvement here.
    /// </summary>
    private static class Algorithmes
    {
        public static void ReorienterCoin(Cube cube, int[] pos)
        {
            // Side turn, Y=1 anticlockwise, side turn back, Y=1 back, done twice; the side slice
            // and its direction are chosen as in PlacerCoinBlancDepuisY0.
            Axe axeADeplacer = (pos[0] == pos[2]) ? Axe.Z : Axe.X;
            SensMouvement sensMouvement = (SensMouvement)(1 - pos[2]);
            Mouvement mouvement = new Mouvement(axeADeplacer, pos[(int)axeADeplacer], sensMouvement);
            Mouvement mouvementY = new Mouvement(Axe.Y, 1, SensMouvement.AntiHoraire);

            for (int i = 0; i < 2; i++)
            {
                ExecuterMouvement(cube, mouvement);
                ExecuterMouvement(cube, mouvementY);
                ExecuterMouvement(cube, mouvement.Inverse);
                ExecuterMouvement(cube, mouvementY.Inverse);
            }
        }

        /// <summary>
        /// Side turn, Y=1 clockwise, side turn back, then Y=1 clockwise twice more.
        /// </summary>
        public static void ReorienterCoinSpecial(Cube cube, int[] pos)
        {
            Axe axeADeplacer = (pos[0] == pos[2]) ? Axe.Z : Axe.X;
            SensMouvement sensMouvement = (SensMouvement)(1 - pos[2]);
            Mouvement mouvement = new Mouvement(axeADeplacer, pos[(int)axeADeplacer], sensMouvement);
            Mouvement mouvementY1 = new Mouvement(Axe.Y, 1, SensMouvement.Horaire);

            ExecuterMouvement(cube, mouvement);
            ExecuterMouvement(cube, mouvementY1);
            ExecuterMouvement(cube, mouvement.Inverse);
            ExecuterMouvement(cube, mouvementY1);
            ExecuterMouvement(cube, mouvementY1);
        }

        /// <summary>
        /// Turns the Y=1 layer once, or twice when X and Z both differ, to put a top corner over
        /// posFinale's column; Y coordinates are ignored. E.g. pos {1,1,0} to {0,0,0}: the target
        /// has X equal to Z and pos already has the target Z, so the direction value is 1, and only
        /// X differs, so one turn.
        /// </summary>
        public static void PlacerCoinEnY1(Cube cube, int[] pos, int[] posFinale)
        {
            // effectuer une rotation en y à partir d'une position connue
            // vérifier si rotation dans le bon ou mauvais sens

            // vérifier que l'index x ou z de la pos départ est égal à l'index x ou z de la pos
            // finale OU l'index z de la pos finale est égal à l'index z de la pos départ

            // SI le coin est sur une face opposé à la position connue
            // OU le coin est sur les faces d'extrémités

            SensMouvement sensMouvement = (SensMouvement)((posFinale[(int)Axe.X] == posFinale[(int)Axe.Z]
                && pos[(int)Axe.Z] == posFinale[(int)Axe.Z])
                || (posFinale[(int)Axe.X] != posFinale[(int)Axe.Z]
                && pos[(int)Axe.X] == posFinale[(int)Axe.X])
                ? 1
                : 0);
            int nbRotations
                = pos[(int)Axe.X] != posFinale[(int)Axe.X] && pos[(int)Axe.Z] != posFinale[(int)Axe.Z]
                ? 2
                : 1;
            Mouvement mouvementY = new Mouvement(Axe.Y, 1, sensMouvement);

            for (int i = 0; i < nbRotations; i++)
            {
                ExecuterMouvement(cube, mouvementY);
            }
        }

        public static void PermuterTroisCoins(Cube cube, int[] posPieceIntacte)
        {
            // cette méthode s'utilise dans le cas où on veut permuter trois coins en les
            // orientant indifférement.

            // On peut compléter l'algorithme quand on connaît la position d'une pièce intacte.

            int axe = posPieceIntacte[(int)Axe.X] == posPieceIntacte[(int)Axe.Z] ? (int)Axe.X : (int)Axe.Z;

            int zIntacte = posPieceIntacte[(int)Axe.Z];
            int z = zIntacte == 1 ? 0 : 1;
            // E.g. intact corner {0,1,0}: axis X, slice 1 for the first move, slice 0 for the
            // third, direction value 1 since X is 0.
            SensMouvement sens = (SensMouvement)(posPieceIntacte[(int)Axe.X] == 1 ? 0 : 1);

            Mouvement mouvement1 = new Mouvement((Axe)axe, z, sens);
            Mouvement mouvement2 = new Mouvement(Axe.Y, 1, SensMouvement.Horaire);
            Mouvement mouvement3 = new Mouvement((Axe)axe, zIntacte, sens);

            // Eight moves in all: first slice, Y=1, intact-corner slice, Y=1 back, then the two
            // slice turns undone with the same Y=1 turns between them.
            ExecuterMouvement(cube, mouvement1);
            ExecuterMouvement(cube, mouvement2);
            ExecuterMouvement(cube, mouvement3);
            ExecuterMouvement(cube, mouvement2.Inverse);

            ExecuterMouvement(cube, mouvement1.Inverse);
            ExecuterMouvement(cube, mouvement2);
            ExecuterMouvement(cube, mouvement3.Inverse);
            ExecuterMouvement(cube, mouvement2.Inverse);
        }

        /// <summary>
        /// Seven fixed moves on the Y=1, Z=0 and X=0 slices, the same wherever the diagonal pair
        /// lies; the caller makes no alignment turn first.
        /// </summary>
        public static void PermuterDeuxCoinsOpposes(Cube cube)
        {
            Mouvement mouvement1 = new Mouvement(Axe.Y, 1, SensMouvement.Horaire);
            Mouvement mouvement2 = new Mouvement(Axe.Z, 0, SensMouvement.Horaire);
            Mouvement mouvement3 = new Mouvement(Axe.X, 0, SensMouvement.AntiHoraire);

            ExecuterMouvement(cube, mouvement1);
            ExecuterMouvement(cube, mouvement2);

            ExecuterMouvement(cube, mouvement1);
            ExecuterMouvement(cube, mouvement3);

            ExecuterMouvement(cube, mouvement1.Inverse);
            ExecuterMouvement(cube, mouvement3.Inverse);

            ExecuterMouvement(cube, mouvement2.Inverse);
        }

        /// <summary>
        /// Turns only the X=0 slice and the Y=0 layer: the four-move pair and its inverses, done
        /// twice.
        /// </summary>
        public static void ReorienterCoinY1(Cube cube, int[] pos)
        {
            Mouvement mouvement = new Mouvement(Axe.X, 0, SensMouvement.Horaire);
            Mouvement mouvementY = new Mouvement(Axe.Y, 0, SensMouvement.Horaire);

            for (int i = 0; i < 2; i++)
            {
                ExecuterMouvement(cube, mouvement);
                ExecuterMouvement(cube, mouvementY);
                ExecuterMouvement(cube, mouvement.Inverse);
                ExecuterMouvement(cube, mouvementY.Inverse);
            }
        }

        /// <summary>
        /// A move equal to the inverse of the last recorded one is applied as
        /// DefaireDernierMouvement, shortening the history, but only after this solve's first move.
        /// Then the net count since Resoudre began is checked; e.g. with 20 moves before solving,
        /// the move that brings the history to 521 throws, since 501 exceeds 500.
        /// </summary>
        public static void ExecuterMouvement(Cube cube, Mouvement mouvement)
        {
            if (cube.NbMouvementsExecutes != 0 && mouvement.EstEgalA(cube[cube.NbMouvementsExecutes - 1].Inverse)
                && PremierMouvementFait) cube.DefaireDernierMouvement();
            else cube.ExecuterMouvement(mouvement, true);

            PremierMouvementFait = true;
            if (cube.NbMouvementsExecutes - NbMouvementsFaitsAvantResoudre > nbMouvementsMaxPourResolution)
            {
                throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);
            }
        }
    }
}
