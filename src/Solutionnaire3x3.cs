using System;
using System.Collections.Generic;

/// <summary>
/// Classe contenant des algorithmes permettant de résoudre certaines configurations spécifiques aux cubes 3x3x3
/// </summary>
public static class Solutionnaire3x3
{
    #region Variables

    // Message d'exceptions
    private const string messageImpossibleAResoudre = "Le cube est impossible à résoudre.";

    // Cache permettant de connaitre le nb max de mouvements permits en résolution
    private const int nbMouvementsMaxPourResolution = 500;

    // Propriétés utilisées pour connaitre le nombre de mouvements exécutées au début de la résolution, et si le premier mouvement à déja été effectué
    private static bool PremierMouvementFait { get; set; }
    /// <summary>
    /// This holds the value of cube.NbMouvementsExecutes when Resoudre starts, and the move limit
    /// is measured from it.
    /// </summary>
    private static int NbMouvementsFaitsAvantResoudre { get; set; }

    #endregion

    #region Constructeur statique

    /// <summary>
    /// Both properties are static and shared by every call, so solving two cubes at once on
    /// different threads would mix up the cancel flag and the move count.
    /// </summary>
    static Solutionnaire3x3()
    {
        PremierMouvementFait = false;
    }

    #endregion

    #region Méthodes Publics 

