using UnityEngine;

/// <summary>
/// Spins the attached object in screen plane, for a connecting indicator.
/// </summary>
public class ConnectingImageRotator : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	    // Fixed 2.5 degrees per rendered frame, so spin speed follows frame rate; negative Z turns
	    // clockwise.
	    gameObject.transform.Rotate(new Vector3(0, 0,-2.5f));
	}
}
