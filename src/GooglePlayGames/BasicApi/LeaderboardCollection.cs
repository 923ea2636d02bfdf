namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Enumeration for specifying if the leaderboard is for public or social scores (or both).
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// For leaderboards that show a user his or her public scores.
        /// </summary>
        Public = 1,

        /// <summary>
        /// For creating leaderboards displaying only scores from the user's social circle.
        /// </summary>
        Social = 2
    }
}
