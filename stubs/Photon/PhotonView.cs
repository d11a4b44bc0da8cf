// Stand-in for Photon PUN's PunRPC, Photon.MonoBehaviour, PhotonView, PhotonTargets, PhotonPlayer,
// PhotonStream, PhotonMessageInfo, RoomOptions and TypedLobby: in-process, no server. Not PUN.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView => GetComponent<PhotonView>();
    }
}

public enum PhotonTargets
{
    MasterClient,
    OthersBuffered,
    AllBufferedViaServer
}

public class PhotonView : UnityEngine.MonoBehaviour
{
    public int viewID;

    /// <summary>The owner's actor number; 0 for a scene view, which the master client owns.</summary>
    public int ownerId;

    public bool isMine => ownerId == 0 || ownerId == PhotonNetwork.LocalActor;

    public static PhotonView Get(Component component)
    {
        return component.GetComponent<PhotonView>();
    }

    /// <summary>
    /// Runs at once in this process: the local player is the master client and, for the targets
    /// that include everyone, one of them; the others have no client here.
    /// </summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target != PhotonTargets.OthersBuffered)
        {
            Receive(methodName, parameters);
        }
    }

    internal void Receive(string methodName, object[] parameters)
    {
        foreach (UnityEngine.MonoBehaviour script in gameObject.components.OfType<UnityEngine.MonoBehaviour>())
        {
            System.Reflection.MethodInfo method = Engine.Method(script.GetType(), methodName);
            if (method != null && method.IsDefined(typeof(PunRPC), false))
            {
                Engine.Call(script, methodName, parameters);
                return;
            }
        }
        Debug.Log("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with the [PunRPC]");
    }
}

public class PhotonPlayer
{
    public readonly int ID;
    public readonly string name;

    public PhotonPlayer(int id, string name)
    {
        ID = id;
        this.name = name;
    }
}

public class PhotonStream
{
    private readonly Queue<object> data;

    public PhotonStream(bool write, params object[] incoming)
    {
        isWriting = write;
        data = new Queue<object>(incoming);
    }

    public bool isWriting { get; }

    public void SendNext(object obj)
    {
        data.Enqueue(obj);
    }

    public object ReceiveNext()
    {
        return data.Dequeue();
    }
}

public class PhotonMessageInfo
{
}

public class RoomOptions
{
    public bool isVisible = true;
    public int maxPlayers;
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}
