using System;
using System.Linq;
using System.Text;

namespace TuxCubeConsole
{
    /// <summary>
    /// Programme de démonstration de Tux Cube
    /// </summary>
    class Program
    {
        /// <summary>
        /// Énumération des options du Menu
        /// </summary>
        private enum OptionMenu
        {
            /// <summary>
            /// Option values are the numbers the user types; LireOptionMenu accepts 0 to Quitter, so
            /// Quitter must stay last, and Traiter must follow any added or reordered member.
            /// </summary>
            CreerCube,
            Melanger,
            Resoudre,
            AjouterMouvement,
            DefaireMouvement,
            Tester,
            AfficherListeMouvements,
            AfficherEtat,
            AfficherStatsResolution,
            Sauvegarder,
            Charger,
            Quitter
        }

        /// <summary>
        /// Titre du jeu
        /// </summary>
        private const string TITLE =
                "  _____          ___     _          ___                  _     " +
            "\n |_   _|  ___ __/ __|  _| |__  ___ / __|___ _ _  ___ ___| |___ " +
            "\n   | || || \\ \\ / (_| || | '_ \\/ -_) (__/ _ \\ ' \\(_-</ _ \\ / -_)" +
            "\n   |_| \\_,_/_\\_\\\\___\\_,_|_.__/\\___|\\___\\___/_||_/__/\\___/_\\___|\n";

        /// <summary>
        /// Numéro de version du jeu
        /// </summary>
        private const string VERSION = "v2.2";

        /// <summary>
        /// Header du jeu contenant:
        /// Titre
        /// Numéro de version
        /// Nom des participantes
        /// </summary>
        private static string header =
                                    string.Format("TuxCubeConsole {0} | Jean Martin et Claire Dubois\n{1}", VERSION, TITLE);

        /// <summary>
        /// Le cube sur lequel se fait appeler les différentes opérations du Menu
        /// </summary>
        private static Cube cube { get; set; }

        static void Main(string[] args)
        {
            Console.WriteLine(header);

            // A cube is created before the first menu, so every option that takes cube receives a
            // non-null one.
            AfficherMenu(CreerCube());

            // The loop reads the next choice before testing for Quitter, so choosing Quitter ends
            // the program without calling Traiter; cube is passed as it stands at each call, so a
            // cube created or loaded inside Traiter is used from the next choice on.
            for (OptionMenu choix = LireOptionMenu(); choix != OptionMenu.Quitter; choix = LireOptionMenu())
            {
                AfficherMenu(Traiter(choix, cube));
            }

        }

        /// <summary>
        /// Lire un entier entre min et max (inclusivement) avec une confirmation
        /// </summary>
        /// <returns>L'entier choisit</returns>
        public static int LireEntier(string invite, int min, int max)
        {
            // Stays -1 only until a valid entry is read; the method never returns until a value
            // within [min, max] is parsed.
            int choix = -1;
            bool valide = false;

            while (!valide)
            {
                // A non-numeric, empty or overflowing entry makes int.Parse throw; the catch
                // prints the message and the outer loop asks again.
                try
                {
                    Console.Write(string.Format("{0}[{1}, {2}] : ", invite, min, max));
                    choix = int.Parse(Console.ReadLine());
                    // Out-of-range numbers are rejected here without leaving the try, so only
                    // parse failures reach the catch.
                    while (!Utilites.EstEntreInclusif(choix, min, max))
                    {
                        Console.WriteLine("Entrée invalide.");
                        Console.Write(string.Format("{0}[{1}, {2}] : ", invite, min, max));
                        choix = int.Parse(Console.ReadLine());
                    }
                    valide = true;

                }
                catch (Exception)
                {
                    Console.WriteLine("Entrée invalide.");
                    valide = false;
                }
            }

            return choix;
        }

        /// <summary>
        /// Lire un cube avec la taille choisie par l'usager
        /// </summary>
        /// <returns>Un cube</returns>
        private static Cube LireCube()
        {
            // Sizes are limited to 2 through 17; the same cube size is used on all three axes.
            return new Cube(LireEntier("Taille du cube? ", Cube.TailleMinimale, 17));
        }

        /// <summary>
        /// Lire le mouvement entrée par l'usager
        /// </summary>
        /// <returns>Un mouvement</returns>
        private static Mouvement LireMouvement(Cube cube)
        {
            // The cast is only valid because Axe.X to Axe.Z are 0 to 2; NbAxes is excluded by the
            // upper bound.
            Axe axe = (Axe)LireEntier("Quel est l'axe de rotation? ", 0, (int)Axe.Z);
            // The blocking value is bounded by the piece array length along the chosen axis, so it
            // is always a valid layer index for this cube.
            int valeur = LireEntier("Quel est la valeur de blocage l'axe? ", 0, cube.Pieces.GetLength((int)axe) - 1);
            // Horaire and AntiHoraire are 0 and 1; NbSensMouvement is excluded by the upper bound.
            SensMouvement sens = (SensMouvement)LireEntier("Quel est le sens du mouvement? ", 0, (int)SensMouvement.AntiHoraire);
            return new Mouvement(axe, valeur, sens);
        }

