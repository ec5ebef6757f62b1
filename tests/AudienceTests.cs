/*
 * Drives the multiplayer cinema scene through a Session, adds peers with commands such as "peer
 * 2", and checks both the log lines Run returns and the scene state that follows. Each test opens
 * its own Session in a using block, so the scene is disposed before the next test starts. Ours
 * finds our own avatar as the first object whose PhotonView reports isMine. The tests cover player
 * numbering and seats, the room settings when we create the room, join and leave logging, the seat
 * list across a restart, and how head rotation is sent and eased on remote avatars.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace CinemaTests
{
	public class AudienceTests
	{
		/// <summary>
		/// First throws InvalidOperationException when no object has a PhotonView marked isMine.
		/// The first GetComponent call only filters out objects that have no view, so the second
		/// one never runs on null.
		/// </summary>
		static GameObject Ours() { return Engine.AllObjects.First(go => go.GetComponent<PhotonView>() != null && go.GetComponent<PhotonView>().isMine); }

		[Fact]
		public void WithPeersOneAndTwoWeAreThreeAtSeatThreeAndPeerHeadsTurn()
		{
			using (var s = new Session("android", "cinema"))
			{
				// With peers 1 and 2 present, the log must name us player 3. Player 3 sits at
				// SeatCoordinates[2], since the index is one below the player number.
				var lines = s.Run("peer 1", "peer 2", "wait 2");
				Assert.Contains("My player name: 3", lines);
				GameObject ours = Ours();
				Assert.Equal(MultiplayerConnection.SeatCoordinates[2], ours.transform.position);
				Assert.True(ours.GetComponentInChildren<MoveHead>().enabled);
				// Every renderer under our avatar is off while MoveHead stays enabled, so our
				// model is hidden but its head still turns.
				Assert.All(ours.GetComponentsInChildren<Renderer>(), r => Assert.False(r.enabled));
				// After peer 2 turns by yaw 30 and pitch 0, a two-second wait lets its head
				// settle. The yaw is then compared to one decimal place.
				s.Run("peer 2 turn 30 0", "wait 2");
				Assert.Equal(30f, CinemaPlayer.Player.Named("peer 2/Head").transform.eulerAngles.y, 1);
			}
		}

		[Fact]
		public void AloneWeCreateTheRoomAndAreOneAtSeatOne()
		{
			using (var s = new Session("android", "cinema"))
			{
				// With no peers the random join fails and the log shows that refusal. We then
				// create the room and become player 1 at the first seat.
				var lines = s.Run("wait 1");
				Assert.Contains("Can't join random room!", lines);
				Assert.Contains("My player name: 1", lines);
				// The three room settings are compared as one array, so a single failure reports
				// all three values.
				Assert.Equal(new object[] { true, true, 10 }, new object[] { PhotonNetwork.room.visible, PhotonNetwork.room.open, PhotonNetwork.room.maxPlayers });
				Assert.Equal("0.1", PhotonNetwork.gameVersion);
				Assert.Equal(MultiplayerConnection.SeatCoordinates[0], Ours().transform.position);
				// The clone name only has to match one of the three SittingViewer prefabs.
				Assert.Matches("^SittingViewer[123]\\(Clone\\)$", Ours().name);
			}
		}

		[Fact]
		public void WithPeerTwoAloneWeAreThreeAndJoinsAndLeavesAreLogged()
		{
			using (var s = new Session("android", "cinema"))
			{
				// Peer 2 alone still makes us player 3, not 1.
				Assert.Contains("My player name: 3", s.Run("peer 2", "wait 1"));
				// The 0.1 second waits give the arrival of peer 5 and the departure of peer 2 time
				// to reach the log.
				var lines = s.Run("peer 5", "wait 0.1", "peer 2 leave", "wait 0.1");
				Assert.Contains(lines, l => l.StartsWith("OnPhotonPlayerConnected: ") && l.EndsWith("'5'"));
				Assert.Contains(lines, l => l.StartsWith("OnPhotonPlayerDisconnected: ") && l.EndsWith("'2'"));
				// Once peer 2 leaves, its object is gone from the scene and Named returns null.
				Assert.Null(CinemaPlayer.Player.Named("peer 2"));
			}
		}

		[Fact]
		public void KillClearsTheNamesAndEachStartAppendsTwentySeats()
		{
			using (var s = new Session("android", "cinema"))
			{
				s.Run("wait 1");
				// ToList copies the seats at this point. The copy is needed because
				// SeatCoordinates itself is checked again after the restart.
				var first = MultiplayerConnection.SeatCoordinates.ToList();
				Assert.Equal(20, first.Count);
				// KillConnection disconnects and empties playerNames but leaves the seat list
				// alone. The next StartConnection appends another twenty seats, so the list
				// becomes the first twenty repeated: 40 entries.
				MultiplayerConnection.KillConnection();
				Assert.Empty(MultiplayerConnection.playerNames);
				Assert.False(PhotonNetwork.connected);
				MultiplayerConnection.StartConnection();
				Assert.Equal(first.Concat(first), MultiplayerConnection.SeatCoordinates);
				// After the restart we are alone again and become player 1.
				Assert.Contains("My player name: 1", s.Run("wait 1"));
			}
		}

		[Fact]
		public void OurHeadCopiesTheGazeAndIsSentTenTimesASecond()
		{
			using (var s = new Session("android", "cinema"))
			{
				// Looking at MenuCube after the 3.1 second start turns the gaze. Our head must
				// then match MenuController2.OurPlayerRot within half a degree and be more than 10
				// degrees from identity, so the match is not just two untouched rotations.
				s.Run("wait 3.1", "look MenuCube", "wait 0.5");
				GameObject ours = Ours();
				Quaternion head = ours.GetComponentInChildren<MoveHead>().transform.rotation;
				Assert.InRange(Quaternion.Angle(MenuController2.OurPlayerRot, head), 0f, 0.5f);
				Assert.True(Quaternion.Angle(Quaternion.identity, head) > 10);
				var sent = ours.GetComponent<PhotonView>();
				// lastSent is cleared first, so after a 0.1 second wait a new send must have
				// happened. Its first element is the head rotation.
				sent.lastSent = null;
				s.Run("wait 0.1");
				Assert.InRange(Quaternion.Angle(head, (Quaternion)sent.lastSent[0]), 0f, 0.5f);
			}
		}

		[Fact]
		public void ARemoteHeadEasesATenthPerFrameWithoutRollAndLevelsEveryTwentyFiveSeconds()
		{
			using (var s = new Session("android", "cinema"))
			{
				// Peer 2 turns to Euler (10, 30, 0), and after 0.1 second the head's rotation
				// becomes the starting point for the easing check.
				s.Run("peer 2", "wait 1", "peer 2 turn 30 10", "wait 0.1");
				Transform head = CinemaPlayer.Player.Named("peer 2/Head").transform;
				Quaternion target = Quaternion.Euler(10, 30, 0), before = head.rotation;
				s.Run("wait 0.02");
				// One 0.02 second step must move the head a tenth of the way. From before, Lerp by
				// 0.1 toward the target is the expected rotation, within half a degree.
				Assert.InRange(Quaternion.Angle(Quaternion.Lerp(before, target, 0.1f), head.rotation), 0f, 0.5f);
				s.Run("wait 2");
				// After two more seconds the easing has converged to one decimal place, and roll
				// (z) stays at zero.
				Assert.Equal(0f, Quaternion.Angle(target, head.rotation), 1);
				Assert.Equal(0f, head.eulerAngles.z, 2);
				// The further 23 seconds carry the run past 25 seconds after the turn (0.1 + 0.02
				// + 2 + 23 = 25.12). By then the head must be back within a degree of identity.
				s.Run("wait 23");
				Assert.True(Quaternion.Angle(Quaternion.identity, head.rotation) < 1);
			}
		}

		[Fact]
		public void FriendInfoAndGetActiveTellTheirState()
		{
			// The properties are set by reflection. The text moves from offline to on master to
			// playing as Name, then IsOnline, then Room are set.
			var friend = new FriendInfo();
			typeof(FriendInfo).GetProperty("Name").SetValue(friend, "Ann");
			Assert.Equal("Ann\t is: offline", friend.ToString());
			typeof(FriendInfo).GetProperty("IsOnline").SetValue(friend, true);
			Assert.Equal("Ann\t is: on master", friend.ToString());
			typeof(FriendInfo).GetProperty("Room").SetValue(friend, "matinee");
			Assert.Equal("Ann\t is: playing", friend.ToString());

			var parent = new GameObject("parent");
			var child = new GameObject("child");
			child.transform.parent = parent.transform;
			// GetActive on the child follows its parent: disabling only the parent makes it false.
			Assert.True(child.GetActive());
			parent.SetActive(false);
			Assert.False(child.GetActive());
		}
	}
}
