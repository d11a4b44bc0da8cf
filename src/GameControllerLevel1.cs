/*
 * Polls two static flags each frame and shows the win or lost panel when one is set, then clears
 * that flag so the panel is activated once each time it is set.
 */
using UnityEngine;

public class GameControllerLevel1 : MonoBehaviour {
    public GameObject Win_Panel;
    public GameObject Lost_Panel;
    public static bool WinFLag;
    public static bool LostFlag;
    
    
    //-----Step1: Setting Win Lost Flag-------
	void Start () {
	    // Statics outlive scene loads, so any flag left from an earlier run is cleared before
	    // play.
	    WinFLag = false;
        LostFlag = false;
	}
	
	void Update () {
        
        if (WinFLag == true)
        {
            Win_Panel.SetActive(true);
            WinFLag = false;
        }
        
        if (LostFlag == true)
        {
            Lost_Panel.SetActive(true);
            LostFlag = false;
        }
	}
	
	//-----Calling Main Menu When Calling From Within Level 1---------
	public void MainMenuButtonClick()
	{
	    Application.LoadLevel("MainMenu"); 
	}
	
}
