using System.IO;
using System.Text;

namespace BayatGames.SaveGameFree.Serializers
{

    /// <summary>
    /// Save Game Serializer Interface.
    /// </summary>
    public interface ISaveGameSerializer
    {

        /// <summary>
        /// Serialize the object.
        /// </summary>
        /// <typeparam name="T">The object type.</typeparam>
        /// <param name="obj">Object to serialize.</param>
        /// <param name="stream">Stream to write.</param>
        /// <param name="encoding">Encoding.</param>
        void Serialize<T>( T obj, Stream stream, Encoding encoding );
        /// <summary>
        /// Deserialize the object.
        /// </summary>
        /// <typeparam name="T">The object type.</typeparam>
        /// <param name="stream">Stream to read.</param>
        /// <param name="encoding">Encoding.</param>
        T Deserialize<T>( Stream stream, Encoding encoding );

    }

}
