using ExitGames.Client.Photon;


/// <summary>Collection of known authentication types.</summary>
public enum CustomAuthenticationType : byte
{

    Custom = 0,

    Steam = 1,

    Facebook = 2,

    /// <summary>
    /// None takes 255, the top byte value, apart from the real types.
    /// </summary>
    None = byte.MaxValue
}
