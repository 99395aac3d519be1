using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;

namespace BayatGames.SaveGameFree
{
    /// <summary>
    /// Save game path.
    /// </summary>
    public enum SaveGamePath
    {

        /// <summary>
        /// Persistent Data Path = Application.persistentDataPath
        /// Exmaple: drive:/users/username/Appdata/locallow/companyname/gamename/
        /// </summary>
        PersistentDataPath,
        /// <summary>
        /// Data Path = Application.dataPath
        /// </summary> 
        DataPath

    }

}
