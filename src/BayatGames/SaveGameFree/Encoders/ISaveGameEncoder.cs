namespace BayatGames.SaveGameFree.Encoders
{

    /// <summary>
    /// Save Game Encoder Interface.
    /// </summary>
    public interface ISaveGameEncoder
    {

        /// <summary>
        /// Encodes the specified string.
        /// </summary>
        /// <param name="input">Input.</param>
        /// <param name="password">Password.</param>
        string Encode( string input, string password );
        /// <summary>
        /// Decodes the specified string.
        /// </summary>
        /// <param name="input">Input.</param>
        /// <param name="password">Password.</param>
        string Decode( string input, string password );

    }

}
