/*
 * Drives the console program end to end, the way a user would type at it. Executer feeds the given
 * lines to Console.In and captures Console.Out in a StringWriter. It then invokes the entry point
 * of the assembly that holds Cube and restores both streams in finally. Each test scripts a whole
 * menu session ending with "11", then checks exact texts or regular expressions in the captured
 * output.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// La console et l'état statique des solutionnaires sont partagés : les tests ne tournent pas en parallèle.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Chaque option du menu, tapée dans le programme comme le ferait un usager.
/// </summary>
public class ProgrammeTests
{
    /// <summary>
    /// Lance le Main du programme avec les lignes données et retourne ce qu'il a affiché.
    /// </summary>
    private static string Executer(params string[] lignes)
    {
        // The original streams are kept so finally can restore them even if Main throws. Otherwise
        // later tests would read from and write to a dead redirect.
        TextReader entree = Console.In;
        TextWriter sortie = Console.Out;
        StringWriter affichage = new StringWriter();

        try
        {
            // Every entry, including the last, ends with a newline, just as a typed line would.
            Console.SetIn(new StringReader(string.Join("\n", lignes) + "\n"));
            Console.SetOut(affichage);
            // Main is called by reflection with an empty argument array. An exception it throws
            // arrives wrapped in a TargetInvocationException.
            typeof(Cube).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            Console.SetIn(entree);
            Console.SetOut(sortie);
        }

        return affichage.ToString();
    }

    [Fact]
    public void CreerCube_RefuseLesTaillesInvalidesPuisCreeLeCube()
    {
        // The first "3" builds a 3x3x3. Option 0 then rejects "x" and "18", giving the two "Entrée
        // invalide." messages, and accepts "4".
        string sortie = Executer("3", "0", "x", "18", "4", "11");

        Assert.Equal(2, Regex.Matches(sortie, "Entrée invalide.").Count);
        Assert.Contains("Cube 3x3x3 créé.", sortie);
        Assert.Contains("Cube 4x4x4 créé.", sortie);
    }

    [Fact]
    public void Melanger_ListeLesToursAvecUneLigneVideAuDixieme()
    {
        // Scrambles with option 1 and "y", then lists the moves with option 7. Each entry is
        // numbered and followed by a tab, and an empty line follows the tenth entry.
        string sortie = Executer("3", "1", "y", "7", "11");

        Assert.Matches(@"1\.\tAxe : [XYZ] \| [0-2] \| (Horaire|AntiHoraire)\n", sortie);
        Assert.Matches(@"10\.\tAxe : [^\n]*\n\n11\.\t", sortie);
        Assert.Contains("Cube mélangé.", sortie);
        Assert.Contains("Le cube n'est pas résolu.", sortie);
    }

    [Theory]
    [InlineData("2")]
    [InlineData("3")]
    [InlineData("4")]
    public void Resoudre_ResoutUnCubeTourne(string taille)
    {
        // Des tours fixes plutôt qu'un mélange : un 2x2 mélangé revient parfois à un cube résolu.
        string sortie = Executer(taille, "3", "0", "0", "0", "3", "1", "0", "1", "3", "2", "1", "0", "2", "y", "7", "11");

        // The slice is matched with \d+ rather than [0-2] because on the 4x4x4 case it can reach
        // 3.
        Assert.Matches(@"1\.\tAxe : [XYZ] \| \d+ \| (Horaire|AntiHoraire)\n", sortie);
        Assert.Contains("Cube résolu.", sortie);
        Assert.Contains("Le cube est résolu.", sortie);
    }

    [Fact]
    public void AjouterMouvement_EffectueEtListeLeMouvement()
    {
        // Option 3 with "0", "2", "1" gives axis X, slice 2, AntiHoraire, as the listed line
        // confirms.
        string sortie = Executer("3", "3", "0", "2", "1", "6", "7", "11");

        Assert.Contains("Mouvement effectué.", sortie);
        Assert.Contains("1.\tAxe : X | 2 | AntiHoraire\n", sortie);
        Assert.Contains("Le cube n'est pas résolu.", sortie);
    }

    [Fact]
    public void DefaireMouvement_RameneLeCubeEtVideLaListe()
    {
        // Adds one move, undoes it with option 4, then finds an empty list and a solved cube.
        string sortie = Executer("3", "3", "1", "0", "0", "4", "6", "7", "11");

        Assert.Contains("Le dernier mouvement a été défait.", sortie);
        Assert.Contains("La liste de mouvements est vide.", sortie);
        Assert.Contains("Le cube est résolu.", sortie);
    }

    [Fact]
    public void Tester_AfficheLesFacettesOuLaPieceCentrale()
    {
        // Option 5 at (0,0,0) prints the three facets of that corner. At (1,1,1) on a 3-cube it
        // reports the centre piece.
        string sortie = Executer("3", "5", "0", "0", "0", "5", "1", "1", "1", "11");

        Assert.Contains("Pièce [0,0,0] - Axe : X | Couleur : Rouge\n" +
                        "Pièce [0,0,0] - Axe : Y | Couleur : Blanc\n" +
                        "Pièce [0,0,0] - Axe : Z | Couleur : Bleu\n", sortie);
        Assert.Contains("Pièce [1,1,1] - Pièce centrale.", sortie);
    }

    [Fact]
    public void AfficherStatsResolution_DonneMinMaxEtMoyenne()
    {
        // On a 2x2, option 8 asks for statistics on size-3 solves, answering "3" and then "5" to
        // its prompts.
        string sortie = Executer("2", "8", "3", "5", "11");

        Assert.Contains("[1, 9999] : .....", sortie);
        Assert.Contains("Le programme résout le cube de taille 3 en:", sortie);
        Assert.Matches(@"\t- \d+ mouvements min;\n\t- \d+ mouvements max;\n\t- \d+ mouvements en moyenne\.", sortie);
    }

    [Fact]
    public void SauvegarderEtCharger_RetrouventLeCubeEtSesMouvements()
    {
        // Saves under essai{Tests}, builds a new 2x2 with options 0 and 2, then reloads the save.
        // Loading the missing {inexistante} only prints a message, so options 6 and 7 still show
        // the reloaded move and an unsolved cube.
        string sortie = Executer("3", "3", "0", "2", "1", "9", "essai{Tests}", "0", "2",
                                 "10", "essai{Tests}", "10", "{inexistante}", "6", "7", "11");

        Assert.Contains("Cube sauvegardé dans essai{Tests}.cube.", sortie);
        Assert.Contains("Sauvegarde essai{Tests}.cube chargée.", sortie);
        Assert.Contains("Sauvegarde {inexistante}.cube inexistante. Le cube n'est pas chargé.", sortie);
        Assert.Contains("1.\tAxe : X | 2 | AntiHoraire\n", sortie);
        Assert.Contains("Le cube n'est pas résolu.", sortie);
    }
}
