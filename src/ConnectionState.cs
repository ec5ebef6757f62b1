using UnityEngine;


/// <summary>
/// Values follow declaration order, so inserting a member shifts every later value.
/// </summary>
public enum ConnectionState
{
    /// <summary>Not connected but not trying to connect either.</summary>
    Disconnected,

    /// <summary>Trying to connect to the photon server.</summary>
    Connecting,

    /// <summary>Connected to a photon server (not defined which one).</summary>
    Connected,

    /// <summary>The client is disconnecting from a server (to connect to another maybe).</summary>
    Disconnecting,

    /// <summary>Client app state: Initializing (Unity Start or OnLevelWasLoaded).</summary>
    InitializingApplication
}
