/*
 * Shows a connection-failed panel when the network session is lost, either through the Photon
 * failure and disconnect callbacks or when every Canvas-tagged object vanishes after one had been
 * seen. The callbacks hide all canvases, which also keeps the Update check showing the panel.
 */
using UnityEngine;

public class ErrorHandlingScript : MonoBehaviour {

    public GameObject ConnectionFailedPanel;
    public bool GameStartedFlag;
    public AudioSource audio;
    public AudioClip BriefCaseSound;
    
    //-----Step1: Game Start And Loosing Connection------------

	void Start () {
	    GameStartedFlag = false;
        
	}
	
	void Update () {
        // FindGameObjectsWithTag returns only active objects, so a hidden canvas counts as gone;
        // GameStartedFlag latches true once any canvas is found and is never cleared here.
        GameObject[] Canvases = GameObject.FindGameObjectsWithTag("Canvas");
	    if (Canvases.Length >= 1)
        {
            GameStartedFlag = true;
        }
       
       if (GameStartedFlag == true && Canvases.Length < 1)
        {
            ConnectionFailedPanel.SetActive(true);
        } 
	}
	
	
	void OnFailedToConnectToPhoton()
	{
	    GameObject[] Canvases = GameObject.FindGameObjectsWithTag("Canvas");
	    foreach (GameObject PanelCanvas in Canvases)
        {
            PanelCanvas.SetActive(false);
        }
        ConnectionFailedPanel.SetActive(true);
	}
	
	
	void OnDisconnectedFromPhoton()
	{
	    GameObject[] Canvases = GameObject.FindGameObjectsWithTag("Canvas");
	    foreach (GameObject PanelCanvas in Canvases)
        {
            PanelCanvas.SetActive(false);
        }
        ConnectionFailedPanel.SetActive(true);
	}
	
	//------Step2: Button Back To Main Menu------------
	public void BackToMainMenuClick()
	{   
	    // Leaves the Photon session before the menu scene is loaded.
	    PhotonNetwork.Disconnect();
	    audio.PlayOneShot(BriefCaseSound);
	    Application.LoadLevel("MainMenu");
	    
	}
	
	
	
	
}
