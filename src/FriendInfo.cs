/// <summary>Used in PhotonPlayer, this class resembles info about a friend's online state and in which room he/she is.</summary>
public class FriendInfo
{
    /// <summary>The friend's name (as set in PhotonNetwork.playerName of that user).</summary>
    public string Name { get; protected internal set; }

    /// <summary>Friend's online state (Online/Offine).</summary>
    public bool IsOnline { get; protected internal set; }

    /// <summary>Room name if in a room, else string.Empty.</summary>
    public string Room { get; protected internal set; }

    /// <summary>Returns if the friend is currently in a room. Gets reset when isOnline == false.</summary>
    public bool IsInRoom
    {
        get { return this.IsOnline && !string.IsNullOrEmpty(this.Room); }
    }

    public override string ToString()
    {
        // Example: "Ann\t is: on master" when online but not in a room; "playing" when in a room;
        // "offline" otherwise.
        return string.Format("{0}\t is: {1}", this.Name, this.IsOnline ? (this.IsInRoom ? "playing" : "on master") : "offline");
    }
}
