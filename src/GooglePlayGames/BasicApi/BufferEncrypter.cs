namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A function responsible for encrypting and decrypting save game data.
    /// </summary>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);
}
