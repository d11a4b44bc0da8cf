// Stand-in for Photon PUN's PhotonNetwork: one in-process room, no server. The local player is
// actor 1 and the master client; the host plays actor 2 through the hooks at the end. Not PUN.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PhotonNetwork
{
    public const int LocalActor = 1;
    private const int RemoteActor = 2;

    private static readonly Dictionary<int, int> lastViewNumber = new Dictionary<int, int>();
    private static readonly List<PhotonPlayer> others = new List<PhotonPlayer>();
    private static bool inRoom;

    public static IPunPrefabPool PrefabPool;

    public static ConnectionState connectionStateDetailed { get; private set; }

    /// <summary>The local player is the master client.</summary>
    public static bool isMasterClient => true;

    public static PhotonPlayer[] playerList
    {
        get
        {
            if (!inRoom)
            {
                return new PhotonPlayer[0];
            }
            return new[] { new PhotonPlayer(LocalActor, null) }.Concat(others).ToArray();
        }
    }

    /// <summary>
    /// Connects at once and with no callback; in PUN the connection is asynchronous and the game
    /// version goes to the server.
    /// </summary>
    public static bool ConnectUsingSettings(string gameVersion)
    {
        connectionStateDetailed = ConnectionState.Connected;
        return true;
    }

    public static void Disconnect()
    {
        inRoom = false;
        connectionStateDetailed = ConnectionState.Disconnected;
        Engine.SendMessage("OnDisconnectedFromPhoton");
    }

    /// <summary>
    /// OnJoinedRoom runs before this returns; in PUN the join completes later, once the server
    /// answers.
    /// </summary>
    public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        if (connectionStateDetailed != ConnectionState.Connected)
        {
            Debug.Log("JoinOrCreateRoom failed: not connected");
            return false;
        }
        inRoom = true;
        lastViewNumber.Clear();
        Debug.Log("Joined room " + roomName + " (visible " + roomOptions.isVisible + ", max players " + roomOptions.maxPlayers + ")");
        Engine.SendMessage("OnJoinedRoom");
        return true;
    }

    /// <summary>
    /// The group argument is ignored here; PUN puts the new object's view in that interest group.
    /// </summary>
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        return InstantiateFor(LocalActor, prefabName, position, rotation);
    }

    private static GameObject InstantiateFor(int actor, string prefabName, Vector3 position, Quaternion rotation)
    {
        GameObject gameObject = PrefabPool.Instantiate(prefabName, position, rotation);
        PhotonView view = gameObject.GetComponent<PhotonView>();
        lastViewNumber.TryGetValue(actor, out int number);
        lastViewNumber[actor] = ++number;
        view.ownerId = actor;
        view.viewID = actor * 1000 + number;
        gameObject.SetActive(true);
        return gameObject;
    }

    private static PhotonView Find(int viewID)
    {
        return Engine.Objects.Select(o => o.GetComponent<PhotonView>()).FirstOrDefault(v => v != null && v.viewID == viewID);
    }

    // Hooks for the host, which plays the other player.

    public static void Reset()
    {
        lastViewNumber.Clear();
        others.Clear();
        inRoom = false;
        connectionStateDetailed = ConnectionState.Disconnected;
    }

    /// <summary>Another player joins the room, or is in it when the local player joins.</summary>
    public static void AddRemotePlayer(string name)
    {
        others.Add(new PhotonPlayer(RemoteActor, name));
    }

    public static GameObject InstantiateRemote(string prefabName)
    {
        return InstantiateFor(RemoteActor, prefabName, new Vector3(0, 0, 0), Quaternion.identity);
    }

    public static bool ReceiveRpc(int viewID, string methodName, object[] parameters)
    {
        PhotonView view = Find(viewID);
        view?.Receive(methodName, parameters);
        return view != null;
    }

    public static bool ReceiveSerializeView(int viewID, params object[] data)
    {
        PhotonView view = Find(viewID);
        if (view != null)
        {
            Engine.SendMessage("OnPhotonSerializeView", new PhotonStream(false, data), view.gameObject);
        }
        return view != null;
    }
}
