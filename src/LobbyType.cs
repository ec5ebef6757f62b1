using ExitGames.Client.Photon;

// matches the byte-constants in Photon Cloud / Cluster Controller
public enum LobbyType : byte
{
    Default = 0,
    /// <summary>
    /// Value 1 is unused; keep 0 and 2 as they are.
    /// </summary>
    SqlLobby = 2,
}
