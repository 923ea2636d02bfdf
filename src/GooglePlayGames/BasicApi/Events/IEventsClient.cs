using System;
using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Interface for the Event service.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events.
        /// </summary>
        /// <remarks>
        /// Use the <code>DataSource</code> parameter to specify where to load the events from (cache
        /// or network).
        /// </remarks>
        /// <param name='callback'>Callback.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches a single event.
        /// </summary>
        /// <remarks>
        /// Use the <code>DataSource</code> parameter to specify where to load the event from (cache
        /// or network).
        /// </remarks>
        /// <param name='eventId'>The event Id to look for.</param>
        /// <param name='callback'>Callback to run when the event is returned.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increment this event by the specified amount.
        /// </summary>
        /// <remarks>
        /// If the event does not exist, this method is a no-op.
        /// </remarks>
        /// <param name='eventId'>The Id of the event to increment.</param>
        /// <param name='stepsToIncrement'>The amount to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
