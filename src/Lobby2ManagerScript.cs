using UnityEngine;

/// <summary>
/// The lobby: connects to Photon, shows the game-in-progress panel when a row that isn't open is
/// clicked, and starts the multiplayer quiz once a room is joined.
/// </summary>
public class Lobby2ManagerScript : MonoBehaviour {

    private const string Version = "v0.0.1";
    public static bool GameInProgressFlag;
    public GameObject GameInProgressPanel;

	void Start () {
        PhotonNetwork.ConnectUsingSettings(Version);
	}

	void Update () {
        if (GameInProgressFlag == true)
        {
            GameInProgressPanel.SetActive(true);
            GameInProgressFlag = false;
        }
	}

    void OnJoinedRoom()
    {
        NetworkManagerDuringQuiz.MultiPlayerActivate = true;
        Application.LoadLevel("Level1");
    }
}
