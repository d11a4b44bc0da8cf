/*
 * Fills one row of a room list. On click, it joins or creates the named room when its status reads
 * Open, and otherwise tells the lobby that a game is in progress.
 */
using UnityEngine;

using UnityEngine.UI;

public class Row_Room_Container_Script : MonoBehaviour
{
    public Text Number, Name, Players, Status;
    public AudioSource audio;
    public AudioClip BriefCaseSound;
    public GoogleAnalyticsV4 googleAnalytics;
    void Start () 
    {
        googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
	}
	

    public void JoinRoomClick ()
    {

        googleAnalytics.LogScreen("Join Room Click");
        audio.PlayOneShot(BriefCaseSound);
        if(Status.text=="Open")
        {
        // If the room does not already exist, it is created hidden from the lobby list and capped
        // at two players.
        RoomOptions roomOptions = new RoomOptions() { isVisible = false, maxPlayers = 2 };
        PhotonNetwork.JoinOrCreateRoom(Name.text, roomOptions, TypedLobby.Default);
        }
        else
        {
            Lobby2ManagerScript.GameInProgressFlag = true; 
        }
    }


    public void SetNumber(string value)
    {
        // Concatenating with an empty string turns a null value into empty text.
        Number.text = string.Empty + value; 
    }

    public void SetName(string value)
    {
        Name.text = string.Empty + value;
    }

    public void SetPlayers(string value)
    {
        Players.text = string.Empty + value;
    }

    public void SetStatus(string value)
    {
        Status.text = string.Empty + value;
    }
}
