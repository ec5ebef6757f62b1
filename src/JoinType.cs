using UnityEngine;

/// <summary>Used internally to make sure this client does not connect to the Game Server before being authenticated on the Master Server.</summary>
internal enum JoinType
{
    /// <summary>
    /// Implicit values from 0 in declaration order; reordering changes them.
    /// </summary>
    CreateGame,
    JoinGame,
    JoinRandomGame,
    JoinOrCreateOnDemand,
}
