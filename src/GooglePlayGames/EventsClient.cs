namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}

namespace GooglePlayGames.BasicApi.Events
{
    using System.Collections.Generic;

    /// <summary>
    /// Values start at 1, so default(EventVisibility) is 0, which matches no member.
    /// </summary>
    public enum EventVisibility
    {
        Hidden = 1,

        Revealed = 2,
    }

    /// <summary>
    /// Both fetches answer through callbacks. IncrementEvent takes an unsigned step count, so no
    /// negative step can be passed.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Loads the game events.
        /// </summary>
        /// <param name="source">Where to fetch the data from.</param>
        /// <param name="callback">The callback to invoke when the
        /// operation completes.</param>
        void FetchAllEvents(
            DataSource source,
            System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Loads the event.
        /// </summary>
        /// <param name="source">Where to fetch the data from.</param>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="callback">The callback to invoke when the
        /// operation completes.</param>
        void FetchEvent(
            DataSource source,
            string eventId,
            System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">Steps to increment the event.</param>
        void IncrementEvent(
            string eventId,
            uint stepsToIncrement);
    }
}
