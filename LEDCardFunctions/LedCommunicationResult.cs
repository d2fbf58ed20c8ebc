/*
 * How one exchange with the card ended. success and Success are one value under two names.
 */
namespace LEDCardFunctions
{
    public enum LedCommunicationResult
    {
        Success = 0,
        success = Success,
        /// <summary>
        /// The card answered with a status other than done.
        /// </summary>
        Fail,
        /// <summary>
        /// No reply came in time.
        /// </summary>
        TimeOut,
        /// <summary>
        /// There was no transport or it did not connect, so nothing was sent.
        /// </summary>
        NoConnection
    }
}
