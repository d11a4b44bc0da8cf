/*
 * Runs a single-player timed quiz. On load it makes sure a writable copy of the quiz database
 * exists and reseeds its quiz table. It then shuffles row positions and shows one question at a
 * time, with its four answers in random order. Update counts down a per-question timer and scores
 * a timeout as wrong. Each option handler scores the choice and starts SelectionDelay, which
 * reveals the correct option, waits a second and calls ChangeQuestion for the next question. The
 * static score counters are copied to MultiPlayerGameController before the Result scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

using UnityEngine;
using UnityEngine.UI;

public class GameControllerScript : MonoBehaviour {
	public GameObject ActivityScroll;
	private SqliteDatabase sqlDB;
	public Text Correct_Answers;
	public Text Wrong_Answers ;
	public Text Remaining_Questions;
	public Text Question ;
	public Text OptionA;
	public Text OptionB;
	public Text OptionC;
	public Text OptionD;
	/// <summary>
	/// Questions per game, set to 6 in Awake; being static, it is shared by all instances and
	/// outlives a scene load until Awake resets it.
	/// </summary>
	public static float QuestionsThreshold;
	/// <summary>
	/// Shown in the status bar before being decremented, so the first question displays
	/// "Remaining:6".
	/// </summary>
	public int RemainingQuestions;
	public  static float CorrectAnswersCounter;
	public static int WrongAnswersCounter ;
	/// <summary>
	/// Number of questions loaded so far; it also indexes RandomIndexes to pick the next row.
	/// </summary>
	public int counter ;

	/// <summary>
	/// Text of the correct option; answers are judged by comparing button label text with it.
	/// </summary>
	public string CorrectAnswer;

	/// <summary>
	/// True while answering is open; SelectionDelay clears it, which both pauses the countdown in
	/// Update and blocks Click_OptionA.
	/// </summary>
	public bool OptionClickFlag ;


	public GameObject ButtonA ;
	public GameObject ButtonB ;
	public GameObject ButtonC ;
	public GameObject ButtonD ;

	public int LoadingTime ;
	public Text Timer;
	public float SceneStartTime ;
	private int elapsedSeconds ;
	private int lastTickSecond ;
	/// <summary>
	/// Ensures a timeout is scored only once per question; ChangeQuestion sets it back to true.
	/// </summary>
	public bool TimeFLag ;
	public AudioSource AudioSound ;
	public AudioClip CorrectSound ;
	public AudioClip WrongSound ;
	public AudioClip ClockTic ;



 
	/// <summary>
	/// Shuffled row positions into the quiz table, consumed in order by counter.
	/// </summary>
	List<int> RandomIndexes = new List<int>();





	void Awake(){


		QuestionsThreshold = 6 ;
		CorrectAnswersCounter = 0;
		WrongAnswersCounter = 0;
		counter = 0;

	

		RemainingQuestions = (int) QuestionsThreshold;
		CorrectAnswer = null;
		OptionClickFlag = true ;


		// The database is opened from persistentDataPath because streamingAssetsPath is read-only
		// on device builds.
		string filePath = Path.Combine( Application.persistentDataPath , "quiz.db" ); 
		string inputPath = Path.Combine( Application.streamingAssetsPath , "quiz.db" ); 
		
		// The copy happens only when no local file exists yet, so an existing local database is
		// kept as it is.
		if( ! File.Exists( filePath )  )  {
			if (Application.platform == RuntimePlatform.Android) {
				WWW www = new WWW(inputPath);
				
				while (!www.isDone) {}
				File.WriteAllBytes(filePath, www.bytes);
			}
			else{
				File.Copy( inputPath , filePath , true );
			}
		}
		sqlDB = new SqliteDatabase( filePath );
		

	}

	void Start () {
		// Delete must run before insert so the table holds exactly the seven seeded rows and no
		// duplicates.
		this.delete ();
		this.insert ();
		GenerateRandomIndexes();
		
		ChangeQuestion();
		SceneStartTime = Time.time;	//Store the current time
		elapsedSeconds = 0;
		lastTickSecond = 0;
		TimeFLag = true ;
		AudioSound = GetComponent<AudioSource> ();

	}


	public void  delete(){
		string deleteAll = "Delete from quiz"; 
		sqlDB.ExecuteNonQuery( deleteAll );

	}
	public void  insert(){
		sqlDB.ExecuteNonQuery( "insert into quiz values('0', 'How many Wonders of Earth exists','5','6','7', '8')" );
		
		sqlDB.ExecuteNonQuery( "insert into quiz values('1', 'qqqqqqqqqqqqqqqqqqq','qq','qqq','qqww', 'qqee')" );
		sqlDB.ExecuteNonQuery( "insert into quiz values('2', 'wwwwwwwwwwwwwwwwwwww','wwqq','wwee','wwtt', 'wwyy')" );
		sqlDB.ExecuteNonQuery( "insert into quiz values('3', 'eeeeeeeeeeeeeeeeeeee','eeqq','eeww','eerr', 'eett')" );
		sqlDB.ExecuteNonQuery( "insert into quiz values('4', 'rrrrrrrrrrrrrrrrrrrr','rrqq','rrww','rree', 'rrtt')" );	
		sqlDB.ExecuteNonQuery( "insert into quiz values('5', 'zzzzzzzzzzzzzzzzzzzz','zzqq','zzww','zzee', 'zzrr')" );	
		sqlDB.ExecuteNonQuery( "insert into quiz values('6', 'xxxxxxxxxxxxxxxxxxxx','xxqq','xxww','xxee', 'xxrr')" );
		
	}




	
	public void GenerateRandomIndexes(){
	 	 
		// Adds seven entries, 0 to 6, to whatever the list already holds, so a second call (the G
		// key) makes it fourteen long.
		for(int i=0; i<=6; i++)
		{
			RandomIndexes.Add(i);
		}
		
		System.Random rnd = new System.Random();	//Fisher-Yates shuffle
		int n = RandomIndexes.Count;
		// With seven entries, n runs from 6 down to 1, and each step swaps position n with a
		// random position from 0 to n.
		while (n > 1) {
			n--;
			int m = rnd.Next(n + 1);
			int value = RandomIndexes[m];
			RandomIndexes[m] = RandomIndexes[n];
			RandomIndexes[n] = value;
		}
		
		

	}
	
	
	/// <summary>
	/// Shuffles the given list in place and returns that same list.
	/// </summary>
	public List<string> GenerateRandomAnswers(List <string> RandomAnswers){

		System.Random rnd = new System.Random();	//Fisher-Yates shuffle
	    int n = RandomAnswers.Count;
	    while (n > 1) {
	           n--;
	           int m = rnd.Next(n + 1);
	           string value = RandomAnswers[m];
	           RandomAnswers[m] = RandomAnswers[n];
	           RandomAnswers[n] = value;
		
			  }
		
		return RandomAnswers;
	}
	
	/// <summary>
	/// Appends every shuffled index to the question text and the log, for inspection.
	/// </summary>
	public void DisplayValues(){
		
		for(int i=0; i<RandomIndexes.Count ; i++)
		{
			Question.text = Question.text + " " + RandomIndexes[i] ;
			
			Debug.Log(String.Empty+ RandomIndexes[i]);
		}
		
	}
	



	public void ChangeQuestion ()	//Loads the Question and Options
	{

		
			// With a threshold of 6, this fires when counter is 3, just before the fourth question
			// loads.
			if(counter == QuestionsThreshold/2)
			{	
			 DisplayAd ();
			
			}

			//If game Over show players results	
			if (counter >= QuestionsThreshold ) {
					// The result screen reads MultiPlayerGameController's counters.
					MultiPlayerGameController.CorrectAnswersCounter = CorrectAnswersCounter;
					MultiPlayerGameController.WrongAnswersCounter = WrongAnswersCounter;
					Application.LoadLevel("Result");
				
				}




			//Open the database and access all the data
			if(counter < QuestionsThreshold)
			{
				// Update decrements this once per elapsed second, so the first value shown is 10.
				LoadingTime = 11 ;
				DataTable table = sqlDB.ExecuteQuery ("Select * From quiz");
				
				Debug.Log("Counter:"+counter);
				Debug.Log("Random Indexes :"+RandomIndexes[counter]);
				
				// Rows are picked by their position in the query result, not by their Index_Number
				// value; with counter from 0 to 5, six of the seven positions are used.
				DataRow row = table.Rows[RandomIndexes[counter]];	//Fetch a particular question from the quiz table
				List<string> RandomAnswers = new List<string> ();


				string question = String.Empty + row ["Question_Text"]; 
				Question.text = question;
				RandomAnswers.Add(String.Empty + row ["Option_A"]);
				RandomAnswers.Add(String.Empty + row ["Option_B"]);
				RandomAnswers.Add(String.Empty + row ["Option_C"]);
				RandomAnswers.Add(String.Empty + row ["Option_D"]);

				// The fourth stored answer (Option_D) is recorded as correct before shuffling, so
				// the correct answer can land on any button.
				CorrectAnswer = RandomAnswers[3] ;


				RandomAnswers = GenerateRandomAnswers(RandomAnswers);

				
				OptionA.text = String.Empty  + RandomAnswers[0];
				OptionB.text = String.Empty + RandomAnswers[1];
				OptionC.text  = String.Empty + RandomAnswers[2] ;
				OptionD.text  = String.Empty + RandomAnswers[3];
			

				// Incremented after the question is shown, so counter equals the number of
				// questions displayed.
				counter++;
				
				// Display the status bar
				Correct_Answers.text = "C:"+ CorrectAnswersCounter;
				Wrong_Answers.text = "W:" + WrongAnswersCounter;
				Remaining_Questions.text = "Remaining:" + RemainingQuestions;
				RemainingQuestions-- ;
				
				TimeFLag = true;	//To get rid of the wrong loading		
			}
	}
	
	
	
	void Update () {
		
		// Measured from SceneStartTime, set once in Start, so ticks follow whole seconds since the
		// scene began, not since the question appeared.
		elapsedSeconds = (int) (Time.time - SceneStartTime);	//Evaluate the difference time after second intervals
		// While SelectionDelay runs, no tick occurs; lastTickSecond then lags behind, so the first
		// frame after the delay ticks at once.
		if (  ( lastTickSecond != elapsedSeconds) && LoadingTime > 0 && OptionClickFlag == true ) {
			
			AudioSound.PlayOneShot (ClockTic , 0.2f);

			LoadingTime = LoadingTime - 1;

			Timer.text = String.Empty + LoadingTime;

			lastTickSecond = elapsedSeconds;
		}
		

		
		// At zero with the flag still set, the question counts as wrong, and clearing the flag
		// stops this from repeating every frame.
		if(LoadingTime == 0 && TimeFLag == true)	//Time up you don't make a selection
		{
			
			AudioSound.PlayOneShot (WrongSound, 0.2f);
			WrongAnswersCounter ++ ;
			TimeFLag = false;
			
			StartCoroutine ("SelectionDelay");	
		}

		// The C key skips to the next question without scoring it.
		if (Input.GetKeyDown (KeyCode.C)  )
		{
			ChangeQuestion();
		}
		
		if(Input.GetKeyDown (KeyCode.F)  )	//Pull DB
		{
			DataTable table = sqlDB.ExecuteQuery ("Select * From quiz");
			
			DataRow row = table.Rows[0];
			Question.text =  String.Empty+ row ["Index_Number"] +row ["Question_Text"] +row ["Option_A"] +row ["Option_B"] +
				row ["Option_C"] +row ["Option_D"] ;
			Debug.Log(String.Empty+ row ["Index_Number"] +row ["Question_Text"] +row ["Option_A"] +row ["Option_B"] +
			          row ["Option_C"] +row ["Option_D"] );
		}

		if(Input.GetKeyDown (KeyCode.I)  )
		{
			string value = "INSERT into quiz values('0', '1','2','3','4','5')";
			sqlDB.ExecuteNonQuery (value);
		}
		
		if(Input.GetKeyDown (KeyCode.G)  )	//Randomize texts
		{
			GenerateRandomIndexes();
		}
		
		if(Input.GetKeyDown (KeyCode.D)  )
		{
			DisplayValues ();
		}
		
	}
	
	
	
	


	
	//Wait for player choice
	
	public IEnumerator SelectionDelay() {

		OptionClickFlag = false;
		
		
		
		ButtonA.GetComponent<Button> ().interactable = false;
		ButtonB.GetComponent<Button> ().interactable = false;
		ButtonC.GetComponent<Button> ().interactable = false;
		ButtonD.GetComponent<Button> ().interactable = false;
		
		// Every button whose label equals CorrectAnswer turns green, so two options with the same
		// text would both light up.
		if(OptionA.text.Equals(CorrectAnswer))
		{
			
			ButtonA.GetComponent<Image>().color = Color.green;

		}
		
		
		if(OptionB.text.Equals(CorrectAnswer))
		{
			
			ButtonB.GetComponent<Image>().color = Color.green;


		}
		
		
		if(OptionC.text.Equals(CorrectAnswer))
		{
			
			ButtonC.GetComponent<Image>().color = Color.green;


		}
		
		
		if(OptionD.text.Equals(CorrectAnswer))
		{
			
			
			ButtonD.GetComponent<Image>().color = Color.green;


		}
		
		
		yield return new WaitForSeconds (1);
		
		// The next question loads before the colours reset, and ChangeQuestion sets LoadingTime to
		// 11 and TimeFLag to true for the new countdown.
		ChangeQuestion();

		
		ButtonA.GetComponent<Image>().color = Color.white;
		ButtonB.GetComponent<Image>().color = Color.white;
		ButtonC.GetComponent<Image>().color = Color.white;
		ButtonD.GetComponent<Image>().color = Color.white;
		
		OptionClickFlag = true;
		
		ButtonA.GetComponent<Button> ().interactable = true;
		ButtonB.GetComponent<Button> ().interactable = true;
		ButtonC.GetComponent<Button> ().interactable = true;
		ButtonD.GetComponent<Button> ().interactable = true;
	}
	
	
	
	public void Click_OptionA ()
	{
		// Accepts a click only while answering is open and the question limit has not been passed.
		if( OptionClickFlag == true &&  (counter <= QuestionsThreshold ) )
			
		{
			if(OptionA.text.Equals(CorrectAnswer))
			{
				CorrectAnswersCounter++;
				AudioSound.PlayOneShot (CorrectSound , 0.2f);
				ButtonA.GetComponent<Image>().color = Color.green;
				StartCoroutine ("SelectionDelay");
			}
			
			else
			{
				WrongAnswersCounter ++ ;
				AudioSound.PlayOneShot (WrongSound , 0.2f);
				ButtonA.GetComponent<Image>().color = Color.red;
				StartCoroutine ("SelectionDelay");
			}	
			
		}
	}
	
	
	
	/// <summary>
	/// Scores the choice the same way as Click_OptionA, without its flag and counter check; clicks
	/// during SelectionDelay are stopped only by the buttons being non-interactable.
	/// </summary>
	public void Click_OptionB ()
	{
		{
			if(OptionB.text.Equals(CorrectAnswer))
			{
				CorrectAnswersCounter++;
				AudioSound.PlayOneShot (CorrectSound , 0.2f);
				ButtonB.GetComponent<Image>().color = Color.green;
				StartCoroutine ("SelectionDelay");
			}
			
			else
			{
				WrongAnswersCounter ++ ;
				AudioSound.PlayOneShot (WrongSound , 0.2f);
				ButtonB.GetComponent<Image>().color = Color.red;
				StartCoroutine ("SelectionDelay");
			}	
			
		}
	}
	
	
	
	public void Click_OptionC ()
	{
		{
			if(OptionC.text.Equals(CorrectAnswer))
			{
				CorrectAnswersCounter++;
				AudioSound.PlayOneShot (CorrectSound , 0.2f);
				ButtonC.GetComponent<Image>().color = Color.green;
				StartCoroutine ("SelectionDelay");
			}
			
			else
			{
				WrongAnswersCounter ++ ;
				AudioSound.PlayOneShot (WrongSound , 0.2f);
				ButtonC.GetComponent<Image>().color = Color.red;
				StartCoroutine ("SelectionDelay");
			}	
			
		}
	}
	
	
	
	public void Click_OptionD ()
	{
		{
			if(OptionD.text.Equals(CorrectAnswer))
			{
				CorrectAnswersCounter++;
				AudioSound.PlayOneShot (CorrectSound , 0.2f);
				ButtonD.GetComponent<Image>().color = Color.green;
				StartCoroutine ("SelectionDelay");
			}
			
			else
			{
				WrongAnswersCounter ++ ;
				AudioSound.PlayOneShot (WrongSound , 0.2f);
				ButtonD.GetComponent<Image>().color = Color.red;
				StartCoroutine ("SelectionDelay");
			}	
			
		}
	}
	
	
	/// <summary>
	/// Has an empty body and is called once, at the halfway point, by ChangeQuestion.
	/// </summary>
	public void DisplayAd ()
	{
		
	}


	/// <summary>
	/// Writes the first row's fields, joined together, into the question text and the log.
	/// </summary>
	public void SetQuestion ()
	{

		DataTable table = sqlDB.ExecuteQuery ("Select * From quiz");
		
		DataRow row = table.Rows[0];
		
		Question.text =  String.Empty+ row ["Index_Number"] +"--> "+ row ["Question_Text"] +row ["Option_A"] +row ["Option_B"] +
			row ["Option_C"] +row ["Option_D"] ;
		Debug.Log(String.Empty+ row ["Index_Number"] +row ["Question_Text"] +row ["Option_A"] +row ["Option_B"] +
		          row ["Option_C"] +row ["Option_D"] );

	}

	/// <summary>
	/// Shows the ActivityScroll object; DeactivateScroll hides it again.
	/// </summary>
	public void ActivateScroll()
	{
		ActivityScroll.SetActive (true);
	}


	public void DeactivateScroll()
	{
		ActivityScroll.SetActive (false);
	}

	


	
	
	
	
}                 
