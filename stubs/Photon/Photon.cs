// Stand-in for the Photon Unity Networking (PUN) client and its cloud. The cloud is a plain
// in-process one: rooms with players. Callbacks reach every script by message a frame later, as PUN
// does; other audience members (peers) are added by the player.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object> { }
}

public enum PhotonLogLevel { ErrorsOnly, Informational, Full }

public class PhotonPlayer
{
	public readonly int ID;
	public string name;
	public readonly bool isLocal;
	public PhotonPlayer(bool isLocal, int id, string name) { this.isLocal = isLocal; ID = id; this.name = name; }
	public override string ToString() { return "#" + ID.ToString("00") + " '" + name + "'"; }
}

/// <summary>Names the component whose OnPhotonSerializeView sends or receives this object's state.</summary>
public class PhotonView : UnityEngine.MonoBehaviour
{
	public bool isMine;
	public PhotonPlayer owner;
	public UnityEngine.MonoBehaviour observed;
	/// <summary>What the observed component last wrote, as the cloud received it.</summary>
	public object[] lastSent;
}

public class PhotonStream
{
	readonly Queue<object> data;
	public PhotonStream(bool write, IEnumerable<object> incoming)
	{
		isWriting = write;
		data = new Queue<object>(incoming ?? new object[0]);
	}
	public bool isWriting { get; private set; }
	public void SendNext(object obj) { data.Enqueue(obj); }
	public object ReceiveNext() { return data.Dequeue(); }
	internal object[] ToArray() { return data.ToArray(); }
}

public struct PhotonMessageInfo
{
	public PhotonPlayer sender;
	public double timestamp;
}

public class PhotonRoom
{
	public string name;
	public bool visible, open;
	public int maxPlayers;
	public readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
}

public static class PhotonNetwork
{
	public static PhotonLogLevel logLevel;
	public static bool connected { get; private set; }
	public static string gameVersion;
	public static PhotonRoom room;
	/// <summary>The cloud's rooms.</summary>
	public static List<PhotonRoom> rooms = new List<PhotonRoom>();
	/// <summary>What PhotonNetwork.Instantiate may create, by prefab name (Unity's Resources).</summary>
	public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	/// <summary>Where a peer's avatar sits; the player sets it.</summary>
	public static Func<PhotonPlayer, Vector3> peerSeat = p => Vector3.zero;
	public static string peerPrefab = "SittingViewer1";

	static PhotonPlayer local = new PhotonPlayer(true, 1, string.Empty);
	static int nextId = 1;
	static readonly List<KeyValuePair<int, Action>> scheduled = new List<KeyValuePair<int, Action>>();
	static readonly List<KeyValuePair<PhotonPlayer, GameObject>> networkObjects = new List<KeyValuePair<PhotonPlayer, GameObject>>();
	static readonly Dictionary<PhotonPlayer, Quaternion> pendingTurns = new Dictionary<PhotonPlayer, Quaternion>();

	public static void Reset()
	{
		connected = false;
		room = null;
		rooms = new List<PhotonRoom>();
		prefabs = new Dictionary<string, GameObject>();
		local = new PhotonPlayer(true, 1, string.Empty);
		nextId = 1;
		scheduled.Clear();
		networkObjects.Clear();
		pendingTurns.Clear();
	}

	public static string playerName { get { return local.name; } set { local.name = value; } }
	public static PhotonPlayer[] playerList { get { return room == null ? new[] { local } : room.players.ToArray(); } }

	public static bool ConnectUsingSettings(string version)
	{
		gameVersion = version;
		Later(() => { connected = true; Engine.Broadcast("OnJoinedLobby", null); });
		return true;
	}

	public static void Disconnect()
	{
		LeaveRoom();
		connected = false;
		Later(() => Engine.Broadcast("OnDisconnectedFromPhoton", null));
	}

	public static bool JoinRandomRoom()
	{
		Later(() =>
		{
			PhotonRoom r = rooms.FirstOrDefault(x => x.visible && x.open && x.players.Count < x.maxPlayers);
			if (r == null) Engine.Broadcast("OnPhotonRandomJoinFailed", null);
			else Join(r);
		});
		return true;
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		Later(() =>
		{
			if (rooms.Any(x => x.name == roomName)) { Engine.Broadcast("OnPhotonCreateRoomFailed", null); return; }
			var r = new PhotonRoom { name = roomName, visible = isVisible, open = isOpen, maxPlayers = maxPlayers };
			rooms.Add(r);
			Engine.Broadcast("OnCreatedRoom", null);
			Join(r);
		});
		return true;
	}

