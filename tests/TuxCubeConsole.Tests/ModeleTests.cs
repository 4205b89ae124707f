/*
 * Exercises the cube model directly: quarter turns and their inverses, undo and redo counters,
 * scrambling, the solvability check, and the exceptions for bad sizes, out-of-range slices,
 * wrong-sized solvers and missing or corrupt saves. Each test builds its own Cube. The two loading
 * tests also touch files under the test run's base directory.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

/// <summary>
/// Les règles et les cas d'erreur du modèle sur lesquels reposent les options du menu.
/// </summary>
public class ModeleTests
{
    [Fact]
    public void Mouvement_QuatreQuartsDeTourOuUnAllerRetourRamenentLeCube()
    {
        Cube cube = new Cube(3);
        // A quarter turn of slice 0 around Y. One turn leaves the cube unsolved, and the loop adds
        // three more, so four turns in all must restore the solved state.
        Mouvement mouvement = new Mouvement(Axe.Y, 0, SensMouvement.Horaire);

        cube.ExecuterMouvement(mouvement);
        Assert.False(cube.EstResolu);
        for (int i = 0; i < 3; i++) cube.ExecuterMouvement(mouvement);
        Assert.True(cube.EstResolu);

        // A clockwise turn of slice 2 around X, followed by the anticlockwise turn of the same
        // slice, must cancel out.
        cube.ExecuterMouvement(new Mouvement(Axe.X, 2, SensMouvement.Horaire));
        cube.ExecuterMouvement(new Mouvement(Axe.X, 2, SensMouvement.AntiHoraire));
        Assert.True(cube.EstResolu);
    }

    [Fact]
    public void Mouvement_HoraireEstUnSeulQuartDeTour()
    {
        Cube cube = new Cube(3);

        // Z bloqué : le coin (0,0) passe en (2,0), comme l'attendent les solutionnaires.
        cube.ExecuterMouvement(new Mouvement(Axe.Z, 0, SensMouvement.Horaire));

        // TrouverPiece returns coordinates as an array, compared element by element. The
        // Rouge/Blanc/Bleu corner starts at (0,0,0), as the Tester output in ProgrammeTests shows,
        // and must end at (2,0,0).
        Assert.Equal(new[] { 2, 0, 0 }, cube.TrouverPiece(new Coin(Couleur.Rouge, Couleur.Blanc, Couleur.Bleu)));
    }

    [Fact]
    public void RefaireMouvement_RefaitLeMouvementDefait()
    {
        Cube cube = new Cube(3);
        cube.ExecuterMouvement(new Mouvement(Axe.Z, 1, SensMouvement.AntiHoraire));

        // The undo moves the turn out of the executed count. The redo must bring it back, giving 1
        // executed and 0 undone.
        cube.DefaireDernierMouvement();
        Assert.True(cube.EstResolu);
        cube.RefaireMouvement();

        Assert.False(cube.EstResolu);
        Assert.Equal(1, cube.NbMouvementsExecutes);
        Assert.Equal(0, cube.NbMouvementsDefaits);
    }

    [Fact]
    public void Melanger_NeDefaitJamaisLeMouvementPrecedent()
    {
        Cube cube = new Cube(2);
        cube.Melanger();

        // A 2x2 scramble must record 12 or 13 turns. The loop reads them through the cube[i]
        // indexer and checks that no turn equals the inverse of the one just before it.
        Assert.InRange(cube.NbMouvementsExecutes, 12, 13);
        for (int i = 1; i < cube.NbMouvementsExecutes; i++)
        {
            Assert.False(cube[i].EstEgalA(cube[i - 1].Inverse));
        }
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    public void EstSolvable_VraiPourUnCubeMelangeSansLeModifier(int taille)
    {
        // Un 2x2 mélangé revient parfois à un cube résolu (environ une fois sur 3000).
        Cube cube;
        // Scrambles again until the cube is unsolved, because the EstResolu assertion further down
        // would otherwise fail at random.
        do
        {
            cube = new Cube(taille);
            cube.Melanger();
        } while (cube.EstResolu);
        // The count is kept to prove that EstSolvable leaves the move history untouched.
        int nbMouvements = cube.NbMouvementsExecutes;

        Assert.True(cube.EstSolvable);
        Assert.Equal(nbMouvements, cube.NbMouvementsExecutes);
        // Le cube est resté tel quel : défaire son mélange le résout.
        Assert.False(cube.EstResolu);
        // Solving afterwards must still end on a solved cube, so the solvability check changed
        // nothing.
        cube.Resoudre(false, false);
        Assert.True(cube.EstResolu);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    public void EstSolvable_FauxAvecDeuxCoinsEchanges(int taille)
    {
        Cube cube = new Cube(taille);
        // Swaps the corners at (0,0,0) and (taille-1,0,0) through the three-index indexer. A
        // single swap of two corners gives a state no sequence of turns reaches, so EstSolvable
        // must be false.
        Piece coin = cube[0, 0, 0];
        cube[0, 0, 0] = cube[taille - 1, 0, 0];
        cube[taille - 1, 0, 0] = coin;

        Assert.False(cube.EstSolvable);
    }

    [Fact]
    public void Cube_RefuseLesTaillesSousDeux()
    {
        // Size 1 is rejected with this exact message. The three-dimension constructor is also
        // rejected when only one dimension is 1.
        Exception erreur = Assert.Throws<TaillesTropPetitesException>(() => new Cube(1));
        Assert.Equal("Les dimensions de la matrice de pièces ne sont pas toutes supérieures ou égales à 2.", erreur.Message);
        Assert.Throws<TaillesTropPetitesException>(() => new Cube(3, 1, 3));
    }

    [Fact]
    public void ExecuterMouvement_RefuseUneTrancheHorsDuCube()
    {
        Cube cube = new Cube(3);

        // On a 3-cube slice indices run 0 to 2. Slice 3 and slice -1 both throw, and neither is
        // counted as an executed move.
        Exception erreur = Assert.Throws<ValeurDeBlocageInvalideException>(() => cube.ExecuterMouvement(new Mouvement(Axe.X, 3, SensMouvement.Horaire)));
        Assert.Equal("La valeur de blocage ne se situe pas dans les limites permises par le cube.", erreur.Message);
        Assert.Throws<ValeurDeBlocageInvalideException>(() => cube.ExecuterMouvement(new Mouvement(Axe.Z, -1, SensMouvement.Horaire)));
        Assert.Equal(0, cube.NbMouvementsExecutes);
    }

    [Fact]
    public void Solutionnaires_RefusentUnCubeDeLaMauvaiseTaille()
    {
        // Each solver accepts only its own cube size, whatever the second argument.
        Assert.Throws<CubeInvalidePourResolutionException>(() => Solutionnaire2x2.Resoudre(new Cube(3), true));
        Assert.Throws<CubeInvalidePourResolutionException>(() => Solutionnaire3x3.Resoudre(new Cube(2), true));
    }

    [Fact]
    public void Charger_UneSauvegardeAbsenteLanceUneException()
    {
        // Charger takes a base folder and a save name without extension.
        Exception erreur = Assert.Throws<SauvegardeInexistanteException>(() => Cube.Charger(AppDomain.CurrentDomain.BaseDirectory, "jamaisSauvegardee"));
        Assert.Equal("Le fichier de sauvegarde n'existe pas.", erreur.Message);
    }

    [Fact]
    public void Charger_UneSauvegardeCorrompueNeGardePasLeFichierOuvert()
    {
        // Charger looks for name.cube in a Sauvegardes subfolder, so the corrupt file is written
        // exactly there.
        string dossier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sauvegardes");
        Directory.CreateDirectory(dossier);
        string chemin = Path.Combine(dossier, "corrompue.cube");
        File.WriteAllText(chemin, "pas un cube");

        // Plain text is not a serialized cube, so loading throws. Opening the file afterwards with
        // FileShare.None would fail with an IOException if Charger still held a handle on it.
        Assert.Throws<SerializationException>(() => Cube.Charger(AppDomain.CurrentDomain.BaseDirectory, "corrompue"));
        // Le fichier a été refermé : il s'ouvre sans partage.
        new FileStream(chemin, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
    }
}
