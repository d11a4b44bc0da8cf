/*
 * Runs the main menu: on entry it starts an analytics session and then shows either a name-entry
 * panel or the menu buttons with a welcome line, chosen by the static setNameFlag. Because that
 * flag and the stored name are static, they survive scene loads, so a player who has entered a
 * name once, or who returns through the results screen (which sets the flag), skips the name
 * panel. Each button plays a click sound, then starts the single-player level, opens the
 * multiplayer lobby, opens a store search, or quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameControllerMainMenu : MonoBehaviour {
    public GameObject startButton;
    public GameObject multiPlayerButton;
    public GameObject othersButton;
    public GameObject quitButton;
    public Text welcomeText;
    public GameObject welcomeTextGameObject;
    public static string mainMenuPlayerName;
    public static bool setNameFlag;
    public GameObject GameStartNamePanel;
    public InputField nameField;
    public AudioSource audio;
    public AudioClip BriefCaseSound;
    public GameObject LoadingPanel;
    
    
    public GoogleAnalyticsV4 googleAnalytics;
    
    public string checkingNameFlag;
    

    void Start()
    {
        
        // The scene needs an active object named GAv4 with the analytics component, because
        // GameObject.Find skips inactive objects.
        googleAnalytics = GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>();
        googleAnalytics.StartSession();
        googleAnalytics.LogScreen ("Main Menu");
       
        
        
        if (setNameFlag == false)
        {
            GameStartNamePanel.SetActive(true);
            startButton.SetActive(false);
            multiPlayerButton.SetActive(false);
            othersButton.SetActive(false);
            quitButton.SetActive(false);
            welcomeTextGameObject.SetActive(false);
        }
        
        if (setNameFlag == true)
        {
            welcomeText.text = "Welcome: " + mainMenuPlayerName;
            GameStartNamePanel.SetActive(false);
            startButton.SetActive(true);
            multiPlayerButton.SetActive(true);
            othersButton.SetActive(true);
            quitButton.SetActive(true);
            welcomeTextGameObject.SetActive(true);
        }
    }
    
    void Update()
    {
        // Keeps a text copy of the static flag, such as "True", in a public field that shows in
        // the Inspector.
        checkingNameFlag = "" + setNameFlag;
        
        // Escape also fires for the Android back button, so pressing it quits from the menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            audio.PlayOneShot(BriefCaseSound);
            Application.Quit();
        }
    }

    //-----Step1: Load Scene According To Button Clicks-------
    public void StartButtonClick()
    {
        audio.PlayOneShot(BriefCaseSound);
        // Marks the run as single-player; the results screen reads this flag to pick its layout
        // and buttons.
        NetworkManagerDuringQuiz.MultiPlayerActivate = false;
        GetNameScript.Username = mainMenuPlayerName;
        
        startButton.SetActive(false);
        multiPlayerButton.SetActive(false);
        othersButton.SetActive(false);
        quitButton.SetActive(false);
        welcomeTextGameObject.SetActive(false);
        
        MobileAdsInterstetialHandler mobileAdsInterstetialHandler = GameObject.Find("MobileAdsInterstetialHandler").GetComponent<MobileAdsInterstetialHandler>();
        mobileAdsInterstetialHandler.ShowInterstitial();
        
        LoadingPanel.SetActive(true);
        SceneManager.LoadScene("Level1");
    }
    
    
    public void MultiPlayerButtonClick()
    {
        googleAnalytics.LogScreen ("MultiPlayer Button Click");
        audio.PlayOneShot(BriefCaseSound);
        Application.LoadLevel("Lobby2Scene");
    }
    
    public void OthersButtonClick()
    {
        audio.PlayOneShot(BriefCaseSound);
        Application.OpenURL("market://search?q=pub:Example+Publisher");
        googleAnalytics.LogScreen ("Others Button Click");
    }
    
    public void QuitButtonClick()
    {
        audio.PlayOneShot(BriefCaseSound);
        Application.Quit();
    }
    
    //-----Step2: Game Name Panel Name Enter Click-------
    public void GameStartNameEnterClick()
    {
        audio.PlayOneShot(BriefCaseSound);
        
        GameStartNamePanel.SetActive(false);
        
        //---Naming---------
        if (nameField.text.Equals(""))
        {
            mainMenuPlayerName = "Guest";
        }
        else
        {
            mainMenuPlayerName = nameField.text;
        }
        
        //------Item Setting On---------
            welcomeText.text = "Welcome: " + mainMenuPlayerName;
            startButton.SetActive(true);
            multiPlayerButton.SetActive(true);
            othersButton.SetActive(true);
            quitButton.SetActive(true);
            welcomeTextGameObject.SetActive(true);
    
        //-----Making Flag True--------
        setNameFlag = true;
    }
    
}