        /// <summary>
        /// Lire une chaînes de caractère
        /// </summary>
        /// <returns>Une chaîne de caractère</returns>
        private static string LireString(string invite)
        {
            Console.Write(invite + " : ");
            return Console.ReadLine();
        }

        #region Méthodes option de menu

        /// <summary>
        /// Le choix de l'utilisateur de créer un cube
        /// </summary>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string CreerCube()
        {
            cube = LireCube();

            return string.Format("Cube {0}x{1}x{2} créé.\n", cube.Taille(Axe.X), cube.Taille(Axe.Y), cube.Taille(Axe.Z));
        }

        /// <summary>
        /// Le choix de l'utilisateur de mélanger les pièces du cube
        /// </summary>
        /// <param name="cube">Le cube à mélanger</param>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string Melanger(Cube cube)
        {
            StringBuilder sb = new StringBuilder();

            //Mélanger
            cube.Melanger();

            //Montrer les étapes
            Console.Write("Montrer les étapes? {y,n} : ");
            if (Console.ReadLine() == "y")
            {
                // Lists every executed turn, including any made before this scramble, not only the
                // scramble turns.
                for (int i = 0; i < cube.NbMouvementsExecutes; i++)
                {
                    sb.Append(string.Format("{0}.\tAxe : {1} | {2} | {3}\n", i + 1,
                                               cube[i].AxeABloquer,
                                               cube[i].ValeurDeBlocage,
                                               cube[i].SensDuMouvement));
                    // Inserts a blank line after every tenth turn, e.g. after turns 10, 20, 30.
                    if (i % 10 == 9) sb.Append("\n");
                }
            }

            sb.Append("Cube mélangé.\n");

            return sb.ToString();
        }

        /// <summary>
        /// Le choix de l'utilisateur de résoudre le cube
        /// </summary>
        /// <param name="cube">Le cube à résoudre</param>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string Resoudre(Cube cube)
        {
            string resultat;

            try
            {
                // Records the history length so only the turns added by this solve are listed,
                // numbered from 1.
                int nbMouvementsAvant = cube.NbMouvementsExecutes;

                StringBuilder sb = new StringBuilder();

                //Résolution
                cube.Resoudre(cube.Taille(Axe.X) == 2 || cube.Taille(Axe.X) == 3, true);

                //Afficher les étapes
                Console.Write("Montrer les étapes? {y,n} : ");
                if (Console.ReadLine() == "y")
                {
                    for (int i = nbMouvementsAvant; i < cube.NbMouvementsExecutes; i++)
                    {
                        sb.Append(string.Format("{0}.\tAxe : {1} | {2} | {3}\n", i - nbMouvementsAvant + 1,
                                                   cube[i].AxeABloquer,
                                                   cube[i].ValeurDeBlocage,
                                                   cube[i].SensDuMouvement));
                        // Grouping counts from the start of the solve, so the blank line still
                        // falls after every tenth solving turn.
                        if ((i - nbMouvementsAvant) % 10 == 9) sb.Append("\n");
                    }
                }

                sb.Append("Cube résolu.\n");

                resultat = sb.ToString();

            }
            catch (CubeInvalidePourResolutionException)
            {
                // Only this exception is caught; other failures propagate out of the menu loop.
                resultat = "Le cube n'est pas valide pour la résolution.\n";
            }

            return resultat;
        }

        /// <summary>
        /// Le choix de l'utilisateur de faire un mouvement
        /// </summary>
        /// <param name="cube">Le cube sur lequel le mouvement est fait</param>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string FaireMouvement(Cube cube)
        {
            cube.ExecuterMouvement(LireMouvement(cube), true);

            return "Mouvement effectué.\n";
        }

        /// <summary>
        /// Le choix de l'utilisateur de défaire le dernier mouvement
        /// </summary>
        /// <param name="cube">Le cube sur lequel le mouvement est annulé</param>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string DefaireMouvement(Cube cube)
        {
            cube.DefaireDernierMouvement();

            return "Le dernier mouvement a été défait.\n";
        }

