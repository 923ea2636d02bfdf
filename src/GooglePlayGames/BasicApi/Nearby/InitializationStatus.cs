namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Initialization status code for connecting to the Nearby service.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Everything went well.
        /// </summary>
        Success = 0,

        /// <summary>
        /// There was a problem, and the service was unable to continue..
        /// </summary>
        VersionUpdateRequired = 1,

        /// <summary>
        /// An internal error has been detected when trying to connect to the service.
        /// </summary>
        InternalError = 2
    }
}
