namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Notification type for discovery events.
    /// 
    /// This listener is called by the nearby library when devices become discoverable and later when they are lost.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when an endpoint is discovered.
        /// </summary>
        /// <param name="discoveredEndpoint">The discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when an endpoint goes away and is no longer available.
        /// </summary>
        /// <param name="lostEndpointId">Endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