	static void Join(PhotonRoom r)
	{
		local = new PhotonPlayer(true, nextId++, local.name);
		r.players.Add(local);
		room = r;
		foreach (PhotonPlayer p in r.players) if (!p.isLocal) SpawnPeer(p);
		Engine.Broadcast("OnJoinedRoom", null);
	}

	static void LeaveRoom()
	{
		if (room == null) return;
		room.players.Remove(local);
		if (room.players.Count == 0) rooms.Remove(room);
		room = null;
		foreach (var pair in networkObjects) UnityEngine.Object.Destroy(pair.Value);
		networkObjects.Clear();
	}

	/// <summary>
	/// The group argument is ignored in this stub, while PUN gives it to the new object's views as
	/// their interest group.
	/// </summary>
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		GameObject go = Spawn(prefabName, position, rotation, local);
		if (go == null) Debug.LogError("Failed to Instantiate prefab: " + prefabName);
		return go;
	}

	static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, PhotonPlayer owner)
	{
		GameObject prefab;
		if (room == null || !prefabs.TryGetValue(prefabName, out prefab)) return null;
		var go = (GameObject)UnityEngine.Object.Instantiate(prefab, position, rotation);
		foreach (PhotonView v in go.GetComponentsInChildren<PhotonView>()) { v.isMine = owner.isLocal; v.owner = owner; }
		networkObjects.Add(new KeyValuePair<PhotonPlayer, GameObject>(owner, go));
		return go;
	}

	/// <summary>A peer's avatar is named after the peer, so that the player can tell it from ours.</summary>
	static void SpawnPeer(PhotonPlayer p)
	{
		GameObject avatar = Spawn(peerPrefab, peerSeat(p), Quaternion.identity, p);
		if (avatar != null) avatar.name = "peer " + p.name;
	}

	/// <summary>A peer joins the room we are in (or, before we join, the first room, which it creates when there is none).</summary>
	public static PhotonPlayer AddPeer(string name)
	{
		PhotonRoom r = room ?? rooms.FirstOrDefault();
		if (r == null) { r = new PhotonRoom { name = "room of " + name, visible = true, open = true, maxPlayers = 10 }; rooms.Add(r); }
		var p = new PhotonPlayer(false, nextId++, name);
		r.players.Add(p);
		if (r == room)
		{
			SpawnPeer(p);
			Later(() => Engine.Broadcast("OnPhotonPlayerConnected", p));
		}
		return p;
	}

	public static PhotonPlayer FindPeer(string name)
	{
		return rooms.SelectMany(r => r.players).FirstOrDefault(p => !p.isLocal && p.name == name);
	}

	public static void RemovePeer(PhotonPlayer p)
	{
		PhotonRoom r = rooms.FirstOrDefault(x => x.players.Contains(p));
		if (r == null) return;
		r.players.Remove(p);
		foreach (var pair in networkObjects.Where(x => x.Key == p).ToArray())
		{
			UnityEngine.Object.Destroy(pair.Value);
			networkObjects.Remove(pair);
		}
		if (r == room) Later(() => Engine.Broadcast("OnPhotonPlayerDisconnected", p));
		else if (r.players.Count == 0) rooms.Remove(r);
	}

	/// <summary>The peer's head turn reaches its avatar with the next serialisation (sent on change, as PUN's delta compression does).</summary>
	public static void TurnPeer(PhotonPlayer p, Quaternion rotation) { pendingTurns[p] = rotation; }

	static void Later(Action action)
	{
		scheduled.Add(new KeyValuePair<int, Action>(Time.frameCount + 1, action));
		Engine.AfterFrame -= Pump;
		Engine.AfterFrame += Pump;
	}

	static void Pump()
	{
		foreach (var item in scheduled.Where(x => x.Key <= Time.frameCount).ToArray())
		{
			scheduled.Remove(item);
			item.Value();
		}
		if (room == null || Time.frameCount % 5 != 0) return;
		// About ten times a second: own views are written, peers' pending turns are read.
		foreach (var pair in networkObjects.Where(x => x.Value).ToArray())
			foreach (PhotonView v in pair.Value.GetComponentsInChildren<PhotonView>())
			{
				if (v.observed == null) continue;
				// Here the timestamp is the local game time, while PUN gives the time the state
				// was sent by the server's clock.
				var info = new PhotonMessageInfo { sender = pair.Key, timestamp = Time.time };
				if (v.isMine)
				{
					var stream = new PhotonStream(true, null);
					v.observed.SendMessage("OnPhotonSerializeView", new object[] { stream, info });
					v.lastSent = stream.ToArray();
				}
				else if (pendingTurns.ContainsKey(pair.Key))
					v.observed.SendMessage("OnPhotonSerializeView", new object[] { new PhotonStream(false, new object[] { pendingTurns[pair.Key] }), info });
			}
		pendingTurns.Clear();
	}
}
