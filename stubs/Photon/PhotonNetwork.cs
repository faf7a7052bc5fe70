// Stand-in for Photon PUN 2 and the Photon cloud: rooms and players live in this process, callbacks go at once.
using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Realtime
{
    public class Player
    {
        public string NickName = "";
    }

    public class RoomOptions
    {
        public int MaxPlayers;
    }

    public class TypedLobby
    {
    }
}

namespace Photon.Pun
{
    public class PhotonView : Behaviour
    {
        /// <summary>
        /// A plain field set by Instantiate in this stub; in PUN, IsMine is read-only and follows
        /// the view's owner.
        /// </summary>
        public bool IsMine;
    }

    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnConnectedToMaster()
        {
        }

        public virtual void OnJoinRandomFailed(short returnCode, string message)
        {
        }

        public virtual void OnJoinedRoom()
        {
        }

        public virtual void OnPlayerEnteredRoom(Player newPlayer)
        {
        }
    }

    public static class PhotonNetwork
    {
        public static bool AutomaticallySyncScene;
        public static string GameVersion;
        public static bool IsConnected;
        public static Player LocalPlayer = new Player();
        public static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        private static List<Room> rooms = new List<Room>();
        private static Room room;

        private class Room
        {
            public int maxPlayers;
            public List<Player> players = new List<Player>();
        }

        public static Player[] PlayerList { get { return room == null ? new Player[0] : room.players.ToArray(); } }

        public static void ConnectUsingSettings()
        {
            IsConnected = true;
            // The callback runs at once, before ConnectUsingSettings returns; in PUN, connecting
            // takes time and OnConnectedToMaster comes in a later frame.
            Callback(c => c.OnConnectedToMaster());
        }

        public static void JoinRandomRoom()
        {
            Room open = rooms.FirstOrDefault(r => r.players.Count < r.maxPlayers);
            if (open == null)
            {
                Callback(c => c.OnJoinRandomFailed(32760, "No match found"));
            }
            else
            {
                Join(open);
            }
        }

        /// <summary>
        /// roomName and typedLobby are ignored here, unlike PUN, which names the room and lists it
        /// in that lobby.
        /// </summary>
        public static void CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
        {
            Room created = new Room { maxPlayers = roomOptions.MaxPlayers };
            rooms.Add(created);
            Join(created);
        }

        private static void Join(Room joined)
        {
            room = joined;
            room.players.Add(LocalPlayer);
            Callback(c => c.OnJoinedRoom());
        }

        public static void LeaveRoom(bool becomeInactive)
        {
            room.players.Remove(LocalPlayer);
            if (room.players.Count == 0)
            {
                rooms.Remove(room);
            }
            room = null;
        }

        /// <summary>
        /// Only clears IsConnected; PUN also leaves the room and calls OnDisconnected.
        /// </summary>
        public static void Disconnect()
        {
            IsConnected = false;
        }

        public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
        {
            GameObject instance = prefabs[prefabName]();
            instance.transform.position = position;
            instance.transform.rotation = rotation;
            instance.GetComponent<PhotonView>().IsMine = true;
            return instance;
        }

        public static void JoinRemotePlayer(string nickName)
        {
            Player remote = new Player { NickName = nickName };
            Room joined = room ?? rooms.FirstOrDefault(r => r.players.Count < r.maxPlayers);
            if (joined == null)
            {
                joined = new Room { maxPlayers = 11 };
                rooms.Add(joined);
            }
            joined.players.Add(remote);
            if (joined == room)
            {
                Callback(c => c.OnPlayerEnteredRoom(remote));
            }
        }

        private static void Callback(Action<MonoBehaviourPunCallbacks> call)
        {
            foreach (MonoBehaviourPunCallbacks target in Engine.objects.SelectMany(o => o.components).OfType<MonoBehaviourPunCallbacks>().Where(c => c.isActiveAndEnabled).ToList())
            {
                call(target);
            }
        }
    }
}
