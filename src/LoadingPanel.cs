using UnityEngine;
using UnityEngine.UI;

public class LoadingPanel : MonoBehaviour {
	
	public int LoadingTime ;
	public GameObject LoadingText;
	public Text Timer;
	public float SceneStartTime ;
	private int elapsedSeconds ;
	private int lastTickSecond ;
	
	// Use this for initialization
	void Start () {
		SceneStartTime = Time.time;	//Store the current time
		elapsedSeconds = 0;
		lastTickSecond = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Drops by one per whole second since Start. Nothing here stops the count at zero.
		elapsedSeconds = (int) ( Time.time - SceneStartTime );	//Evaluate the difference time after second intervals
		if (  ( lastTickSecond != elapsedSeconds) ) {
			LoadingTime = LoadingTime - 1;
			
			Timer.text = string.Empty + LoadingTime;
			lastTickSecond = elapsedSeconds;
		}
		
	}
}
