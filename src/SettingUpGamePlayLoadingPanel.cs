using UnityEngine;

using UnityEngine.UI;

public class SettingUpGamePlayLoadingPanel : MonoBehaviour {

    public int LoadingTime;
	public GameObject LoadingText;
    public float SceneStartTime;
    int n;
    int m; 
    // Use this for initialization
    void Start()
    {

        SceneStartTime = Time.time;
        n = 0;
        m = 0; 
    }

    // Update is called once per frame
    void Update()
    {
        // LoadingTime drops by one whenever the whole-second count changes. A frame that spans two
        // seconds still drops it only once.
        n = (int)(Time.time - SceneStartTime);
        if (m != n)
        {
			LoadingTime = LoadingTime - 1;
            m = n;
        }
    }

}
