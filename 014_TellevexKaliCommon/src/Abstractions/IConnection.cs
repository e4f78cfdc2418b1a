using System;

namespace Tellevex.Kali.Common.Abstractions
{
    /// <summary>
    /// NotInitialized is the state before Initialize or Connect; ReConnected means the link dropped
    /// and was restored.
    /// </summary>
    public enum ConnectionState
    {
        NotInitialized,
        Connected,
        ReConnected,
        Disconnected
    }

    /// <summary>
    /// The IConnection represents a connection to an external service providing data to the application.
    /// </summary>
    public interface IConnection : IInitialize
    {
        /// <summary>
        /// Connect to the external service, for use by the Service. Optionally a user may be able to provide settings to define the
        /// connection manually.
        /// </summary>
        bool Connect(Action<ConnectionState> statusCallback);
        bool Disconnect();
        bool Reconnect();
        ConnectionState ConnectionState { get; }
        /// <summary>
        /// Check this before sending; ConnectionState gives the finer detail.
        /// </summary>
        bool IsConnected();
    }
}
