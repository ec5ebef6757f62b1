/*
 * Connects to Photon, joins a random room or creates one, then gives the local player a numeric
 * name and spawns its avatar at the seat with that number. Connection state, the room's player
 * names and the chosen name live in static fields, so StartConnection and KillConnection work
 * without an instance. Photon's callbacks on this component drive the join steps: OnJoinedLobby,
 * then OnPhotonRandomJoinFailed if no room is found, then OnJoinedRoom.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiplayerConnection : MonoBehaviour 
{
	/// <summary>
	/// Names of the other players seen on join, plus the local name once chosen; KillConnection
	/// replaces it with an empty list.
	/// </summary>
	public static List<string> playerNames = new List<string>();
	/// <summary>
	/// Seat positions indexed by player name minus one, so name "1" sits at index 0.
	/// </summary>
	public static List<Vector3> SeatCoordinates = new List<Vector3>();
	/// <summary>
	/// Local player's numeric name as a string, "none" until one is chosen.
	/// </summary>
	public static string foundValue = "none";
	public static bool connectedToPhoton = false;

	public static string debugText;
    public static string debugTextLog;

	void Start () 
	{
		StartConnection();
	}
	
	/// <summary>
	/// Each call appends the seat list again; earlier entries keep their indexes, so lookups still
	/// use the first twenty.
	/// </summary>
	public static void StartConnection()
	{
		SeatCoordinates.Add(new Vector3(2.794171f, 3.842301f, -10.03889f));		// Special
		SeatCoordinates.Add(new Vector3(0.09434454f, 3.259246f, -8.700945f));	// Central
		SeatCoordinates.Add(new Vector3(-3.948977f, 1.510735f, -3.8292f));		// Corner
		SeatCoordinates.Add(new Vector3(1.444691f, 0.9250776f, -2.211522f));	// Corner
		SeatCoordinates.Add(new Vector3(-7.924374f, 1.501523f, -3.177616f));	// Corner
		SeatCoordinates.Add(new Vector3(-3.937911f, 3.259246f, -8.635147f));	// Special
		SeatCoordinates.Add(new Vector3(2.770609f, 2.091326f, -5.263077f));		// Aisle
		SeatCoordinates.Add(new Vector3(1.42251f, 2.091326f, -5.430496f));		// Aisle only Peek
		SeatCoordinates.Add(new Vector3(-9.237551f, 2.091326f, -4.447301f));	// Aisle
		SeatCoordinates.Add(new Vector3(2.774176f, 0.3469135f, -0.4432358f));	// Special
		SeatCoordinates.Add(new Vector3(5.398068f, 3.259246f, -7.986032f));		// Central
		SeatCoordinates.Add(new Vector3(0.09434454f, 1.507456f, -3.8945f));	// Central
		SeatCoordinates.Add(new Vector3(-3.929241f, 2.677283f, -7.026483f));	// Special
		SeatCoordinates.Add(new Vector3(5.385779f, 0.9135959f, -1.5863f));		// Special
		SeatCoordinates.Add(new Vector3(-5.276251f, 3.842301f, -10.03889f));	// Special		
		SeatCoordinates.Add(new Vector3(-5.280306f, 0.9250776f, -2.089751f));	// Special
		SeatCoordinates.Add(new Vector3(1.444691f, 2.674571f, -7.023975f));		// Special
		SeatCoordinates.Add(new Vector3(-3.936386f, 0.3469135f, -0.6357127f));	// Special
		SeatCoordinates.Add(new Vector3(-5.297263f, 2.677283f, -6.874594f));	// Special
		SeatCoordinates.Add(new Vector3(-7.927493f, 3.842301f, -9.583151f));	// Corner
		
		// Only starts connecting when not already connected; "0.1" is the game version string
		// Photon uses to keep clients of different versions apart.
		if(PhotonNetwork.connected != true)
		{
			PhotonNetwork.ConnectUsingSettings("0.1");
			connectedToPhoton = true;
		}	
		PhotonNetwork.logLevel = PhotonLogLevel.ErrorsOnly;
		
		debugText = "Started Connection";
		debugTextLog = debugText + "\r\n" + debugTextLog;
	}
	public static void KillConnection()
	{
		if(PhotonNetwork.connected == true)
		{
			Debug.Log("Kill Connection");
			
			PhotonNetwork.Disconnect();
			
			playerNames = new List<string>();
			foundValue = "none";
			connectedToPhoton = false;
			
			debugText = "Killed Connection";
			debugTextLog = debugText + "\r\n" + debugTextLog;
		}
	}

	void OnJoinedLobby()
	{
		// First step of the join chain: try a random room, and create the room named cineveo if
		// that fails.
		PhotonNetwork.JoinRandomRoom();
	}

	void OnPhotonRandomJoinFailed()
	{
		Debug.Log("Can't join random room!");
		// Creates a visible, open room allowing up to 10 players.
		PhotonNetwork.CreateRoom("cineveo", true, true, 10);
	}
	
	void OnPhotonJoinRoomFailed()
	{
		Debug.Log("Can't join CINEVEO room!");
	}
	
	void OnPhotonCreateRoomFailed()
	{
		Debug.Log("Can't create CINEVEO room!");
		// A failed create drops the connection and clears the name state.
		KillConnection();
	}		

	/// <summary>
	/// Collects remote names, picks the local name and spawns one avatar.
	/// </summary>
	void OnJoinedRoom()
	{
		// Populate the Player List
		for(int i=0;i<PhotonNetwork.playerList.Length;i++) 
		{			
			if(PhotonNetwork.playerList[i].isLocal == false)
			{
				playerNames.Add(PhotonNetwork.playerList[i].name);
			}	
		}
		
		Debug.Log("Users Online");	
		
		if(playerNames.Count < 1)
		{
			Debug.Log("No other users");	
		}
		else
		{
			Debug.Log("There are other users");	
		}		
		
		// Create My Player Name, from 1 to 24
		if(playerNames.Count < 1)
		{
			// Get a name to call me
			Debug.Log ("My player name: 1");
			PhotonNetwork.playerName = "1";
			playerNames.Add("1");
			foundValue = "1";
		}
		else
		{
			// Otherwise tries 2 to 24 in order and takes the first number no other player uses;
			// for example, others named "1" and "2" give "3". Number 1 is not reused here even if
			// free.
			bool isFound = false;
			bool isAvailable = false;
			
			for(int i=2;i<25;i++)
			{	
				for(int j = 0; j < playerNames.Count; j++)
				{
					if(playerNames[j] != i.ToString())
					{
						isAvailable = false;	
					}
					else
					{
						isAvailable = true;	
						break;
					}
				}
				
				if(isAvailable == false)
				{
					foundValue = i.ToString();
				
					Debug.Log ("Not Found: " + foundValue);	
					PhotonNetwork.playerName = foundValue;
					playerNames.Add(foundValue);
					Debug.Log ("My player name: " + foundValue);
					break;
				}
			}
		}		
		
		// Random.Range with int bounds excludes the maximum, so this picks prefab 1, 2 or 3.
		int charactersNumber = Random.Range(1, 4);
		Debug.Log(charactersNumber);
		
		if(charactersNumber == 1)
		{
			// Spawns at the seat for the chosen name, e.g. name "3" uses SeatCoordinates[2]. The
			// local copy gets head tracking enabled and all its renderers hidden on this client.
			GameObject our_player = PhotonNetwork.Instantiate("SittingViewer1", SeatCoordinates[int.Parse(foundValue)-1], Quaternion.identity, 0);	
			
			MoveHead headTransform = our_player.GetComponentInChildren<MoveHead>();
			headTransform.enabled = true;
			Renderer[] rendComponents = our_player.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rendComponents) 
			{
				r.enabled = false;
			}
		}
		else if(charactersNumber == 2)
		{
			GameObject our_player = PhotonNetwork.Instantiate("SittingViewer2", SeatCoordinates[int.Parse(foundValue)-1], Quaternion.identity, 0);	
			
			MoveHead headTransform = our_player.GetComponentInChildren<MoveHead>();
			headTransform.enabled = true;
			Renderer[] rendComponents = our_player.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rendComponents) 
			{
				r.enabled = false;
			}
		}
		else if(charactersNumber == 3)
		{
			GameObject our_player = PhotonNetwork.Instantiate("SittingViewer3", SeatCoordinates[int.Parse(foundValue)-1], Quaternion.identity, 0);	
			
			MoveHead headTransform = our_player.GetComponentInChildren<MoveHead>();
			headTransform.enabled = true;
			Renderer[] rendComponents = our_player.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rendComponents) 
			{
				r.enabled = false;
			}
		}					
	}
	 
	void OnPhotonPlayerConnected(PhotonPlayer player) 
	{
		Debug.Log("OnPhotonPlayerConnected: " + player);	
	}
	
	void OnPhotonPlayerDisconnected(PhotonPlayer player) 
	{
		Debug.Log("OnPhotonPlayerDisconnected: " + player);	
	}	
	
	private void OnGUI()
	{
	}		
}
