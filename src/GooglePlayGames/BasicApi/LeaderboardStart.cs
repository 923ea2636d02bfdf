namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration for specifying default leaderboard behavior.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// The default behavior is top scores.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// The default behavior is player centered.
        /// </summary>
        PlayerCentered = 2
    }
}
