namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration for specifying leaderboard time span.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Daily leaderboard.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Weekly leaderboard.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// All time leaderboard.
        /// </summary>
        AllTime = 3
    }
}
