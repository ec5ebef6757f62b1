using UnityEngine;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;


/// <summary>
/// Interface for PUN's OnPhotonSerialize.
/// If a script implements this one, it doesn't have to use the attribute [RPC] on OnPhotonSerializeContent.
/// </summary>
public interface IPunObservable
{
    /// <summary>Used by PhotonView's ObservingComponent feature.</summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
