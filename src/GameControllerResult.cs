/*
 * Fills the end-of-quiz screen from static counters. It derives a score from the correct and wrong
 * answers, then, depending on NetworkManagerDuringQuiz.MultiPlayerActivate, either compares that
 * score with the second player's score or shows a single score with retry and menu buttons. Each
 * button plays a click sound, shows an interstitial ad and loads another scene; the menu buttons
 * set GameControllerMainMenu.setNameFlag so the name panel is skipped there.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameControllerResult : MonoBehaviour {
    public Text CorrectText;
    public Text IncorrectText;
    public Text ScoreTextPlayer1;
    public Text ScoreTextPlayer2;
    public Text WinOrLostText;
    public float score;
    public GameObject TryAgainButton;
    public GameObject OfflineMainMenuButton;
    public GameObject OnlineMainMenuButton;
    public AudioSource audio;
    public AudioClip BriefCaseSound;
    
    public GoogleAnalyticsV4 googleAnalytics;
    
    
    
    //-----Step2------------
	void Start () {
        googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
        
        //-----Score Calculation-----
        // The rule MultiPlayerGameController.Update applies: with no wrong answer, correct answers
        // times 100.
        if (MultiPlayerGameController.WrongAnswersCounter == 0)
        {
            // Zero wrong answers takes this branch, which also keeps the other branch from
            // dividing by zero; 7 correct gives 700.
            score = MultiPlayerGameController.CorrectAnswersCounter * 100;
        }
        else
        {
            // Example: 6 correct and 2 wrong give 6 / 2 * 100 = 300.
            score = MultiPlayerGameController.CorrectAnswersCounter / MultiPlayerGameController.WrongAnswersCounter * 100;
        }
        
        CorrectText.text = "Correct: " + MultiPlayerGameController.CorrectAnswersCounter;
	    IncorrectText.text = "Incorrect: " + MultiPlayerGameController.WrongAnswersCounter;
	    
	    //----Enabling and disabling buttons-------
	    if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
	    {
	        // This block and the single-player block below both set all three buttons, so each
	        // mode ends with exactly one main-menu button visible.
	        OnlineMainMenuButton.SetActive(true);
	        TryAgainButton.SetActive(false);
	        OfflineMainMenuButton.SetActive(false);
	    }
	    
	    
	    //----Checking condition for Multi or Single Player------------
	    if(NetworkManagerDuringQuiz.MultiPlayerActivate == true)
	    {
	        //----Truncating Score For Multiplayer-------
	        score = (float)System.Math.Truncate(100 * score)/100;
	        
	        ScoreTextPlayer1.text = GetNameScript.Username +"-> "+ score;
	        ScoreTextPlayer2.text = GetNameScript.Player2Name +"-> "+ MultiPlayerGameController.Player2Score;
	    
	        // The three comparisons cover greater, smaller and equal, so one label is written; for
	        // example, 250 against 300 shows the losing text.
	        if (score > MultiPlayerGameController.Player2Score)
	        {
	            WinOrLostText.text = "WINNER";
	        }
	    
	        if (score < MultiPlayerGameController.Player2Score)
	        {
	            WinOrLostText.text = "LOSSER";
	        }
	    
	        if (score == MultiPlayerGameController.Player2Score)
	        {
	            WinOrLostText.text = "TIE";
	        }
	    
	        googleAnalytics.LogScreen ("MultiPlayer Results Screen");
	    }
	    
	    if(NetworkManagerDuringQuiz.MultiPlayerActivate == false)
	    {
	        ScoreTextPlayer1.text = "Score: " + score;
	        // Disabling the Text components hides the second score and the result label while
	        // their objects stay active.
	        ScoreTextPlayer2.enabled = false;
	        WinOrLostText.enabled = false;
	        TryAgainButton.SetActive(true);
	        OfflineMainMenuButton.SetActive(true);
	        OnlineMainMenuButton.SetActive(false);
	        googleAnalytics.LogScreen ("Single Player Results Screen");
	    }
	    
	}
	
	void Update()
	{
	    
	}
	
	//---Game-End Screen---Clicking The Try Again Button---
	public void TryAgainClick()
	{
	    audio.PlayOneShot(BriefCaseSound);
	    
        MobileAdsInterstetialHandler mobileAdsInterstetialHandler = GameObject.Find("MobileAdsInterstetialHandler").GetComponent<MobileAdsInterstetialHandler>();
        mobileAdsInterstetialHandler.ShowInterstitial();
	       
	    // Reloads the level; nothing here resets the answer counters.
	    Application.LoadLevel("Level1");
	}
	
	//----Game-End Screen---Clicking The Offline MainMenu Button----
	public void OfflineMainMenuClick()
	{
	    audio.PlayOneShot(BriefCaseSound);
	    
	    MobileAdsInterstetialHandler mobileAdsInterstetialHandler = GameObject.Find("MobileAdsInterstetialHandler").GetComponent<MobileAdsInterstetialHandler>();
        mobileAdsInterstetialHandler.ShowInterstitial();
	    
	    // Setting the static flag makes the main menu's Start skip the name panel and greet the
	    // stored name.
	    GameControllerMainMenu.setNameFlag = true;
	    Application.LoadLevel("MainMenu");
	}
	
	//----Game-End Screen---Clicking The Online MainMenu Button----
	public void OnlineMainMenuClick()
	{
	    audio.PlayOneShot(BriefCaseSound);
	    
	    // Leaves the Photon session and switches back to single-player mode before returning to
	    // the menu.
	    PhotonNetwork.Disconnect();
	     NetworkManagerDuringQuiz.MultiPlayerActivate = false;
	     
	     
	     MobileAdsInterstetialHandler mobileAdsInterstetialHandler = GameObject.Find("MobileAdsInterstetialHandler").GetComponent<MobileAdsInterstetialHandler>();
        mobileAdsInterstetialHandler.ShowInterstitial();
	    
	    GameControllerMainMenu.setNameFlag = true;
	    Application.LoadLevel("MainMenu");
	   
	}
	
	//--------Button To open other quizzes of the publisher--------------------------
	public void TryAnotherQuizzesButtonClick()
	{   
        audio.PlayOneShot(BriefCaseSound);
        // Opens a store search page in the device's store app and logs the click.
        Application.OpenURL("market://search?q=pub:Example+Publisher");
        googleAnalytics.LogScreen ("Try Another Quizzes Button Click");
	}

}
