namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Callback when a multi player match has changed.
    /// Match may be waiting for current player to take their turn, or have ended.
    /// Definitely something for you to look at.
    /// </summary>
    /// <param name="match"><c>TurnBasedMatch</c> the match that this event refers to.</param>
    /// <param name="shouldAutoLaunch">A boolean indicating whether you should launch this match automatically
    /// or not. If you have requested matches appear automatically using 
    /// <c>PlayGamesPlatform.InvokeIfMatchNotificationsPending()</c>, 
    /// this parameter will be set to true, indicating that you should
    /// pretend that the player selected this match from the notification UI. If not, it will be false, indicating
    /// that you needn't take immediate action because the user hasn't expressed interest in this match yet.</param>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
