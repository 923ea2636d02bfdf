namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// This is the prototype for the delegate which will be invoked when an invitation is received.
    /// 
    /// This is the delegate type for use with the RealTimeMultiplayer.RegisterInvitationDelegate
    /// method.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
