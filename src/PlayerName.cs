/*
 * Names each networked player object after its Photon view ID and uses those names to tell the two
 * players apart, setting NetworkManagerDuringQuiz's static join flags. Once both have joined, it
 * asks the master client by RPC to spawn a networked canvas. After a seven-second wait it asks
 * again if no canvas exists. Each frame it removes one canvas whenever exactly two exist.
 */
using UnityEngine;
using System.Collections;

public class PlayerName : MonoBehaviour {

 

	// Use this for initialization
	void Awake () {

        PhotonView photonView = this.gameObject.GetComponent<PhotonView>();
        gameObject.name = "View" + photonView.viewID;
	}

    [PunRPC]
    public void InstantiateCanvas()
    {
        
        
        PhotonNetwork.Instantiate("Canvas", transform.position, transform.rotation, 0);
        
        }

    [PunRPC]
    public void CanvasCreatedFlag()
    {
        NetworkManagerDuringQuiz.CanvasCreated = true;
    }

    public IEnumerator CreateCanvasWithDelay()
    {
        yield return new WaitForSeconds(7f);
        GameObject[] canvases = GameObject.FindGameObjectsWithTag("Canvas");

        // This fallback runs only on the object named View2001, and only if no active
        // canvas-tagged object is found after the wait.
        if(gameObject.name=="View2001" && canvases.Length==0)
        {
            PhotonView photonView = PhotonView.Get(this); 
            photonView.RPC("InstantiateCanvas", PhotonTargets.MasterClient);
        }
    }


	void Start () 
    {
        if(gameObject.name=="View1001")
        {
            NetworkManagerDuringQuiz.Player1Joined = true;
        }

        if (gameObject.name == "View2001")
        {
            NetworkManagerDuringQuiz.Player2Joined = true;
        }
	
        // Once both flags are set, whichever player object started last sends the request. The
        // flags are then cleared so it is not sent twice.
        if(NetworkManagerDuringQuiz.Player1Joined && NetworkManagerDuringQuiz.Player2Joined)
        {
            PhotonView photonView = PhotonView.Get(this); 
            photonView.RPC("InstantiateCanvas", PhotonTargets.MasterClient);
            NetworkManagerDuringQuiz.Player1Joined = false;
            NetworkManagerDuringQuiz.Player2Joined = false; 
         }
        StartCoroutine("CreateCanvasWithDelay"); 

    }

    void Update ()
    {
        GameObject[] canvases = GameObject.FindGameObjectsWithTag("Canvas");
        Debug.Log("Array Length: " + canvases.Length);

        if (canvases.Length == 2)
        {
            // With exactly two canvases, the first one found is destroyed and one is left. Any
            // other count is left alone.
            Destroy(canvases[0]);
        }
    }

     
}
