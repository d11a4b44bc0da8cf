/*
 * Decreases LoadingTime by one each time the count of whole seconds elapsed since Start changes.
 */
using UnityEngine;

using UnityEngine.UI;

public class SettingUpGamePlayLoadingPanel : MonoBehaviour {

    public int LoadingTime;
	public GameObject LoadingText;
    public float SceneStartTime;
    int elapsedSeconds;
    int lastTickSecond; 
    // Use this for initialization
    void Start()
    {

        SceneStartTime = Time.time;
        elapsedSeconds = 0;
        lastTickSecond = 0; 
    }

    // Update is called once per frame
    void Update()
    {
        elapsedSeconds = (int)(Time.time - SceneStartTime);
        // If a frame spans several seconds, for example elapsed jumping from 1 to 3, only one is
        // subtracted.
        if (lastTickSecond != elapsedSeconds)
        {
			LoadingTime = LoadingTime - 1;
            lastTickSecond = elapsedSeconds;
        }
    }

}
