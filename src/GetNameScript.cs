using UnityEngine;
using UnityEngine.UI;

public class GetNameScript : MonoBehaviour {

	public InputField name; 
	public static string Username;

	public GameObject NamePanel ;

	public static string Player2Name;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}


	public void ClickConnect()
	{
		// Kept static so the name survives scene loads.
		Username = name.text;
		NamePanel.SetActive (false);
	}
}
