/*
 * Byte-backed matchmaking modes with explicit values zero through two.
 */
using ExitGames.Client.Photon;

public enum MatchmakingMode : byte
{
    FillRoom = 0,
    SerialMatching = 1,
    RandomMatching = 2
}
