namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enum for specifying which data the load* calls in snapshot metadata will return.
    /// </summary>
    /// <remarks>
    /// If no data is available in the cache, the call may return a status code of 5XX.  Retrying
    /// the call with <code>ReadNetworkOnly</code> will block and return the most up-to-date data
    /// when it is available.
    /// </remarks>
    public enum DataSource
    {
        /// <summary>
        /// Should be used in most circumstances, where it is acceptable to load data from cache.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// This flag should only be used in advanced cases where data must be forced to come from
        /// the network.
        /// </summary>
        ReadNetworkOnly = 1
    }
}