        /// <summary>
        /// Le choix de l'utilisateur d'obtenir des informations sur une pièce
        /// </summary>
        /// <param name="cubeATester">Le cube sur le quel se trouve la pièce</param>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string FaireTests(Cube cubeATester)
        {
            StringBuilder sb = new StringBuilder();

            int valX = LireEntier("Position X de la pièce ", 0, cubeATester.Taille(Axe.X) - 1);
            int valY = LireEntier("Position Y de la pièce ", 0, cubeATester.Taille(Axe.Y) - 1);
            int valZ = LireEntier("Position Z de la pièce ", 0, cubeATester.Taille(Axe.Z) - 1);

            // Each piece exposes six faces, indexed 0 to 5.
            for (int i = 0; i < Piece.NbFaces; i++)
            {
                // Faces coloured Rien are skipped, so only visible stickers are listed.
                if (cubeATester[valX, valY, valZ][i].Couleur != Couleur.Rien)
                {
                    sb.Append(string.Format("Pièce [{0},{1},{2}] - Axe : {3} | Couleur : {4}\n", valX, valY, valZ,
                                                                                                   cubeATester[valX, valY, valZ][i].Axe,
                                                                                                   cubeATester[valX, valY, valZ][i].Couleur));
                }
            }
            // A piece with no coloured face is reported as a centre piece.
            if (sb.Length == 0)
            {
                sb.Append(string.Format("Pièce [{0},{1},{2}] - Pièce centrale.\n", valX, valY, valZ));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Le choix de l'utilisateur d'obtenir la liste de mouvements sur le cube
        /// </summary>
        /// <param name="cube">Le cube sur le quel se trouve la liste</param>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string AfficherListeMouvements(Cube cube)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < cube.NbMouvementsExecutes; i++)
            {
                sb.Append(string.Format("{0}.\tAxe : {1} | {2} | {3}\n", i + 1,
                                           cube[i].AxeABloquer,
                                           cube[i].ValeurDeBlocage,
                                           cube[i].SensDuMouvement));
                if (i % 10 == 9) sb.Append("\n");
            }

            // An empty history produces only this message.
            if (cube.NbMouvementsExecutes == 0) sb.Append("La liste de mouvements est vide.\n");

            return sb.ToString();
        }

        /// <summary>
        /// Le choix de l'utilisateur d'obtenir l'état du cube
        /// </summary>
        /// <param name="cube">Le cube d'où il faut obtenir l'état</param>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string AfficherEtat(Cube cube)
        {
            string estOuPas = cube.EstResolu ? "est" : "n'est pas";

            return "Le cube " + estOuPas + " résolu.\n";
        }

        /// <summary>
        /// Le choix de l'utilisateur d'obtenir les statistiques de résolution du cube
        /// </summary>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string AfficherStatsResolution()
        {
            // Statistics are limited to sizes 2 and 3.
            int tailleTest = LireEntier("Taille du cube à tester? ", 2, 3);
            int nbTests = LireEntier("Résoudre combien de fois pour les statistiques? ", 1, 9999);

            int nbBase = 0;
            int nbMouvementsActuel = 0;
            int nbMouvementsMin = 0;
            int nbMouvementsMax = 0;
            int nbMouvementsTotal = 0;

            for (int i = 0; i < nbTests; i++)
            {
                Cube cubeTest = new Cube(tailleTest);
                cubeTest.Melanger();
                // The scramble length is subtracted so each sample counts only the solving turns.
                nbBase = cubeTest.NbMouvementsExecutes;
                cubeTest.Resoudre(true, true);
                nbMouvementsActuel = cubeTest.NbMouvementsExecutes - nbBase;

                // The first sample seeds both min and max, so starting them at 0 cannot skew the
                // minimum.
                if (i == 0 || nbMouvementsActuel < nbMouvementsMin) nbMouvementsMin = nbMouvementsActuel;
                if (i == 0 || nbMouvementsActuel > nbMouvementsMax) nbMouvementsMax = nbMouvementsActuel;

                nbMouvementsTotal += nbMouvementsActuel;
                // Prints the count every 100 solves and a dot otherwise, e.g. ".........100" as
                // progress.
                if (i % 100 == 99)
                    Console.Write(i + 1);
                else
                    Console.Write('.');
            }

            // The average uses integer division and is truncated, e.g. 1005 total over 10 solves
            // shows 100; nbTests is at least 1, so there is no division by zero.
            return string.Format("Le programme résout le cube de taille {0} en:\n", tailleTest) +
                   string.Format("\t- {0} mouvements min;\n", nbMouvementsMin) +
                   string.Format("\t- {0} mouvements max;\n", nbMouvementsMax) +
                   string.Format("\t- {0} mouvements en moyenne.\n", nbMouvementsTotal / nbTests);
        }

        /// <summary>
        /// Le choix de l'utilisateur de sauvegarder le cube
        /// </summary>
        /// <param name="cube">Le cube à sauvegarder</param>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string Sauvegarder(Cube cube)
        {
            string nom = LireString("Nom de la sauvegarde?");
            // The save goes to the application's base directory; the message assumes the file name
            // is the name plus ".cube".
            cube.Sauvegarder(AppDomain.CurrentDomain.BaseDirectory, nom);

            return string.Format("Cube sauvegardé dans {0}.cube.\n", nom);
        }

        /// <summary>
        /// Le choix de l'utilisateur de charger un cube
        /// </summary>
        /// <returns>Le message à afficher à l'usager</returns>
        private static string Charger()
        {
            //Charger
            string nom = LireString("Nom de la sauvegarde à charger?");
            try
            {
                // The static cube is replaced only when loading succeeds; a missing save leaves
                // the current cube unchanged.
                cube = Cube.Charger(AppDomain.CurrentDomain.BaseDirectory, nom);
                return string.Format("Sauvegarde {0}.cube chargée.\n", nom);
            }
            catch (SauvegardeInexistanteException)
            {
                return string.Format("Sauvegarde {0}.cube inexistante. Le cube n'est pas chargé.\n", nom);
            }
        }

        #endregion

        #region Méthodes affichage menu

        /// <summary>
        /// Affiche une option de menu
        /// </summary>
        /// <param name="opt">Le numéro de l'option</param>
        private static void AfficherOptionMenu(OptionMenu opt)
        {
            // Prints the option name followed by the number to type.
            Console.Write(string.Format("{0} : {1}", opt, (int)opt));
        }

        /// <summary>
        /// Affiche le menu au complet
        /// </summary>
        /// <param name="message">Le message à afficher en plus du menu</param>
        private static void AfficherMenu(string message)
        {
            // The display order follows this array, not the enum; an option missing here is never
            // shown but can still be chosen by number.
            OptionMenu[] optionsMenuActif = new OptionMenu[]
            {
                OptionMenu.CreerCube, OptionMenu.Melanger, OptionMenu.Resoudre, OptionMenu.AjouterMouvement, OptionMenu.DefaireMouvement,
                OptionMenu.Tester, OptionMenu.AfficherListeMouvements, OptionMenu.AfficherEtat, OptionMenu.AfficherStatsResolution,
                OptionMenu.Sauvegarder, OptionMenu.Charger, OptionMenu.Quitter
            };

            // The screen is cleared before each redraw, so only the latest message stays visible.
            Console.Clear();
            Console.WriteLine(header);
            Console.WriteLine(message);

            Console.Write("| ");
            for (int i = 0; i != optionsMenuActif.Length; i++)
            {
                AfficherOptionMenu(optionsMenuActif[i]);
                Console.Write(" | ");
                // Starts a new row after every fifth option.
                if (i % 5 == 4)
                {
                    Console.Write("\n| ");
                }
            }
            Console.WriteLine("\n");
        }

        #endregion

        /// <summary>
        /// Lire le choix de l'usager de l'option du menu
        /// </summary>
        /// <returns>L'option du menu choisie</returns>
        private static OptionMenu LireOptionMenu()
        {
            // Quitter is the last option, so it is the upper bound.
            return (OptionMenu)LireEntier("Votre choix? ", 0, (int)OptionMenu.Quitter);
        }

        /// <summary>
        /// Traiter le choix du menu
        /// </summary>
        /// <param name="choix">Le choix du menu</param>
        /// <param name="cube">Le cube sur lequel les traitements sont fait</param>
        /// <returns>Le résultat du traitement</returns>
        private static string Traiter(OptionMenu choix, Cube cube)
        {
            string message;

            switch (choix)
            {
                case OptionMenu.CreerCube:
                    message = CreerCube();
                    break;
                case OptionMenu.Melanger:
                    message = Melanger(cube);
                    break;
                case OptionMenu.Resoudre:
                    message = Resoudre(cube);
                    break;
                case OptionMenu.AjouterMouvement:
                    message = FaireMouvement(cube);
                    break;
                case OptionMenu.DefaireMouvement:
                    message = DefaireMouvement(cube);
                    break;
                case OptionMenu.Tester:
                    message = FaireTests(cube);
                    break;
                case OptionMenu.AfficherListeMouvements:
                    message = AfficherListeMouvements(cube);
                    break;
                case OptionMenu.AfficherEtat:
                    message = AfficherEtat(cube);
                    break;
                case OptionMenu.AfficherStatsResolution:
                    message = AfficherStatsResolution();
                    break;
                case OptionMenu.Sauvegarder:
                    message = Sauvegarder(cube);
                    break;
                case OptionMenu.Charger:
                    message = Charger();
                    break;
                // Reached only by a value with no case above; Quitter is handled by the loop in
                // Main and never reaches here.
                default:
                    message = string.Format("Vous avez choisi {0}", choix);
                    break;

            }

            return message;
        }
    }
}