    /// <summary>
    /// Résout le cube spécifié
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    /// <param name="verifierSiResolu">Le cube doit-il être vérifié a chaque tour pour voir s'il est déja résolu</param>
    /// <exception cref="CubeImpossibleAResoudreException">Indique que le cube en paramètre est impossible a résoudre avec les algorithmes</exception>
    public static void Resoudre(Cube cube, bool verifierSiResolu)
    {
        // This records the moves already on the cube, so the 500 limit applies only to the moves
        // added by this solve.
        NbMouvementsFaitsAvantResoudre = cube.NbMouvementsExecutes;

        // Si le cube est bien de taille 3x3x3
        if (cube.Taille(Axe.X) == 3 &&
            cube.Taille(Axe.Y) == 3 &&
            cube.Taille(Axe.Z) == 3)
        {
            // With the check on, an already solved cube is returned untouched and no moves are
            // added. Without it, the three steps run anyway, and each one skips pieces that are
            // already in place.
            if (verifierSiResolu)
            {
                // Faire la face blanche seulement si le cube n'est pas déja résolu
                if (!cube.EstResolu)
                {
                    // This is reset before each solve so the cancelling in ExecuterMouvement does
                    // not undo a move made before this call.
                    PremierMouvementFait = false;
                    FaireFaceBlanche(cube);

                    // Faire la deuxième couronne seulement si le cube n'est pas déja résolu
                    Faire2eCouronne(cube);

                    // Faire la dernière face seulement si le cube n'est pas déja résolu
                    FaireFaceJaune(cube);

                    // Si le cube n'est toujours pas résolu, l'exception suivante est lancée
                    if (!cube.EstResolu)
                        throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);
                }
            }
            else
            {
                // This is reset the same way as in the other branch, for the same reason.
                PremierMouvementFait = false;
                FaireFaceBlanche(cube);
                Faire2eCouronne(cube);
                FaireFaceJaune(cube);

                // Si le cube n'est toujours pas résolu, l'exception suivante est lancée
                if (!cube.EstResolu)
                    throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);
            }         
        }
        // Sinon avec appelle l'exception suivante
        else
            throw new CubeInvalidePourResolutionException("Le cube n'est pas valide pour la résolution avec algorithmes.");
    }

    #endregion

    #region Méthodes privées

    /// <summary>
    /// Fabrique la face blanche du cube.
    /// N.B : Cette méthode utilise les coordonnées de la classe cube pour sa logique. Avant le début de la résolution, il faut que la couleur blanche soit en Y == 2
    /// </summary>
    /// <param name="cube">Cube a résoudre sur sa face blanche</param>
    private static void FaireFaceBlanche(Cube cube)
    {
        // 1. Placer le centre de couleur blanche
        PlacerCentreBlanc(cube);

        // 2. Parmis les 4 arêtes blanches, on place la première, la quatrième dans l'ordre horaire
        PlacerAretesBlanches(cube);

        // 3. Parmis les 4 coins blancs, on place le premier, le deuxième, le dernière
        PlacerCoinsBlancs(cube);
    }

    /// <summary>
    /// Roule le cube en X de façon a ce que le centre blanc soit dans la position [1, 2, 1]
    /// </summary>
    /// <param name="cube">Cube a roulé</param>
    private static void PlacerCentreBlanc(Cube cube)
    {
        // Obtenir la position du centre blanc
        int[] positionPiece = cube.TrouverPiece(new Centre(Couleur.Blanc));

        // Si le centre est en Y=2
        if (positionPiece[1] == 2)
        {
            // Faire deux tours horaires, en X=1 du cube
            for (int i = 0; i < 2; ++i)
                ExecuterMouvement(cube, new Mouvement(Axe.X, 1, SensMouvement.Horaire));
        }
            
        // Si la couleur est en Y=1
        else if (positionPiece[1] == 1)
        {
            // Loguer une variable indiquant dans quel sens la pièce doit etre emmené
            SensMouvement sens = (SensMouvement)((positionPiece[0] + positionPiece[2]) / 2);

            // Loguer une variable indiquant sur quel axe la pièce doit être emmené
            Axe axe = positionPiece[0] == 1 ? Axe.X : Axe.Z;

            // Faire le mouvement une fois avec le sens
            ExecuterMouvement(cube, new Mouvement(axe, 1, sens));
        }
    }

    /// <summary>
    /// Place les arêtes blanches dans leur position finale. La position de départ doit être celle où la face de la couleur est sur le dessus
    /// </summary>
    /// <param name="cube">Cube a roulé</param>
    private static void PlacerAretesBlanches(Cube cube)
    {
        // Place l'arête bleue
        PlacerAreteBlanche(cube, new Arete(Couleur.Blanc, Couleur.Bleu), Axe.Z, 0);

        // Place l'arête orange
        PlacerAreteBlanche(cube, new Arete(Couleur.Blanc, Couleur.Orange), Axe.X, 2);

        // Place l'arête verte
        PlacerAreteBlanche(cube, new Arete(Couleur.Blanc, Couleur.Vert), Axe.Z, 2);

        // Place l'arête blanche restante
        PlacerAreteBlanche(cube, new Arete(Couleur.Blanc, Couleur.Rouge), Axe.X, 0);
    }

    /// <summary>
    /// Place une arête blanche à sa position finale. Cette méthode est spécifiquement conçue pour la méthode "PlacerAretesBlanches"
    /// </summary>
    /// <param name="cube">Cube a roulé</param>
    /// <param name="piece">Arête a placer</param>
    /// <param name="axe">Recherchant un axe x ou z, selon l'axe présenté en trois dimensions. Case avec du rouge, axe X. Case avec du vert, axe Z</param>
    /// <param name="valAxe">Valeur de l'axe choisi</param>
    private static void PlacerAreteBlanche(Cube cube, Piece piece, Axe axe, int valAxe)
    {
        // Tester si l'arête est déja placé
        if (!piece.EstBienPlacee(cube, true))
        {
            // Acquérir la position de l'arête
            int[] pos = cube.TrouverPiece(piece);

            // Tester à quel axe Y se trouve la pièce
            switch (pos[1])
            {
                // Piece en Y == 0
                case 0:
                    // pos is changed by the called methods as they work, so each case gets its own
                    // copy from TrouverPiece.
                    PlacerAreteBlancheDepuisY0(cube, pos, axe, valAxe);
                    break;
                // Piece en Y == 1
                case 1:
                    PlacerAreteBlancheDepuisY1(cube, pos, axe, valAxe);
                    break;
                // Piece en Y == 2
                case 2:
                    PlacerAreteBlancheDepuisY2(cube, pos, axe, valAxe);
                    break;
                // An edge is always at Y 0, 1 or 2 on a 3x3x3 cube, so this case is never reached.
                default:
                    break;
            }
        } // if (!EstBienPlacee(cube, true))
    }

    /// <summary>
    /// Place une arête blanche a sa position finale si elle est en Y == 0
    /// </summary>
    /// <param name="cube">Cube a roulé</param>
    /// <param name="pos">Position de l'arête à la sortie de l'appel a la méthode</param>
    /// <param name="axe">Recherchant un axe x ou z, selon l'axe présenté en trois dimensions. Case avec du rouge, axe X. Case avec du vert, axe Z</param>
    /// <param name="valAxe">Valeur de l'axe choisi</param>
    private static void PlacerAreteBlancheDepuisY0(Cube cube, int[] pos, Axe axe, int valAxe)
    {
        // Stocker l'axe qui n'est pas celui spécifié (rouge/vert), axeAutre
        Axe axeAutre = axe == Axe.X ? Axe.Z : Axe.X;

        // Si la pièce est a la position finale
        if (pos[(int)axe] == valAxe)
        {
            // The edge is already in its final slot, so only its white sticker may still need to
            // face Y.
            VerifierOrientationArete(cube, axe, valAxe, Couleur.Blanc, Axe.Y);
            return;
        }

        // Cas spécial, le blanc est en Z==0 et le bleu est en Z==0
        else if (axe == Axe.Z && valAxe == 0 && cube[pos[0], pos[1], pos[2]][(int)Couleur.Blanc].Axe == Axe.Y)
        {
            // Faire un tour spécial dans Y
            SensMouvement sens = (SensMouvement)(pos[0] / 2);
            // This Y0 turn carries the blue edge to Z 0 by itself. Turning pos[2] times gives zero
            // turns at Z 0 and two turns at Z 2, and pos[0] / 2 picks the direction.
            Mouvement tourY = new Mouvement(Axe.Y, 0, sens);

            // Exécuter le tour (posZ) nombreux de fois
            for (int i = 0; i < pos[2]; ++i)
                ExecuterMouvement(cube, tourY);
            return;
        }

        // Si la pièce est sur l'axe de l'axe Roulant
        else if (pos[(int)axeAutre] == 1)
        {
            // The edge is moved out of Y0 into the middle layer, to X or Z 2, and then handled by
            // the Y1 case.
            ExecuterMouvement(cube, new Mouvement(axe, 2 - valAxe, SensMouvement.Horaire));

            // Update position arete
            pos[(int)axeAutre] = 2;
            // The position is changed by hand here because the Y1 code reads pos and does not look
            // for the piece again.
            pos[1] = 1;
        }
            
        else
        {
            // Faire tourner axeAutre spécifiquement pour amener l'arete sur l'axe axeroulant
            ExecuterMouvement(cube, new Mouvement(axeAutre, pos[(int)axeAutre], (SensMouvement)((2 - valAxe) / 2)));

            // Update position arete
            pos[(int)axe] = valAxe;
            // This is the same as the branch above, for an edge that was sitting on the axe side.
            pos[1] = 1;
        }

        // Refaire un mouvement depuis Y1
        PlacerAreteBlancheDepuisY1(cube, pos, axe, valAxe);
    }

    /// <summary>
    /// Place une arête blanche a sa position finale si elle est en Y == 1
    /// </summary>
    /// <param name="cube">Cube a roulé</param>
    /// <param name="pos">Position de l'arête à la sortie de l'appel a la méthode</param>
    /// <param name="axe">Recherchant un axe x ou z, selon l'axe présenté en trois dimensions. Case avec du rouge, axe X. Case avec du vert, axe Z</param>
    /// <param name="valAxe">Valeur de l'axe choisi</param>
    private static void PlacerAreteBlancheDepuisY1(Cube cube, int[] pos, Axe axe, int valAxe)
    {
        // Stocker l'axe qui n'est pas celui spécifié (rouge/vert), axeAutre
        Axe axeAutre = (axe == Axe.Z ? Axe.X : Axe.Z);

        // SensMouvement se fait sur la position de la couleur, $var == 2 ? Horaire : Antihoraire
        SensMouvement sens = (SensMouvement)(pos[(int)axeAutre] / 2);

        // Stocker le sens initial
        SensMouvement sensInitial = sens;

        // Sensmouvement se fait sur l'inverse si l'axe a premièrement tourné
        sens = ((int)axe != valAxe) ? sens : (SensMouvement)((2 - pos[(int)axeAutre]) / 2);

        // Verifier si la pièce est à n'importe quel coins
        if (pos[(int)axe] != valAxe)
        {
            // Tourner une fois en Y
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 1, sens));
        }

        // Sinon, juste exécuter un tour pour la remonter
        ExecuterMouvement(cube, new Mouvement(axe, valAxe, sensInitial));

        // After it is raised, the edge can have white facing sideways, so its orientation is
        // checked again.
        VerifierOrientationArete(cube, axe, valAxe, Couleur.Blanc, Axe.Y);
    }

    /// <summary>
    /// Place une arête blanche a sa position finale si elle est en Y == 2
    /// </summary>
    /// <param name="cube">Cube a roulé</param>
    /// <param name="pos">Position de l'arête à la sortie de l'appel a la méthode</param>
    /// <param name="axe">Recherchant un axe x ou z, selon l'axe présenté en trois dimensions. Case avec du rouge, axe X. Case avec du vert, axe Z</param>
    /// <param name="valAxe">Valeur de l'axe choisi</param>
    private static void PlacerAreteBlancheDepuisY2(Cube cube, int[] pos, Axe axe, int valAxe)
    {
        // Placer l'arête sous sa position, soit rejoindre l'axe valAxe sur axe
        Algorithmes.PlacerAreteSousPosition(cube, pos, axe, valAxe);

        // Faire deux rotations horaires, en axe==valAxe
        for (int i = 0; i < 2; ++i)
            ExecuterMouvement(cube, new Mouvement(axe, valAxe, SensMouvement.Horaire));

        // Two half turns put the edge in Y0 under its slot, but white can still be facing the
        // wrong way.
        VerifierOrientationArete(cube, axe, valAxe, Couleur.Blanc, Axe.Y);
    }

    /// <summary>
    /// Place tous les coins blancs a leur position finale. N.B : Cette méthode utilise les coordonnées de la classe cube pour sa logique. Avant le début de la résolution, il faut que la couleur blanche soit en Y == 2
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    private static void PlacerCoinsBlancs(Cube cube)
    {
        // This order keeps the corners placed earlier in Y0 from being moved by the sequences used
        // for the later ones.
        PlacerCoinBlanc(cube, new Coin(Couleur.Blanc, Couleur.Rouge, Couleur.Bleu), new int[] { 0, 0, 0 });
        PlacerCoinBlanc(cube, new Coin(Couleur.Blanc, Couleur.Orange, Couleur.Bleu), new int[] { 2, 0, 0 });
        PlacerCoinBlanc(cube, new Coin(Couleur.Blanc, Couleur.Orange, Couleur.Vert), new int[] { 2, 0, 2 });
        PlacerCoinBlanc(cube, new Coin(Couleur.Blanc, Couleur.Rouge, Couleur.Vert), new int[] { 0, 0, 2 });
    }

    /// <summary>
    /// Place les coins blancs à leur position finale. Cette méthode est conçue pour être appelée par la méthode "PlacerCoinsBlancs" uniquement.
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    /// <param name="piece">Coin blanc à permuter</param>
    /// <param name="posFinale">Position finale du coin blanc</param>
    private static void PlacerCoinBlanc(Cube cube, Piece piece, int[] posFinale)
    {
        // Tester si le coin n'est pas déja placé
        if (!piece.EstBienPlacee(cube, true))
        {
            // Acquérir la position du coin blanc
            int[] pos = cube.TrouverPiece(piece);

            // Corners are never at Y 1, so that case is skipped by default.
            switch (pos[1])
            {
                case 0:
                    PlacerCoinBlancDepuisY0(cube, pos, posFinale);
                    break;
                case 2:
                    PlacerCoinBlancDepuisY2(cube, pos, posFinale);
                    break;
                default:
                    break;
            }
        } 
    }

    /// <summary>
    /// Permute un coin blanc a sa position finale a partie de la position Y == 0
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    /// <param name="pos">Position du coin à permuter</param>
    /// <param name="posFinale">Position finale du coin a permuter</param>
    private static void PlacerCoinBlancDepuisY0(Cube cube, int[] pos, int[] posFinale)
    {
        // Tester si la pièce est déja à sa position finale
        bool memePos = true;
        // The loop stops at the first coordinate that is different.
        for (int i = 0; i < pos.Length && memePos; ++i)
            memePos = pos[i] == posFinale[i];

        // Si la pièce est déja à sa position finale, il ne reste qu'a tester son orientation
        if (memePos)
            ReorienterCoin(cube, pos, Couleur.Blanc, Axe.Y);

        // Sinon il reste a permuter le coin avec le bon coordonnée
        else
        {
            // Analyser l'axe à permuter
            Axe axe = (pos[0] == pos[2]) ? Axe.Z : Axe.X;

            // Analyser le sens du mouvement
            SensMouvement sens = (SensMouvement)((2 - pos[2]) / 2);

            // Variable servant au mouvement que l'on veut faire
            Mouvement mouvement = new Mouvement(axe, pos[(int)axe], sens);

            // The move takes the corner up to Y2 and the inverse puts back the Y0 layer, so only
            // the corner changes layer. The Y2 turn between them keeps the Y0 pieces from being
            // disturbed.
            ExecuterMouvement(cube, mouvement);
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
            ExecuterMouvement(cube, mouvement.Inverse);

            // update pos
            pos[1] = 2;

            // pos[1] was set to 2 by hand because PlacerCoinBlancDepuisY2 reads pos and does not
            // look for the corner again.
            PlacerCoinBlancDepuisY2(cube, pos, posFinale);
        }
    }

    /// <summary>
    /// Permute un coin blanc a sa position finale depuis Y == 2
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    /// <param name="pos">Position du coin à permuter</param>
    /// <param name="posFinale">Position finale du coin a permuter</param>
    private static void PlacerCoinBlancDepuisY2(Cube cube, int[] pos, int[] posFinale)
    {
        // Si le coin est en Y==0 || Y==2, on exécuter cet algo
        // En Y==0 on l'amène en Y==2
        // Mais en Y==2 on le remet à sa position en X || Z
        if (pos[0] != posFinale[0] || pos[2] != posFinale[2])
        {
            // This turns only the Y2 layer to bring the corner above its slot. pos is then set to
            // match without looking for the corner again.
            Algorithmes.PlacerCoinEnY2(cube, pos, posFinale);

            pos[0] = posFinale[0];
            pos[2] = posFinale[2];
        }

        // Tester si la pièce est correctement orientée, si oui, passer a la suite
        Axe axeOppose = cube[pos[0], pos[1], pos[2]][(int)Couleur.Blanc].Axe;

        // With white facing Y at the top, no single three-move insert works, so the corner is
        // first turned so that white faces sideways.
        if (axeOppose == Axe.Y)
        {
            Algorithmes.ReorienterCoinSpecial(cube, pos);
            axeOppose = cube[pos[0], pos[1], pos[2]][(int)Couleur.Blanc].Axe;
        }

        // Loguer les sens de mouvement nécessaires
        int sensMoins = Math.Abs(((int)axeOppose - pos[0] / 2) / 2);
        // sensMoins and sensPlus are 0 or 1 and are cast to SensMouvement. For example, with
        // pos[0] 2 and axeOppose Z (2), sensPlus is (3-1-1)/2 = 0.
        int sensPlus = (3 - pos[0] / 2 - (int)axeOppose / 2) / 2;

        SensMouvement sensPourPermuter = pos[2] == 2 ? (SensMouvement)sensMoins : (SensMouvement)sensPlus;

        // Loguer le sens de mouvement du tour en Y
        SensMouvement sensEnY = (pos[0] == pos[2]) ? (SensMouvement)((int)axeOppose / 2) : (SensMouvement)((2 - (int)axeOppose) / 2);

        // Variable servant a quel mouvement faire
        Mouvement tourAxe = new Mouvement(axeOppose, pos[(int)axeOppose], sensPourPermuter);

        // Faire le mouvement
        ExecuterMouvement(cube, tourAxe);
        // The Y2 turn between the move and its inverse drops the corner into Y0 and keeps the Y0
        // layer the same.
        ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, sensEnY));
        ExecuterMouvement(cube, tourAxe.Inverse);
    }

    /// <summary>
    /// Résout tous les arêtes de la deuxième couronne
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    private static void Faire2eCouronne(Cube cube)
    {
        // 1. Placer la couleur bleue
        PlacerCentreBleu(cube);
        // After blue is placed, the other centres must already be in their slots. If they are not,
        // the cube cannot be solved and an exception is thrown.
        VerifierPositionCentres(cube);

        // 2. Placer les 4 arêtes dans la 2e couronne
        PlacerAretesCouronne(cube);

    }

    /// <summary>
    /// Place le centre bleu en Y==1, Z==2
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    private static void PlacerCentreBleu(Cube cube)
    {
        // This turns the middle layer Y1 pos[2] times, which means zero, one or two turns, and the
        // direction is set by pos[0].
        Piece id = new Centre(Couleur.Bleu);
        // Si la couleur est pas a la bonne position
        if (!id.EstBienPlacee(cube, false))
        {
            // Acquérir la position du centre "Bleu"
            int[] pos = cube.TrouverPiece(id);

            // Loguer le sens du mouvement que l'on veut faire
            SensMouvement sens = (SensMouvement)((pos[0]) / 2);

            Mouvement mouvement = new Mouvement(Axe.Y, 1, sens);

            // Loguer le nombre de fois avec lequel on va exécuter le mouvement
            for (int i = 0; i < pos[2]; ++i)
                ExecuterMouvement(cube, mouvement);
        }
    }

    /// <summary>
    /// Place les quatres arêtes de la deuxième couronne
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    private static void PlacerAretesCouronne(Cube cube)
    {
        // The loop stops only when all four edges report that they are placed. If one can never be
        // placed, the 500 move limit ends the loop with an exception.
        bool sortie = false;

        // On the first pass only edges in Y2 are moved. Edges stuck in the wrong Y1 slot are
        // pulled out from the second pass on.
        bool premierTour2eCouronne = true;
        
        // Tant que toutes les arêtes de la 2e couronne ne sont pas placées, l'algorithme continue
        while (!sortie)
        {
            // The four edges are tried on every pass, so an edge pushed up into Y2 while placing
            // another one is caught on the next pass.
            bool areteRBPlacee = PlacerAreteCouronne(cube, new Arete(Couleur.Bleu, Couleur.Rouge), !premierTour2eCouronne);
            bool areteBOPlacee = PlacerAreteCouronne(cube, new Arete(Couleur.Bleu, Couleur.Orange), !premierTour2eCouronne);
            bool areteVOPlacee = PlacerAreteCouronne(cube, new Arete(Couleur.Vert, Couleur.Orange), !premierTour2eCouronne);
            bool areteVRPlacee = PlacerAreteCouronne(cube, new Arete(Couleur.Vert, Couleur.Rouge), !premierTour2eCouronne);

            sortie = areteRBPlacee && areteBOPlacee && areteVOPlacee && areteVRPlacee;

            // From here on, edges in the wrong Y1 slot are handled too.
            premierTour2eCouronne = false;
        }
    }

    /// <summary>
    /// Place l'arête de la deuxième couronne si celui-ci est dans cette situation.
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    /// <param name="piece">Arête de la deuxième couronne à placer</param>
    private static bool PlacerAreteCouronne(Cube cube, Piece piece, bool verifierY1)
    {
        // This only checks the position. An edge that is in place but flipped is handled in the
        // else branch below.
        bool posPlacement = piece.EstBienPlacee(cube, false);

        int[] pos = cube.TrouverPiece(piece);

        // When verifierY1 is false and the edge sits in a wrong Y1 slot, false is returned so the
        // caller tries again.
        if (!posPlacement)
        {
            // Cas ou l'arête est en Y == 2
            if (pos[1] == 2)
            {
                PlacerAreteCouronneDepuisY2(cube, pos);
                posPlacement = true;
            }
                
            // Cas ou l'arête est en Y == 1
            else if (verifierY1)
            {
                PlacerAreteCouronneDepuisY1(cube, piece, pos);
                posPlacement = true;
            }
        }
        else if (!cube[pos[0], pos[1], pos[2]].EstBienOrientee(piece))
        {
            // A flipped edge in its own slot is taken out and put back in. It still counts as not
            // placed, so one more pass is made.
            PlacerAreteCouronneDepuisY1(cube, piece, pos);
        }

        // This returns true once the edge was placed on this call or was already correct.
        return posPlacement;
    }

    /// <summary>
    /// Place l'arête de la deuxième couronne en Y == 1 a sa position finale.
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    /// <param name="piece">Arête de la deuxième couronne à placer en en Y == 1</param>
    /// <param name="pos">Position de l'arête</param>
    private static void PlacerAreteCouronneDepuisY1(Cube cube, Piece piece, int[] pos)
    {
        // Analyser s'il est en Z
        int sens = pos[0] != pos[2] ? 0 : 1;

        // Execute le mouvement en Y ainsi que le mouvement final
        Algorithmes.MonterArete2eCouronne(cube, Axe.X, pos[0], sens);

        // Refaire l'algorithme
        PlacerAreteCouronneDepuisY2(cube, cube.TrouverPiece(piece));
    }

    /// <summary>
    /// Place l'arête de la deuxième couronne située en Y == 2 a sa position finale.
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    /// <param name="pos">Position de l'arête</param>
    private static void PlacerAreteCouronneDepuisY2(Cube cube, int[] pos)
    {
        // Trouver la couleur non-jaune
        Couleur autreCouleur = Couleur.Rien;
        // Facettes are indexed by colour from 0 to 5. The one side not facing Y gives the edge's
        // middle colour.
        for (int i = 0; i < Piece.NbFaces; ++i)
        {
            Facette f = cube[pos[0], pos[1], pos[2]][i];

            if (f.Couleur != Couleur.Rien && f.Axe != Axe.Y)
                autreCouleur = f.Couleur;
        }

        // Algo pour placer la couleur sous le coin voulu
        Axe axe = (autreCouleur == Couleur.Orange || autreCouleur == Couleur.Rouge) ? Axe.X : Axe.Z;
        // Blue and red are at 0, orange and green at 2. Red and orange are on X, and blue and
        // green on Z.
        int valAxe = (autreCouleur == Couleur.Bleu || autreCouleur == Couleur.Rouge) ? 0 : 2;

        // The edge is now right above the centre of its colour.
        pos = Algorithmes.PlacerAreteSousPosition(cube, pos, axe, valAxe);

        // Analyser quelle piece est en Y == 2
        Couleur pieceEnY2 = Couleur.Rien;
        // The loop stops at the first side facing Y, which is the colour on top.
        for (int i = 0; i < Piece.NbFaces && pieceEnY2 == Couleur.Rien; ++i)
        {
            Facette f = cube[pos[0], pos[1], pos[2]][i];

            if (f.Couleur != Couleur.Rien && f.Axe == Axe.Y)
                pieceEnY2 = f.Couleur;
        }

        int c = (int)pieceEnY2;

        // The parity of the top colour picks the direction of insertion. When (int)axe equals
        // valAxe the parity is flipped. For example, when c is 3 and the axe is not valAxe, the
        // sens is 1.
        int sens = ((int)axe != valAxe) ? (c % 2) : ((c + 1) % 2);

        Algorithmes.MonterArete2eCouronne(cube, axe, valAxe, sens);
    }

    /// <summary>
    /// Fabrique la face jaune en entier
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    private static void FaireFaceJaune(Cube cube)
    {
        // The order matters. Corners are placed, then turned, then the edges are placed, then the
        // edges are turned. Each step keeps the ones before it.
        PlacerCoinsJaunes(cube);
        OrienterCoinsJaunes(cube);
        PlacerAretesJaunes(cube);
        OrienterAretesJaunes(cube);
    }

    /// <summary>
    /// Permute et positione les coins jaunes a leurs positions finales puis les orientes
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    private static void PlacerCoinsJaunes(Cube cube)
    {
        // Créer les Id, les positions, la file contenant les id's à repositionner
        Coin a = new Coin(Couleur.Jaune, Couleur.Bleu, Couleur.Rouge);
        // a is placed first, at [0,2,0], and b, c and d are placed around it.
        Coin b = new Coin(Couleur.Jaune, Couleur.Bleu, Couleur.Orange);
        Coin c = new Coin(Couleur.Jaune, Couleur.Vert, Couleur.Orange);
        Coin d = new Coin(Couleur.Jaune, Couleur.Vert, Couleur.Rouge);
        // This is the target of a and the corner that PermuterTroisCoins keeps still.
        int[] posA = new int[] { 0, 2, 0 };

        // Si la pièce "a" n'est pas déja placée, la placer avec l'algo
        if (!a.EstBienPlacee(cube, false))
            Algorithmes.PlacerCoinEnY2(cube, cube.TrouverPiece(a), posA);

        // Analyser s'il y a d'autres coins jaunes à repositionner
        List<int[]> fileAPermuter = new List<int[]>();
        // A list is used so that the positions of the corners left to place can be compared.
        if (!b.EstBienPlacee(cube, false))
            fileAPermuter.Add(cube.TrouverPiece(b));
        if (!c.EstBienPlacee(cube, false))
            fileAPermuter.Add(cube.TrouverPiece(c));
        if (!d.EstBienPlacee(cube, false))
            fileAPermuter.Add(cube.TrouverPiece(d));

        // Si les 3 coins plaçés sont permutés deux a deux, placer la pièce piece restante
        if(fileAPermuter.Count == 3)
        {
            // Each run cycles the other three corners around a. At most two runs are needed, and
            // after that none should be left.
            while (fileAPermuter.Count != 0)
            {
                Algorithmes.PermuterTroisCoins(cube, posA);

                // Recalculer les positions des coins a replacer
                fileAPermuter.Clear();
                if (!b.EstBienPlacee(cube, false))
                    fileAPermuter.Add(cube.TrouverPiece(b));
                if (!c.EstBienPlacee(cube, false))
                    fileAPermuter.Add(cube.TrouverPiece(c));
                if (!d.EstBienPlacee(cube, false))
                    fileAPermuter.Add(cube.TrouverPiece(d));
            }
        }
        // Si les deux pièces (b,c,d) qui sont pas placées sont opposées
        else if (fileAPermuter.Count == 2)
        {
            // Corners with a different X and a different Z sit across from each other on the
            // diagonal. Corners that share one coordinate are next to each other.
            if (fileAPermuter[0][0] != fileAPermuter[1][0] && fileAPermuter[0][2] != fileAPermuter[1][2])
                Algorithmes.PermuterDeuxCoinsOpposes(cube);

            // Les deux pièces sont adjacentes, tourner y une fois antihoraire et exécuter l'algo pour permuter 3 pièces
            else
            {
                // The Y2 turn moves the two corners so that a three-corner cycle can swap them.
                // The kept corner is chosen from the axis they share.
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.AntiHoraire));

                // Loguer l'axe avec lequel on doit faire le mouvement
                Axe axe = fileAPermuter[0][0] == fileAPermuter[1][0] ? Axe.X : Axe.Z;

                // Loguer les positions nécessaires aux deux mouvements
                int posAxeMouvement = fileAPermuter[0][(int)axe];
                // For example, if the axis is X and posAxeMouvement is 0, the corner kept still is
                // {0, 2, 2}.
                int[] posPieceIntacte = { posAxeMouvement, 2, (int)axe == posAxeMouvement ? 2 : 0 };

                // This three-corner cycle is built on the position just computed, not on posA.
                Algorithmes.PermuterTroisCoins(cube, posPieceIntacte);
            }
        }
        // S'il ne reste qu'une pièce le cube ne peut pas être résolut correctement
        else if (fileAPermuter.Count == 1)
            throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);
    }

    /// <summary>
    /// Oriente tous les coins jaunes a leur orientation finale sans se soucier de leur position en Y == 2
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    private static void OrienterCoinsJaunes(Cube cube)
    {
        // Crééer les Id des coins a vérifier
        Coin a = new Coin(Couleur.Jaune, Couleur.Bleu, Couleur.Rouge);
        // These ids are unused. The corner checks below use fixed positions.
        Coin b = new Coin(Couleur.Jaune, Couleur.Bleu, Couleur.Orange);
        Coin c = new Coin(Couleur.Jaune, Couleur.Vert, Couleur.Orange);
        Coin d = new Coin(Couleur.Jaune, Couleur.Vert, Couleur.Rouge);

        // Si la pièce "a" n'est pas déja placée, la placer jusqu'à se qu'elle le soit
        while (!cube[0, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
            Algorithmes.ReorienterCoinY2(cube, new int[] { 0, 2, 0 });

        // Si la pièce "b" n'est pas déja placée, même chose
        if (!cube[0, 2, 2].EstBienOrientee(Couleur.Jaune, Axe.Y))
        {
            // Tourner le cube en -Y
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
            // Same orientation loop, now for the corner that was at [0,2,2].
            while (!cube[0, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                Algorithmes.ReorienterCoinY2(cube, new int[] { 0, 2, 0 });

            // Si la pièce "c" n'est pas déja placée, même chose
            if (!cube[0, 2, 2].EstBienOrientee(Couleur.Jaune, Axe.Y))
            {
                // Tourner le cube en -Y (INCHANGE)
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
                // The same step again, for the next corner.
                while (!cube[0, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                    Algorithmes.ReorienterCoinY2(cube, new int[] { 0, 2, 0 });

                // Si la pièce "d" n'est pas déja placée on retourne a la position de "a," sinon on n'y touche pas
                if (!cube[0, 2, 2].EstBienOrientee(Couleur.Jaune, Axe.Y))
                {
                    // The Y2 turns here add up to four quarter turns, so the top layer ends where
                    // it started.
                    ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
                    while (!cube[0, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                        Algorithmes.ReorienterCoinY2(cube, new int[] { 0, 2, 0 });

                    // This quarter turn finishes the full turn of Y2.
                    ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
                }
                else
                {
                    // Together with the two turns before, these add up to four turns, so the top
                    // layer is back.
                    ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
                    ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
                }   
            }
            // Si la pièce est pas bonne, on retourne a la position de b par "-Y"
            else if (!cube[2, 2, 2].EstBienOrientee(Couleur.Jaune, Axe.Y))
            {
                // This is the second and third quarter turn, which brings [2,2,2] to [0,2,0].
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));

                while (!cube[0, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                    Algorithmes.ReorienterCoinY2(cube, new int[] { 0, 2, 0 });

                // This fourth turn brings the layer back to where it started.
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
            }
            // Sinon la pièce est bonne et un retour en +Y est nécessaire
            else
            {
                // One turn was made in this branch, so one turn the other way undoes it.
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.AntiHoraire));
            }
                    
        }
        else if (!cube[2, 2, 2].EstBienOrientee(Couleur.Jaune, Axe.Y))
        {
            // Tourner le cube en +Y, soit a la position du coin "c"
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
            // Two quarter turns bring the corner at [2,2,2] to [0,2,0].
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));

            // Tant que le coin n'est pas bon, l'orienter (spécifiquement mais algo complet)
            while (!cube[0, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                Algorithmes.ReorienterCoinY2(cube, new int[] { 0, 2, 0 });

            // S'il faut vérifier le coin en position [0,2,2], la pièce est dans le bon sens
            if (!cube[0, 2, 2].EstBienOrientee(Couleur.Jaune, Axe.Y))
            {
                // Tourner le cube en -Y, soit a la position du coin "b"
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));

                // Tant que le coin n'est pas bon, l'orienter (spécifiquement mais algo complet)
                while (!cube[0, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                    Algorithmes.ReorienterCoinY2(cube, new int[] { 0, 2, 0 });

                // Tourner le cube en -Y
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
            }
            else
            {
                // Tourner le cube en -Y
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
                // These close the turns of Y2 so the top layer returns to where it started.
                ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
            }

        }
        // Si le coin est en Y==2 et à sa position finale, avec une orientation erronée, appliquer l'algorithme spécial
        else if (!cube[2, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
        {
            // Tourner le cube en +Y, soit a la position du coin "d"
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.AntiHoraire));

            // Tant que le coin n'est pas bon, l'orienter (spécifiquement mais algo complet)
            while (!cube[0, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y))
                Algorithmes.ReorienterCoinY2(cube, new int[] { 0, 2, 0 });

            // Tourner le cube en -Y, soit a la position relative des autres coins
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, SensMouvement.Horaire));
        }
    }

    /// <summary>
    /// Permute et positione les arêtes jaunes a leurs positions finales
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    private static void PlacerAretesJaunes(Cube cube)
    {
        // The order matches the rows of InitialiserDonneesAretesJaunes. Red and blue are at axe 0
        // and 2, then orange and green are at val 2.
        Arete[] aretesJaune = new Arete[] { new Arete(Couleur.Jaune, Couleur.Rouge), new Arete(Couleur.Jaune, Couleur.Bleu), new Arete(Couleur.Jaune, Couleur.Orange), new Arete(Couleur.Jaune, Couleur.Vert) };

        // Initialiser la 2D array 4x2, tel que a l'indice row, est placé le bool placé, axe, axval: [0, 2, 0][1, 0, 0][0, 0, 2][1, 2, 2]. Utile pour les identifier
        int[,] positions = InitialiserDonneesAretesJaunes();

        // Mettre a jour positions pour savoir quelles pièces sont déja placées. Si le booléen n'est pas placé, son tableau [i, 1, 2] sera la position de la pièce numéro i en [1,0,0][2][0,0][1]
        for (int i = 0; i < aretesJaune.Length; ++i)
            positions[i, 0] = aretesJaune[i].EstBienPlacee(cube, false) ? 1 : 0;

        // aFini is true only when all four edges are in place.
        bool aFini = positions[0, 0] == 1 && positions[1, 0] == 1 && positions[2, 0] == 1 && positions[3, 0] == 1;

        // Vérifier s'il reste une ou deux pièces a permuter (IMPOSSIBLE)
        int nbPieceAPermuter = (4 - positions[0, 0] - positions[1, 0] - positions[2, 0] - positions[3, 0]);

        // With the corners in place, one or two edges out of place cannot be fixed by three-edge
        // cycles, so the cube is treated as unsolvable.
        if (nbPieceAPermuter == 2 || nbPieceAPermuter == 1)
            throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);

        // Effectuer les algo de permutations en trois arêtes ou deux pièces jusqu'à se que toutes soient placées
        while (!aFini)
        {
            // This is true until a cycle has run on this pass. It picks the first edge already in
            // place, or the last row when none is in place.
            bool hors1erePlace = true;
            for (int i = 0; i < aretesJaune.Length && hors1erePlace; ++i)
            {
                // Effectuer le premier mouvement avec l'arête déja placée, soit la première trouvée ou la dernière trouvée

                if (positions[i, 0] == 1 || (i == (aretesJaune.Length - 1) && hors1erePlace))
                {
                    // Each cycle leaves the chosen edge alone and moves the other three. The loop
                    // can only end through a match or the move limit.
                    Algorithmes.PermuterTroisAretes(cube, (Axe)positions[i, 1], positions[i, 2]);
                    hors1erePlace = false;
                }
            }

            // Recalculer les positions avec la matrice
            for (int i = 0; i < aretesJaune.Length; ++i)
                positions[i, 0] = aretesJaune[i].EstBienPlacee(cube, false) ? 1 : 0;  

            // This is true once all four edges are in place.
            aFini = positions[0, 0] == 1 && positions[1, 0] == 1 && positions[2, 0] == 1 && positions[3, 0] == 1;
        }        
    }

    /// <summary>
    /// Re-oriente toutes les arêtes jaunes de la 3e couronne
    /// </summary>
    /// <param name="cube">Cube à résoudre</param>
    private static void OrienterAretesJaunes(Cube cube)
    {
        // Initialiser la 2D array 4x2, tel que a l'indice row, est placé le bool placé, axe, axval: [0, 2, 0][1, 0, 0][0, 0, 2][1, 2, 2]. Utile pour les identifier
        int[,] positions = InitialiserDonneesAretesJaunes();

        // File de 2 case où sera placé le élément orienté
        int[,] arreteAReorienter = new int[2, 2];

        // Variable servant à savoir si le cube est orienté correctement pour passer a la 4e face
        bool aFini = false;

        // Variable servant a permettre de remplir arreteAReorienter
        int file = 0;

        // Mettre a jour positions pour savoir quelles pièces sont déja placées. 
        // Si le booléen est a 0 donc pas placé, son tableau [i, 1, 2] sera la position de la pièce numéro i en [1,0,0][2][0,0][1]
        positions[0, 0] = cube[0, 2, 1].EstBienOrientee(Couleur.Jaune, Axe.Y) ? 1 : 0;
        // The positions checked follow the row order of InitialiserDonneesAretesJaunes.
        positions[1, 0] = cube[1, 2, 0].EstBienOrientee(Couleur.Jaune, Axe.Y) ? 1 : 0;
        positions[2, 0] = cube[2, 2, 1].EstBienOrientee(Couleur.Jaune, Axe.Y) ? 1 : 0;
        positions[3, 0] = cube[1, 2, 2].EstBienOrientee(Couleur.Jaune, Axe.Y) ? 1 : 0;

        // Vérifier s'il reste une ou trois pièces a réorienter (IMPOSSIBLE)
        int nbPieceAPermuter = (4 - positions[0, 0] - positions[1, 0] - positions[2, 0] - positions[3, 0]);

        // Flipped edges always come in pairs, since each call to ReorienterDeuxAretes flips two.
        // With an odd count, the cube cannot be solved.
        if (nbPieceAPermuter == 3 || nbPieceAPermuter == 1)
            throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);

        // This is true only when all four top edges already face yellow up.
        aFini = positions[0, 0] == 1 && positions[1, 0] == 1 && positions[2, 0] == 1 && positions[3, 0] == 1;

        // Each pass takes two edges that are still wrong and marks them done without checking them
        // again. Two passes at most cover four edges.
        while (!aFini)
        {
            // Chercher deux autres pièces impropres 
            for (int i = 0; i < positions.GetLength(0) && file < 2; ++i)
            {
                // Si une pièce n'est pas bonne et que la file d'attente est pleine a 1, dès lors les deux pièces peuvent être envoyées
                if (positions[i, 0] == 0)
                {
                    // This saves the axe and val of the edge for the algorithm.
                    arreteAReorienter[file, 0] = positions[i, 1];
                    arreteAReorienter[file, 1] = positions[i, 2];
                    ++file;

                    // Changer le status de la pièce placée a "true", (1)
                    positions[i, 0] = 1;
                }
            }

            // Effectuer l'algorithme de réorientation de deux arêtes, procédure se répète tant que le cube n'est pas correctement orienté
            Algorithmes.ReorienterDeuxAretes(cube,
                (Axe)arreteAReorienter[0, 0], arreteAReorienter[0, 1],
                (Axe)arreteAReorienter[1, 0], arreteAReorienter[1, 1]);
            // The count is reset so the next pass fills the queue from slot 0 again.
            file = 0;

            // Vérifier si le cube est bien orienté pour passer a passer à la 4e face
            aFini = positions[0, 0] == 1 && positions[1, 0] == 1 && positions[2, 0] == 1 && positions[3, 0] == 1;
        }
    }

    /// <summary>
    /// This checks that the colour sticker of the edge at Y0 under (axe, val) faces axeCouleur. For
    /// example, with axe X and val 2, the edge checked is [2,0,1].
    /// </summary>
    private static void VerifierOrientationArete(Cube cube, Axe axe, int val, Couleur couleur, Axe axeCouleur)
    {
        // Si axe == X, la valeur est val. Si axe == Z la valeur est 1 (Y) 
        int posX = ((axe == Axe.X) ? val : 1);
        // The side that is not axe takes 1, the middle of the edge.
        int posZ = (axe == Axe.Z ? val : 1);

        // Facettes are read by colour index, so this is the side of that colour.
        if (cube[posX, 0, posZ][(int)couleur].Axe != axeCouleur)
            Algorithmes.ReorienterArete(cube, axe, val);
    }

    /// <summary>
    /// This repeats the corner twist until the sticker faces the right way. Each call turns the
    /// corner by one step, so at most two calls are needed.
    /// </summary>
    private static void ReorienterCoin(Cube cube, int[] pos, Couleur couleur, Axe axeCouleur)
    {
        // The loop ends only when the orientation is right. If not, the move limit stops it.
        while (cube[pos[0], pos[1], pos[2]][(int)couleur].Axe != axeCouleur)
            Algorithmes.ReorienterCoin(cube, pos);
    }

    /// <summary>
    /// Initialiser la 2D array 4x2, tel que a l'indice row, est placé le bool placé, axe, axval: [0, 2, 0][1, 0, 0][0, 0, 2][1, 2, 2]. Utile pour les identifier
    /// </summary>
    private static int[,] InitialiserDonneesAretesJaunes()
    {
        // Columns are placed flag, axe, val. The rows are 0:(X,0), 1:(Z,0), 2:(X,2), 3:(Z,2).
        int[,] tabBorne = new int[4, 3];

        for (int i = 0; i < tabBorne.GetLength(0); ++i)
        {
            // The flag starts at 0 and callers fill it with the real state.
            tabBorne[i, 0] = 0;
            // i % 2 gives axe 0 or 2, which are X and Z.
            tabBorne[i, 1] = 2 * (i % 2);
            // i / 2 gives val 0 for rows 0 and 1, and 2 for rows 2 and 3.
            tabBorne[i, 2] = 2 * (i / 2);
        }
        // A new array is returned each time, so callers can change it freely.
        return tabBorne;
    }

    /// <summary>
    /// This is called after the white and blue centres are placed. The other centres follow from
    /// those two, so a wrong one means the cube cannot be solved.
    /// </summary>
    private static void VerifierPositionCentres(Cube cube)
    {
        // Both centres are checked with the same flag that the white steps use.
        Piece pieceRouge = new Centre(Couleur.Rouge);
        Piece pieceOrange = new Centre(Couleur.Orange);
        Piece pieceVert = new Centre(Couleur.Vert);
        Piece pieceJaune = new Centre(Couleur.Jaune);

        if (!(pieceRouge.EstBienPlacee(cube, true) && pieceOrange.EstBienPlacee(cube, true) && 
            pieceVert.EstBienPlacee(cube, true) && pieceJaune.EstBienPlacee(cube, true)))
            throw new CubeImpossibleAResoudreException(messageImpossibleAResoudre);
    }

    /// <summary>
    /// Every move of the solver goes through this method, so cancelling and the move limit always
    /// apply.
    /// </summary>
    private static void ExecuterMouvement(Cube cube, Mouvement mouvement)
    {
        Algorithmes.ExecuterMouvement(cube, mouvement);
    }

    /// <summary>
    /// Fixed move sequences, each meant to change only its target pieces.
    /// </summary>
    private static class Algorithmes
    {

        /// <summary>
        /// Réoriente une arête déja placée en Y == 0 à sa position finale
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="axe">Axe de la position de l'arête</param>
        /// <param name="val">Valeur de la position de l'arête sur l'axe</param>
        public static void ReorienterArete(Cube cube, Axe axe, int val)
        {
            // Stocker l'axe dans rapport avec l'axe (rouge/vert), axeAutre
            Axe axeAutre = axe == Axe.X ? Axe.Z : Axe.X;

            // Stocker la valeur de l'axeAutre
            int valAxe = (int)axe == val ? 2 : 0;

            // Faire le tour avec l'axe voulu
            ExecuterMouvement(cube, new Mouvement(axe, val, (SensMouvement)Math.Abs(((int)axe - val) / 2)));

            // Faire un tour spécial dans Y
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 0, SensMouvement.AntiHoraire));

            // Faire le tour dans axeAutre
            ExecuterMouvement(cube, new Mouvement(axeAutre, valAxe, (SensMouvement)Math.Abs(((int)axeAutre - valAxe) / 2)));

            // Terminer avec un tour dans Y
            ExecuterMouvement(cube, new Mouvement(Axe.Y, 0, SensMouvement.Horaire));
        }

        /// <summary>
        /// Permute un coin qui est déja en Y==0 pour l'orienter convenablement en Y==0. procédure se réplique jusqu'a successivement si nécessaire
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="pos">Position du coin présentement en Y==0</param>
        public static void ReorienterCoin(Cube cube, int[] pos)
        {
            // Stocker l'axe principal de permutation
            Axe axe = (pos[0] == pos[2] ? Axe.Z : Axe.X);

            // Stocker le sens du mouvement principal de permutation selon la position en Z == 2 ? Horaire (0) : AntiHoraire(1)
            SensMouvement sens = (SensMouvement)((2 - pos[2]) / 2);

            // Mouvement principal de permutation des coins
            Mouvement mouvementPermutation = new Mouvement(axe, pos[(int)axe], sens);

            // Deux tours spécifiques de Y == 2 et AntiHoraires
            Mouvement tourY = new Mouvement(Axe.Y, 2, SensMouvement.AntiHoraire);

            // Boucle implémentant la répétition des algorithmes d'orientation
            for (int i = 0; i < 2; ++i)
            {
                // Each pass of the move pair twists the corner one step and leaves the rest of Y0
                // as it was.
                ExecuterMouvement(cube, mouvementPermutation);
                ExecuterMouvement(cube, tourY);

                // Inverser le mouvement
                ExecuterMouvement(cube, mouvementPermutation.Inverse);

                // Inverser le tour spécial en Y
                ExecuterMouvement(cube, tourY.Inverse);
            }
        }

        /// <summary>
        /// This single pass takes a corner with white facing up out of that position. After it, the
        /// other side of the corner faces the Y axis.
        /// </summary>
        public static void ReorienterCoinSpecial(Cube cube, int[] pos)
        {
            // Stocker l'axe principal de permutation
            Axe axe = (pos[0] == pos[2] ? Axe.Z : Axe.X);

            // Stocker le sens du mouvement principal de permutation selon la position en Z == 2 ? Horaire (0) : AntiHoraire(1)
            SensMouvement sens = (SensMouvement)((2 - pos[2]) / 2);

            // Mouvement principal de permutation des coins
            Mouvement mouvementPermutation = new Mouvement(axe, pos[(int)axe], sens);

            // Tour spécifique de Y == 2 et Horaire
            Mouvement tourY = new Mouvement(Axe.Y, 2, SensMouvement.Horaire);

            // The two Y turns at the end undo the first one and the half turn, putting the top
            // layer back one step ahead.
            ExecuterMouvement(cube, mouvementPermutation);
            ExecuterMouvement(cube, tourY);

            // Inverser le mouvement
            ExecuterMouvement(cube, mouvementPermutation.Inverse);
            // These two turns finish the top layer.
            ExecuterMouvement(cube, tourY);
            ExecuterMouvement(cube, tourY);
        }

        /// <summary>
        /// Place un coin en Y == 2 en position finale. L'opération est faîte en effectuant une rotation en Y (PlacerCoinEnY2) pour rapprocher le coin à sa position finale
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="pos">Position de du coin présentement en Y==2</param>
        /// <param name="posFinale">Position finale du coin</param>
        public static void PlacerCoinEnY2(Cube cube, int[] pos, int[] posFinale)
        {
            // Stocker le sens de mouvement à exécuter
            SensMouvement sens = (posFinale[0] == posFinale[2] && pos[2] == posFinale[2] || posFinale[0] != posFinale[2] && pos[0] == posFinale[0]) ? SensMouvement.AntiHoraire : SensMouvement.Horaire;

            // Stocker le nombre de fois qu'il faut appliquer le mouvement
            int repetitions = (pos[0] != posFinale[0] && pos[2] != posFinale[2]) ? 2 : 1;

            // Mouvement a exécuter
            Mouvement tourY = new Mouvement(Axe.Y, 2, sens);

            // One or two quarter turns, two when the corner is on the opposite diagonal.
            for (int i = 0; i < repetitions; ++i)
                ExecuterMouvement(cube, tourY);
        }

        /// <summary>
        /// Place une arête blanche sous sa position finale en Y == 0. Retourne une position déduite d'être la position sans 90 ou 270 degré de la position finale originale de la pièce.
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="pos">Position de l'arrête a rapprocher</param>
        /// <param name="axe">Axe de la position désirée</param>
        /// <param name="valAxe">Valeur de l'axe de la position désirée</param>
        public static int[] PlacerAreteSousPosition(Cube cube, int[] pos, Axe axe, int valAxe)
        {
            // Stocker l'axe spécial de la roulante
            Axe axeAutre = axe == Axe.X ? Axe.Z : Axe.X;

            // Analyser le sens du mouvement
            SensMouvement sens = (SensMouvement)((int)axe == valAxe ? (2 - pos[(int)axeAutre]) / 2 : pos[(int)axeAutre] / 2);

            // Vérifier si l'arête n'est pas déja sur l'axe désiré
            if (pos[(int)axe] != valAxe)
            {
                // The edge moves one step per unit of distance, so the count is 0 to 2 quarter
                // turns.
                for (int i = 0; i < Math.Abs(pos[(int)axe] - valAxe); ++i)
                {
                    ExecuterMouvement(cube, new Mouvement(Axe.Y, 2, sens));
                }
            }

            // Analyser la position d'arrivée de sa pièce alignée avec axe
            pos[(int)axe] = valAxe;
            // After these Y2 turns, the edge sits on the middle of its side.
            pos[(int)axeAutre] = 1;

            // Retourner la nouvelle position de la piece
            return pos;
        }

        /// <summary>
        /// Algorithme permettant de placer une arête de 2e couronne présentement en Y == 1
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="axe">Axe de déplacement.</param>
        /// <param name="valAxe">Valeur ou est la pièce qui est sur l'axe axe</param>
        /// <param name="sens">Sens de rotation. Si il est présentement sur l'axe x1, on entre en paramètre directement sinon, on l'inverse </param>
        public static void MonterArete2eCouronne(Cube cube, Axe axe, int valAxe, int sens)
        {
            // Loguer le sens de rotation en fonction de l'axe de valeur
            SensMouvement sensDef = ((int)axe != valAxe ? SensMouvement.Horaire : SensMouvement.AntiHoraire);

            // Variable de Mouvement dans l'axe de la pièce
            Mouvement tourPiece = new Mouvement(axe, valAxe, sensDef);

            // Variable de mouvement dans l'axe Y == 2
            Mouvement tourY = new Mouvement(Axe.Y, 2, SensMouvement.Horaire);

            // Variable contenant le mouvement ou son inverse en fonction du sens passé en paramètre
            Mouvement mouvement1 = (sens == 0 ? tourPiece : tourPiece.Inverse);
            // mouvement1 and mouvement2 are inverted together, so the sequence is mirrored for the
            // other side.
            Mouvement mouvement2 = (sens == 0 ? tourY : tourY.Inverse);

            // Séquence de mouvements à exécuter
            ExecuterMouvement(cube, mouvement1);
            // Three plain moves followed by three inverse moves take the edge from the top into
            // its side slot. The pieces around it are put back.
            ExecuterMouvement(cube, mouvement2);
            ExecuterMouvement(cube, mouvement1);
            ExecuterMouvement(cube, mouvement2);
            ExecuterMouvement(cube, mouvement1);
            ExecuterMouvement(cube, mouvement2.Inverse);
            ExecuterMouvement(cube, mouvement1.Inverse);
            ExecuterMouvement(cube, mouvement2.Inverse);
            ExecuterMouvement(cube, mouvement1.Inverse);
        }

        /// <summary>
        /// Permute trois coins jaunes ensemble (CCW)
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="posPieceIntacte">Position de la pièce déja placée</param>
        public static void PermuterTroisCoins(Cube cube, int[] posPieceIntacte)
        {
            // Instancier l'axe de roulement spécial, soit l'axe de la position de la pièce déja placée
            int axeXZ = posPieceIntacte[0] == posPieceIntacte[2] ? 0 : 2;

            // Instancier la valeur de l'axe de roulement spécial, soit l'axe inverse de la pièce placée
            int axeXZVal = posPieceIntacte[2];

            // Rotation spéciale
            int pos = axeXZVal == 2 ? 0 : 2;

            // Sens en Y == 2 opposé de la pièce placée
            SensMouvement sensY = posPieceIntacte[0] == 2 ? SensMouvement.Horaire : SensMouvement.AntiHoraire;

            // Variable stockant la rotation spéciale a exécuter en X ou en Z
            Mouvement tournage = new Mouvement((Axe)axeXZ, pos, sensY);

            // Variable stockant la rotation en Y == 2
            Mouvement tourY = new Mouvement(Axe.Y, 2, SensMouvement.Horaire);

            // Variable stoquant le mouvement pour faire revenir la rotation spéciale en X ou en Z
            Mouvement tournageRetour = new Mouvement((Axe)axeXZ, axeXZVal, sensY);

            // L'algorithme se présente de la manière suivante
            ExecuterMouvement(cube, tournage);
            // This is a commutator of eight moves. It cycles three top corners and leaves the one
            // at posPieceIntacte alone.
            ExecuterMouvement(cube, tourY);
            ExecuterMouvement(cube, tournageRetour);
            ExecuterMouvement(cube, tourY.Inverse);
            ExecuterMouvement(cube, tournage.Inverse);
            ExecuterMouvement(cube, tourY);
            ExecuterMouvement(cube, tournageRetour.Inverse);
            ExecuterMouvement(cube, tourY.Inverse);
        }

        /// <summary>
        /// Permute deux coins au total qui sont opposés, peut importe leur axe
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        public static void PermuterDeuxCoinsOpposes(Cube cube)
        {
            // RotationY
            Mouvement tourY = new Mouvement(Axe.Y, 2, SensMouvement.Horaire);

            // Mouvement spécifique selon l'axe Z
            Mouvement tourZ = new Mouvement(Axe.Z, 0, SensMouvement.Horaire);

            // Mouvement spécifique selon l'axe X
            Mouvement tourX = new Mouvement(Axe.X, 0, SensMouvement.AntiHoraire);

            // Permuter les deux coins opposés en les remettant en Y == 2 après
            ExecuterMouvement(cube, tourY);
            // The last three moves undo the setup, so only the two opposite corners are swapped.
            ExecuterMouvement(cube, tourZ);
            ExecuterMouvement(cube, tourY);
            ExecuterMouvement(cube, tourX);

            // Remettre les pièces à leur Y originales
            ExecuterMouvement(cube, tourY.Inverse);
            ExecuterMouvement(cube, tourX.Inverse);
            ExecuterMouvement(cube, tourZ.Inverse);
        }

        /// <summary>
        /// Réoriente le coin en position [0, 2, 0] de la manière suivante
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="pos">Position du coin a réorienter</param>
        public static void ReorienterCoinY2(Cube cube, int[] pos)
        {
            // Variable stockant la rotation en X == 0
            Mouvement tournageX = new Mouvement(Axe.X, 0, SensMouvement.Horaire);

            // Variable stockant la rotation en Y == 0
            Mouvement tournageY = new Mouvement(Axe.Y, 0, SensMouvement.Horaire);

            // L'algorithme se présente de la manière suivante
            for(int i = 0; i < 2; ++i)
            {
                // The four-move pair is done twice. Run three times in all, it twists [0,2,0] back
                // to where it started.
                ExecuterMouvement(cube, tournageX);
                ExecuterMouvement(cube, tournageY);
                ExecuterMouvement(cube, tournageX.Inverse);
                ExecuterMouvement(cube, tournageY.Inverse);
            }
        }

        /// <summary>
        /// Permute trois arêtes Y == 2 en vue CCW avec une arête déja placée
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="axe">Axe de la position de l'arête déja placée</param>
        /// <param name="val">Valeur de la position de l'arête déja placée</param>
        public static void PermuterTroisAretes(Cube cube, Axe axe, int val)
        {
            // Stocker l'axe X ou Z en fonction axe
            int axeXZ = axe == Axe.X ? 2 : 0;

            // Stocker le sens du roulement en Y = 2 si l'arête déja placée est "Bottom" ou non
            SensMouvement sens = ((int)axe == val ? SensMouvement.AntiHoraire : SensMouvement.Horaire);

            // Roulement en axeXZ dans la position 0
            Mouvement roulement1 = new Mouvement((Axe)axeXZ, 0, (SensMouvement)(val / 2));
            // roulement1 and roulement2 turn both outer layers the same way, so together they move
            // the cube as a block along the middle.
            Mouvement roulement2 = new Mouvement((Axe)axeXZ, 2, (SensMouvement)(val / 2));

            // Roulement dans l'axe inscrit et son inverse
            Mouvement roulementAxeInitial = new Mouvement(axe, val, sens);
            Mouvement tourY = new Mouvement(Axe.Y, 2, SensMouvement.Horaire);

            // L'algorithme se présente de la manière suivante
            ExecuterMouvement(cube, roulement1);
            // The sequence is run twice around two Y2 half turns, so it cycles three top edges and
            // leaves the placed one alone.
            ExecuterMouvement(cube, roulement2);
            ExecuterMouvement(cube, roulementAxeInitial);
            ExecuterMouvement(cube, roulement1.Inverse);
            ExecuterMouvement(cube, roulement2.Inverse);

            ExecuterMouvement(cube, tourY);
            ExecuterMouvement(cube, tourY);

            ExecuterMouvement(cube, roulement1);
            ExecuterMouvement(cube, roulement2);
            ExecuterMouvement(cube, roulementAxeInitial);
            ExecuterMouvement(cube, roulement2.Inverse);
            ExecuterMouvement(cube, roulement1.Inverse);
        }

        /// <summary>
        /// Reorienter deux arêtes Bottom en 90 degres CW
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="axe1">Axe de la première pièce</param>
        /// <param name="val1">Valeur de la première pièce</param>
        /// <param name="axe2">Axe de la seconde pièce</param>
        /// <param name="val2">Valeur de la seconde pièce</param>
        public static void ReorienterDeuxAretes(Cube cube, Axe axe1, int val1, Axe axe2, int val2)
        {
            // Sens de la première rotation
            SensMouvement sens1 = ((int)axe1 == val1 ? SensMouvement.AntiHoraire : SensMouvement.Horaire);

            // Sens de la première rotation, derrière le cube
            SensMouvement sens2 = (val1 == 0 ? SensMouvement.AntiHoraire : SensMouvement.Horaire);

            // Analyser si dans le cas que les deux axes soit pareil, les valeurs des axes ne soient pas les mêmes (0,2)(2,0)
            SensMouvement sens3 = (axe1 == axe2 || (int)axe1 + val1 != val2) ? SensMouvement.Horaire : SensMouvement.AntiHoraire;

            // Analyser l'axe Z ou X selon l'axe Roule
            int axeXZ = axe1 == Axe.X ? 2 : 0;

            // Analyser la valeur positive ou non du sens du troisieme mouvement
            int sensMove = ((int)axe1 == val1) ? 0 : 2;

            // Analyser la valeur négative ou non du sens du troisieme mouvement
            int inverseValAxeRoule = (sensMove == 0) ? 2 : 0;

            // Analyser le nombre de roulements derriere le cube, 1 (90) 2 (180)
            int nbRouleDerriere = ((axe1 == axe2) && (val1 != val2)) ? 2 : 1;

            // Rouler dans le premier back, une rotation de 90 CW et CCW dans le sens de la pièce 
            Mouvement rouleAxeInitial = new Mouvement(axe1, val1, sens1);

            // Rouler dans l'Y pour aligner les arêtes 
            Mouvement tourY = new Mouvement(Axe.Y, 2, sens3);

            // Rouler l'axe axeRoule
            Mouvement rouleAxeRoule = new Mouvement((Axe)axeXZ, sensMove, SensMouvement.Horaire);
            // This uses the opposite layer and sens2.
            Mouvement rouleAxeRouleInverse = new Mouvement((Axe)axeXZ, inverseValAxeRoule, sens2);

            // Roulement derriere
            Mouvement tourYRoulement = new Mouvement(Axe.Y, 0, SensMouvement.Horaire);

            // Roulement spécial devant
            Mouvement setup = new Mouvement(Axe.Y, 2, SensMouvement.Horaire);

            // L'algorithme se présente de la manière suivante
            ExecuterMouvement(cube, rouleAxeInitial);
            // The Y0 turn and the Y2 setup turn together work like a turn of the whole cube.
            ExecuterMouvement(cube, tourYRoulement);
            ExecuterMouvement(cube, setup);

            ExecuterMouvement(cube, rouleAxeRoule);
            ExecuterMouvement(cube, rouleAxeRoule);

            ExecuterMouvement(cube, tourYRoulement);
            ExecuterMouvement(cube, tourYRoulement);
            ExecuterMouvement(cube, setup);
            ExecuterMouvement(cube, setup);

            // The Y2 turns between this move and its inverse carry the second edge into the same
            // slot.
            ExecuterMouvement(cube, rouleAxeRouleInverse);

            // Permuter les couleurs dans le quatrième coin si nécessaire
            for (int i = 0; i < nbRouleDerriere; ++i)
                ExecuterMouvement(cube, tourY);

            // The mirrored steps below undo the setup, so only the two edges are flipped.
            ExecuterMouvement(cube, rouleAxeRouleInverse.Inverse);

            ExecuterMouvement(cube, tourYRoulement);
            ExecuterMouvement(cube, tourYRoulement);
            ExecuterMouvement(cube, setup);
            ExecuterMouvement(cube, setup);

            ExecuterMouvement(cube, rouleAxeRoule);
            ExecuterMouvement(cube, rouleAxeRoule);

            ExecuterMouvement(cube, tourYRoulement.Inverse);
            ExecuterMouvement(cube, setup.Inverse);
            ExecuterMouvement(cube, rouleAxeInitial.Inverse);

            // Un setup global en Y == 2 pour ramener les arêtes du même côté
            for(int i = 0; i < nbRouleDerriere; ++i)
                ExecuterMouvement(cube, tourY.Inverse);
        }

        /// <summary>
        /// Exécute un mouvement 
        /// </summary>
        /// <param name="cube">Cube à résoudre</param>
        /// <param name="mouvement">Mouvement à exécuter sur le cube</param>
        public static void ExecuterMouvement(Cube cube, Mouvement mouvement)
        {
            // A move equal to the inverse of the last recorded move is cancelled by undoing that
            // move instead of adding a new one, so the count stays low. The check needs at least
            // one recorded move, and PremierMouvementFait keeps moves made before this solve from
            // being cancelled.
            if (cube.NbMouvementsExecutes > 0 && mouvement.EstEgalA(cube[cube.NbMouvementsExecutes - 1].Inverse)
                && PremierMouvementFait)
            {
                cube.DefaireDernierMouvement();
            }

            // sinon, faire le mouvement
            else
            {
                // PremierMouvementFait is only set once a real move is made, so the first move of
                // a solve can never undo a move that was on the cube before.
                cube.ExecuterMouvement(mouvement, true);
                Solutionnaire3x3.PremierMouvementFait = true;

                // The limit counts only the moves added since Resoudre started. Cancelled moves
                // lower the count, so a long run of pairs that undo each other never reaches it.
                if (cube.NbMouvementsExecutes - Solutionnaire3x3.NbMouvementsFaitsAvantResoudre > Solutionnaire3x3.nbMouvementsMaxPourResolution)
                    throw new CubeImpossibleAResoudreException(Solutionnaire3x3.messageImpossibleAResoudre);
            }
        }
    }

    #endregion
}
