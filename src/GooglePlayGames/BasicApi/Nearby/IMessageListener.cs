namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// Notification type for connections.
    /// 
    /// This listener is called when a remote endpoint is connected and able to send data.  It is also called when
    /// a remote endpoint is disconnecting and a final onRemoteEndpointDisconnected event is received.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when a message is received from another endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        /// <param name="data">Data.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> is a reliable message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Raised when a remote endpoint disconnects the connection.
        /// </summary>
        /// <param name="remoteEndpointId">Remote endpoint identifier.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
