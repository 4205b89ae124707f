using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Gère la sauveagarde et le chargement de CubeData entre différentes sessions d'exécution du logiciel.
/// </summary>
public static class SystemeSauvegarde
{
    /// <summary>
    /// Files go into this folder under debutPath, as &lt;name&gt;.cube.
    /// </summary>
    private const string DossierSauvegardes = "Sauvegardes";
    private const string ExtensionFichier = "cube";

    /// <summary>
    /// Limite les types pouvant être reconstruits lors du chargement d'une sauvegarde.
    /// </summary>
    private sealed class LieurTypesSauvegarde : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Looks up the type without throwing, so an unknown name gives null and is rejected
            // below.
            Type type = Type.GetType(typeName + ", " + assemblyName, false);

            // Only types from the CubeData assembly, primitives and strings can be built from a
            // file. Anything else throws SerializationException.
            if (type == null || !EstTypeAutorise(type))
            {
                throw new SerializationException("Type non autorisé dans une sauvegarde : " + typeName);
            }

            return type;
        }

        private static bool EstTypeAutorise(Type type)
        {
            while (type.IsArray) type = type.GetElementType();

            return type.Assembly == typeof(CubeData).Assembly || type.IsPrimitive || type == typeof(string);
        }
    }

    private static string CheminSauvegardes (string debutPath)
    {
        // Produces debutPath + separator + "Sauvegardes" + separator. No separator is trimmed from
        // debutPath.
        return debutPath + Path.DirectorySeparatorChar + DossierSauvegardes + Path.DirectorySeparatorChar;
    }

    /// <summary>
    /// sauvegarder l'état d'un cube.
    /// </summary>
    /// <param name="cube">Le Cube auquel on désire sauvegarder l'état.</param>
    /// <param name="debutPath">Le chemin hors du répertoire où sauvegarder, ex. @"C:\Users\User" </param>
    /// <param name="nomSauvegarde"> Le nom de la sauvegarde </param>
    public static void SauvegarderCube(Cube cube, string debutPath, string nomSauvegarde)
    {
        //Si le chemin de sauvegarde n'existe pas, on le crée.
        if (!Directory.Exists(CheminSauvegardes(debutPath)))
        {
            // Creates the folder first; opening the file in a missing folder would throw.
            Directory.CreateDirectory(CheminSauvegardes(debutPath));
        }

        BinaryFormatter serializeur = new BinaryFormatter();
        // FileMode.Create replaces a save with the same name.
        using FileStream fichierSauvegarde = new FileStream(ObtenirCheminSauvegarde(debutPath, nomSauvegarde),
                                                      FileMode.Create);

        CubeData cubeData = new CubeData(cube);

        serializeur.Serialize(fichierSauvegarde, cubeData);
        fichierSauvegarde.Close();
    }

    /// <summary>
    /// Retourne les données sauvegardées sur le cube de la sauvegarde demandée.
    /// </summary>
    /// <param name="debutPath">Le chemin hors du répertoire où sauvegarder, ex. @"C:\Users\User" </param>
    /// <param name="nomSauvegarde"> Le nom de la sauvegarde </param>
    /// <returns> Le CubeData correspondant à la sauvegarde donnée. </returns>
    public static CubeData ChargerCube (string debutPath, string nomSauvegarde)
    {
        string cheminSauvegarde = ObtenirCheminSauvegarde(debutPath, nomSauvegarde);
        if (!File.Exists(cheminSauvegarde))
        {
            throw new SauvegardeInexistanteException();
        }

        BinaryFormatter serializeur = new BinaryFormatter();
        // Type filtering must be set before Deserialize runs.
        serializeur.Binder = new LieurTypesSauvegarde();
        using FileStream fichierSauvegarde = new FileStream(cheminSauvegarde, 
                                                      FileMode.Open);

        // The as cast gives null when the file holds another allowed type.
        CubeData cubeData = (serializeur.Deserialize(fichierSauvegarde)) as CubeData;
        fichierSauvegarde.Close();

        return cubeData;
    }

    private static string ObtenirCheminSauvegarde (string debutPath, string nomSauvegarde)
    {
        return SystemeSauvegarde.CheminSauvegardes(debutPath) + nomSauvegarde + "." + ExtensionFichier;
    }
}
