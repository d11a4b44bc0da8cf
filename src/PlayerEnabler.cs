/*
 * Splits a networked car between its local owner and remote copies. The owner gets the camera,
 * controls and canvas. Remote copies glide toward the positions and rotations received through
 * Photon serialization. At the finish line, it sets GameControllerLevel1's win flag when the local
 * car crosses and its loss flag when a remote car does.
 */
using UnityEngine;
using System.Collections;

public class PlayerEnabler : Photon.MonoBehaviour {

    public GameObject MainCamera;
    public CarController carController;
    public GameObject canvas;


    private Vector3 position;
    private Quaternion rotation; 
    private bool isAlive = true;
    private float LerpSmothing = 5f;

	// Use this for initialization
	void Start () {

        if (photonView.isMine)
        {

            MainCamera.SetActive(true);
            carController.enabled = true;
            canvas.SetActive(true);
            this.gameObject.name = "Me";
        }
            
        else
        {
            this.gameObject.name = "NetworkPlayer";
            // Seeding the targets with the spawn transform keeps the first interpolation steps
            // from pulling the car toward the origin before any update arrives.
            position = transform.position;
            rotation = transform.rotation;
            StartCoroutine("Alive");
        }
}

    [PunRPC]
    void OnTriggerEnter (Collider collider)
    {
        Debug.Log("Collider tag= " + collider.tag);

        if(collider.tag=="FinishLine")
        {
            if(photonView.isMine)
            {
              GameControllerLevel1.WinFLag = true;
            } 
            else
            {
                GameControllerLevel1.LostFlag = true;    
            }
           
        }
    }

    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if(stream.isWriting)
        {
            stream.SendNext(transform.position);
            stream.SendNext(transform.rotation); 
        } else
        {
            // Values are read in the same order they are written above: position, then rotation.
            position = (Vector3)stream.ReceiveNext(); 
            rotation = (Quaternion)stream.ReceiveNext();

        }
    }

    IEnumerator Alive()
    {
        while (isAlive)
        {
            // Each frame covers a fraction deltaTime × 5 of the remaining gap. At 60 frames per
            // second that is about 0.083, or roughly 8% of the distance.
            transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime*LerpSmothing); 
            transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * LerpSmothing); 
            yield return null; 
        }
    }
}
