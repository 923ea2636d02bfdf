namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Members start at 1, so the default value 0 matches no member.
    /// </summary>
    public enum EventVisibility
    {
        /**
          * This event is not in the default view for clients that load events.
          */

        Hidden = 1,

        /**
          * This event is in the default view for clients that load events.
          */

        Revealed = 2
    }
}
