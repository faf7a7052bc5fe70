/*
 * Connects to Photon with the game version and joins a random room, or creates one for up to 11
 * players when none is free. It then spawns the local "Player" prefab at a spawn point picked by
 * how many other players are already in the room. Spawn objects that are in use get deactivated,
 * and the keyboard object moves to the matching keyboard spawn. LogOut leaves the room,
 * disconnects and waits until the connection is closed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;

public class NetworkManager : MonoBehaviourPunCallbacks
{
    public string gameVersion = "1.0";

    private byte maxPlayersPerRoom = 11;

    Player[] allPlayer;

    public int numberInRoom =0;

    public GameObject[] Spawn;

    public GameObject[] Spawn_Keyboard;

    public GameObject keyboard;

    void Awake()
    {
        // With this set, clients load whatever scene the master client loads.
        PhotonNetwork.AutomaticallySyncScene = true;
    }

    // Start is called before the first frame update
    void Start()
    {
        PhotonNetwork.GameVersion = gameVersion;
        PhotonNetwork.ConnectUsingSettings();

    }

    public override void OnConnectedToMaster()
    {
        Debug.Log("pun connected");
        // Joining needs the master server connection first. If no room is available, PUN calls
        // OnJoinRandomFailed.
        PhotonNetwork.JoinRandomRoom();
    }

    public override void OnPlayerEnteredRoom(Player other)
    {
         Debug.Log("OnPlayerEnteredRoom() " + other.NickName);        

         // Deactivates the first N spawn points, where N is the current player count capped at
         // Spawn.Length. With 3 players, for example, Spawn[0] to Spawn[2] go off.
         int count=0;

         allPlayer= PhotonNetwork.PlayerList;

         foreach (Player player in allPlayer)
         {
            if (count<Spawn.Length)
            {
            Spawn[count++].SetActive(false);
            }
         }
    }

    public override void OnJoinRandomFailed(short returnCode, string message)
    {
        Debug.Log("PUN Basics Tutorial/Launcher:OnJoinRandomFailed() was called by PUN. No random room available, so we create one.\nCalling: PhotonNetwork.CreateRoom");

        PhotonNetwork.CreateRoom(null, new RoomOptions { MaxPlayers = maxPlayersPerRoom }, null);
    }

    public override void OnJoinedRoom()
    {
        Debug.Log("Joined room");

        allPlayer= PhotonNetwork.PlayerList;



        // Counts the other players. With 2 others already present, numberInRoom ends at 2, so the
        // player spawns at Spawn[2] and the keyboard moves to Spawn_Keyboard[2]. Both arrays need
        // more entries than there are other players.
        foreach (Player player in allPlayer)
         {
            if (player!=PhotonNetwork.LocalPlayer)
            {
            Spawn[numberInRoom].SetActive(false);
            numberInRoom++;
            }

         }

        // PhotonNetwork.Instantiate loads the prefab by name from a Resources folder and creates
        // it for every client in the room.
        PhotonNetwork.Instantiate("Player", Spawn[numberInRoom].transform.position, Spawn[numberInRoom].transform.rotation, 0);
        Spawn[numberInRoom].SetActive(false);

        keyboard.transform.position=Spawn_Keyboard[numberInRoom].transform.position;

    }

    public void LogOut()
    {
        StartCoroutine(DisconnectedCoroutine());

    }

    IEnumerator DisconnectedCoroutine()
    {
        PhotonNetwork.LeaveRoom(true);
        PhotonNetwork.Disconnect();

        // Yields one frame at a time until PUN reports the connection closed, and only then logs
        // the logout.
        while (PhotonNetwork.IsConnected)
        {
            yield return null;
        }

        Debug.Log("포톤 로그아웃");
    }
}
