namespace Omron.Drives.Comm.DirectManager
{
    using System;

    using Omron.Drives.Comm.MiddlewareProviderData;

    /// <summary>
    /// Interface for the direct manager component responsible
    /// on establishing connection using a specific connection type.
    /// </summary>
    public interface IDirectManager : IDisposable
    {
        /// <summary>
        /// The open.
        /// </summary>
        /// <returns>
        /// Validation if the connection has successfully applied.
        /// </returns>
        bool Open();

        /// <summary>
        /// The close.
        /// </summary>
        void Close();

        /// <summary>
        /// The send message through direct Manager.
        /// </summary>
        /// <param name="message">
        /// The message to be sent.
        /// </param>
        /// <returns>
        /// The response for the send message.
        /// </returns>
        CommMessage SendMessageAndReceive(CommMessage message);
    }
}
