/*
 * Sets up the quiz screen when the scene wakes. It picks either a local offline canvas or a
 * networked player object, depending on multiplayer mode and player count, and logs the choice to
 * analytics. PlayerName scripts on the spawned player objects read and write the static join and
 * canvas flags that this class resets. On a connection failure or a disconnection, it hides every
 * canvas-tagged object and shows a failure panel. A button handler returns to the main menu.
 */
using UnityEngine;

public class NetworkManagerDuringQuiz : MonoBehaviour {

    private const string Version = "v0.0.1";
    public string PlayerPrefabName;
    /// <summary>
    /// These are static so that PlayerName scripts on other objects can set them. Awake clears the
    /// two join flags and CanvasCreated each time this object wakes.
    /// </summary>
    public static bool Player1Joined;
    public static bool Player2Joined;
    public static bool CanvasCreated;
    /// <summary>
    /// Awake does not reset this flag, so it keeps its last assigned value.
    /// </summary>
    public static bool MultiPlayerActivate;
    public GameObject OfflineCanvas;
    public GameObject ConnectionFailedPanel;
    public AudioSource audio;
    public AudioClip BriefCaseSound;
    public GoogleAnalyticsV4 googleAnalytics;

    void Awake()
    {
        googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
        CanvasCreated = false;
        PhotonView photonView = this.gameObject.GetComponent<PhotonView>(); 
        gameObject.name = "View" + photonView.viewID;
        Player1Joined = false;
        Player2Joined = false;

        if (MultiPlayerActivate)
        {
            PhotonPlayer[] AllPlayers = PhotonNetwork.playerList;
            // With only the local player in the room, the quiz runs on a local, non-networked
            // canvas. With two or more players, a networked Player object is spawned instead.
            if (AllPlayers.Length == 1)
            {
                Instantiate(OfflineCanvas, this.gameObject.transform.position, this.gameObject.transform.rotation);
                googleAnalytics.LogScreen("MultiPlayer with single person");
            }
            if (AllPlayers.Length > 1)
            {
                PhotonNetwork.Instantiate("Player", transform.position, transform.rotation, 0);
                googleAnalytics.LogScreen("MultiPlayer With Two Persons");
            }


        }
        if (!MultiPlayerActivate)
        {
            Instantiate(OfflineCanvas, this.gameObject.transform.position, this.gameObject.transform.rotation);
            googleAnalytics.LogScreen("Single Player During Quiz");
        }
    }
    void Start ()
    {
        
    }
    void Update ()
    {
        Debug.Log("Player 1 joined ==" + Player1Joined + " and Player 2 Joined ==" + Player2Joined);
        Debug.Log("CanvasCreated: " + CanvasCreated);
    }

    void OnFailedToConnectToPhoton()
    {

        
        GameObject[] AllCanvases;
        // FindGameObjectsWithTag returns only active objects, so canvases that are already hidden
        // are skipped.
        AllCanvases = GameObject.FindGameObjectsWithTag("Canvas");
        for (int i = 0; i < AllCanvases.Length; i++)
        {

            AllCanvases[i].SetActive(false);
        }

        ConnectionFailedPanel.SetActive(true);

    }

    void OnDisconnectedFromPhoton()
    {
        
        GameObject[] AllCanvases;
        AllCanvases = GameObject.FindGameObjectsWithTag("Canvas");
        for (int i = 0; i < AllCanvases.Length; i++)
        {

            AllCanvases[i].SetActive(false);
        }

        ConnectionFailedPanel.SetActive(true);

    }

    [PunRPC]
    public void InstantiateCanvas()
    {
        PhotonNetwork.Instantiate(PlayerPrefabName, transform.position, transform.rotation, 0);
        
    }
    

    void OnGUI()
    {
    }

    public void BackToMainMenuClick()
    {
        audio.PlayOneShot(BriefCaseSound);
        Application.LoadLevel("MainMenu");
    }


}
