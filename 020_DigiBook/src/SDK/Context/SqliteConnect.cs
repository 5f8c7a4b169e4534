namespace DigiBook.SDK.Context
{
    /// <summary>
    /// Connection settings of the local store that DigiSDKHandler.Init hands to DBEngine.Init.
    /// </summary>
    internal class SqliteConnect : Rostrum.BusinessContext.IConnect
    {
        public static SqliteConnect Instance { get; } = new SqliteConnect();

        /// <summary>
        /// No password: the local store is opened unencrypted (003 DBEngine has no encryption codec).
        /// </summary>
        public string DBAesPwd => null;
    }
}
