/*
 * Runs one quiz game from a SQLite table of four-option questions, either solo or for two players
 * over Photon. Awake copies the database into persistent storage and opens it. Start rewrites the
 * table, shuffles the question order and shows the first question; when online, it also broadcasts
 * that order so both clients ask the same sequence. ChangeQuestion loads the next row, shuffles
 * its options and restarts the per-question countdown, which Update decrements once per elapsed
 * second. An answer or a timeout locks input, then a one-second delay coroutine (run on both
 * clients when online) calls ChangeQuestion again, and the Result scene loads once the
 * loaded-question count reaches QuestionsThreshold.
 */
using UnityEngine;
using System.Collections;
using System.Data;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;
using System;

public class MultiPlayerGameController : MonoBehaviour
{
    /// <summary>
    /// Highest row index that may be asked: RandomIndexes holds 0..TotalQuestions, so this must
    /// stay below the row count of the quiz table, which insert fills with 28 rows (indexes 0 to
    /// 27).
    /// </summary>
    public int TotalQuestions;
    /// <summary>
    /// Set in Start to TotalQuestions + 1, because the indexes run from 0 to TotalQuestions
    /// inclusive; it is the length of RandomIndexes.
    /// </summary>
    private int QuestionsArrayLength;
    /// <summary>
    /// Questions per game, copied into QuestionsThreshold in Awake; it must not exceed
    /// TotalQuestions + 1, or RandomIndexes[counter] in ChangeQuestion reads past the array.
    /// </summary>
    public float MaximumQuesions;
    /// <summary>
    /// Seconds allowed per question; ChangeQuestion copies it into LoadingTime for each new
    /// question.
    /// </summary>
    public int AnswerTimer;
    public Canvas GameCanvas;
    public GameObject ActivityScroll;
    //Holds Connection of Database
    private SqliteDatabase sqlDB;
    
    //UI Texts
    public Text Correct_Answers;
    public Text Wrong_Answers;
    public Text Remaining_Questions;
    public Text Question;
    public Text OptionA;
    public Text OptionB;
    public Text OptionC;
    public Text OptionD;
    /// <summary>
    /// Question order: element [counter] is the table row of the next question. When online,
    /// SynchonizeRandomIndexes replaces it with the array received from the network.
    /// </summary>
    private int[] RandomIndexes;

    //Counters and Game Parameters
    public static float QuestionsThreshold ;
    
    /// <summary>
    /// Counts down by one per loaded question; ChangeQuestion also uses its value to decide when to
    /// reveal the canvas and reset scores.
    /// </summary>
    public int RemainingQuestions;
    /// <summary>
    /// A float so that the score division in Update is not integer division. Both answer counters
    /// are static, so they outlive this component when the scene changes; Awake is the only place
    /// that resets them.
    /// </summary>
    public static float CorrectAnswersCounter;
    public static int WrongAnswersCounter;
    /// <summary>
    /// Number of questions loaded so far; ChangeQuestion reads RandomIndexes[counter] first and
    /// increments afterwards.
    /// </summary>
    public int counter;
    /// <summary>
    /// Text of the current row's fourth option column, captured before the options are shuffled;
    /// answers are judged by comparing button text with it.
    /// </summary>
    public string CorrectAnswer;
    /// <summary>
    /// True while an answer may be given. While it is false, clicks are ignored and the countdown
    /// in Update stops.
    /// </summary>
    public bool OptionClickFlag;
    public GameObject ButtonA;
    public GameObject ButtonB;
    public GameObject ButtonC;
    public GameObject ButtonD;
    /// <summary>
    /// Seconds left for the current question; reaching 0 triggers the timeout branch in Update.
    /// </summary>
    public int LoadingTime;
    public Text Timer;
    //float to follow time
    public float SceneStartTime;
    int elapsedSeconds;
    /// <summary>
    /// The elapsed second of the last tick; a tick happens only when elapsedSeconds differs from
    /// it.
    /// </summary>
    int lastTickSecond;
    /// <summary>
    /// Lets the timeout branch in Update run once per question; the timeout clears it and
    /// ChangeQuestion sets it again.
    /// </summary>
    public bool TimeFLag;

    public AudioSource AudioSound;
    public AudioClip CorrectSound;
    public AudioClip WrongSound;
    public AudioClip ClockTic;

    /// <summary>
    /// Set only through the Player1Bool and Player2Bool RPCs; once both are true, Update loads the
    /// Result scene.
    /// </summary>
    public bool Player1Finished;
    public bool Player2Finished;

    /// <summary>
    /// The local player's score, recomputed every frame in Update; Player2Score holds the score
    /// received from the other client and is static like the answer counters.
    /// </summary>
    public float Player1Score;
    public static float Player2Score;
    public Text Player1ScoreText;
    public Text Player2ScoreText;
    public Scrollbar ScrollingAdjuster;

    void Awake ()
    {
        // The canvas stays hidden until ChangeQuestion sees RemainingQuestions at 24 or below, or
        // until Start enables it in offline play.
        GameCanvas.enabled = false;

		QuestionsThreshold = MaximumQuesions;

		CorrectAnswersCounter = 0;
		WrongAnswersCounter = 0;
		counter = 0;
		// Starts at the full question count and is decremented by ChangeQuestion after it updates
		// the label.
		RemainingQuestions = (int)QuestionsThreshold;

		CorrectAnswer = null;
		OptionClickFlag = true;


        //Opening Database
        string persistantDBPath = Path.	Combine(Application.persistentDataPath, "quiz.db");
		
		// Bundled read-only source copy of the database.
		string dbPath = Path.Combine (Application.streamingAssetsPath, "quiz.db");

        // The database is copied only when no persistent copy exists, so an existing file is
        // reused as it is; Start then empties and refills the quiz table anyway.
        if (!File.Exists (persistantDBPath)) {
			// On Android the streaming assets sit inside the application package and cannot be
			// read with File methods, so WWW loads them. The empty loop blocks the main thread
			// until the download is done.
			if (Application.platform == RuntimePlatform.Android) {
				WWW load = new WWW (dbPath);
				while (!load.isDone) {
				}
				File.WriteAllBytes (persistantDBPath, load.bytes);

			} else {
				// Other platforms read the streaming assets folder directly; true allows
				// overwriting an existing destination.
				File.Copy (dbPath, persistantDBPath, true);
			}
		} 

		// Every query and insert in this class goes through this connection to the persistent
		// copy.
		sqlDB = new SqliteDatabase (persistantDBPath);
        Player1Finished = false;
        Player2Finished = false;

    }
	void Start ()
	{
        // One slot per row index from 0 to TotalQuestions.
        QuestionsArrayLength = TotalQuestions+1;
        RandomIndexes = new int[QuestionsArrayLength];
        
		// Deleting before inserting keeps the table at exactly the rows insert writes, with no
		// duplicates left from earlier runs, so row positions line up with the index values. The
		// order matters: fill the table, build the indexes, then call ChangeQuestion, which reads
		// RandomIndexes[0].
		delete();
		insert();
        GenerateRandomIndexes();
		ChangeQuestion();

        SceneStartTime = Time.time;
        elapsedSeconds = 0;
        lastTickSecond = 0;

        TimeFLag = true;
        AudioSound = GetComponent<AudioSource>();
        // Online, each client sends its own order to all clients, itself included, through the
        // server, and buffers it so a later joiner receives it too. Each receipt replaces
        // RandomIndexes and calls ChangeQuestion again, which also advances counter and
        // RemainingQuestions.
        if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
        {
            PhotonView photonView = PhotonView.Get(this);
            photonView.RPC("SynchonizeRandomIndexes", PhotonTargets.AllBufferedViaServer, RandomIndexes);
        }

        // Offline there is no second player, so the loading flag is cleared, the canvas is shown
        // and the opponent's score label is hidden right away.
        if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
        {
            LoadingRotator.GameSettingUpFlag = false;
            GameCanvas.enabled = true;
            Player2ScoreText.enabled = false;
        }
        // 1 puts the scrollbar at the top.
        ScrollingAdjuster.value = 1;
        
    }//start ends
    public void delete()
    {
        string sql0 = "Delete from quiz";
        sqlDB.ExecuteNonQuery(sql0);
    }
    /// <summary>
    /// Writes rows 0 to 27. The fourth option of each row is the one ChangeQuestion treats as
    /// correct. Apostrophes are written as backticks so they do not end the single-quoted SQL
    /// strings. Rows 5 and 17 hold the same question.
    /// </summary>
    public void insert()
    {
        string sql0 = "insert into quiz values('0', 'Who commenced Operation Valkyrie and the 41st known attempt to kill Adolf Hitler?','General Friedrich Fromm','Colonel Albrecht Ritter Mertz von Quirnheim','General Olbricht','Colonel Claus von Stauffenberg')";

        sqlDB.ExecuteNonQuery(sql0);
        string sql = "insert into quiz values('1', 'In Germany, what during the Nazism, what was Adolf Hitler`s title?','Dictator','General','Patriarch','Fuhrer')";

        sqlDB.ExecuteNonQuery(sql);
        string sql2 = "insert into quiz values('2', 'How did Hitler die?','Murdered','Hung','Drowned','Suicide')";

        sqlDB.ExecuteNonQuery(sql2);
        string sql3 = "insert into quiz values('3', 'What is east Germany`s capital?','None of these','Wuppertal','Hamburg','Berlin')";

        sqlDB.ExecuteNonQuery(sql3);
        string sql4 = "insert into quiz values('4', 'What is west Germany`s capital?','Munich','None of these','Breme','Bonn')";

        sqlDB.ExecuteNonQuery(sql4);
        string sql5 = "insert into quiz values('5', 'What is a famous formula one driver?','Lewis Hamilton','Fernando Alonso','None of these','Michael Schumacher')";

        sqlDB.ExecuteNonQuery(sql5);
        string sql6 = "insert into quiz values('6', 'What was the wall called that separated the country?','The Munich wall','The Bonn wall','None of these','The Berlin wall')";

        sqlDB.ExecuteNonQuery(sql6);
        string sql7 = "insert into quiz values('7', 'When did East Germany and West Germany unite?','1986','2000','1994','1990')";

        sqlDB.ExecuteNonQuery(sql7);
        string sql8 = "insert into quiz values('8', 'Who won 1990 Football World Cup?','East Germany','Brazil','Italy','West Germany')";

        sqlDB.ExecuteNonQuery(sql8);
        string sql9 = "insert into quiz values('9', 'Who won Wimbledon Men`s Singles Title in 1991?','Boris Becker','Jimmy Connors','John McEnroe','Michael Stich')";

        sqlDB.ExecuteNonQuery(sql9);
        string sql10 = "insert into quiz values('10', 'Who won Wimbledon Women`s Singles Title in 1991?','Monica Seles','Anke Huber','Arantxa Sanchez','Steffi Graf')";

        sqlDB.ExecuteNonQuery(sql10);
        string sql11 = "insert into quiz values('11', 'How was Adolf Hitler known?','Czar','Kaiser','Duce','Fuehrer')";

        sqlDB.ExecuteNonQuery(sql11);
        string sql12 = "insert into quiz values('12', 'In which Olympics Israelis were killed?','Berlin','Sydney','Montreal','Munich')";

        sqlDB.ExecuteNonQuery(sql12);
        string sql13 = "insert into quiz values('13', 'Who followed the policy of Blood and Iron?','Helmut Kohl','Willy Brandt','Gerhard Shroeder','Otto von Bismark')";

        sqlDB.ExecuteNonQuery(sql13);
        string sql14 = "insert into quiz values('14', 'Which was the capital of West Germany?','Prague','Frankfurt','Vienna','Bonn')";

        sqlDB.ExecuteNonQuery(sql14);
        string sql15 = "insert into quiz values('15', 'Who spent many years in Spandau prison?','Paul Joseph Goebbels','Heinrich Himmler','Erwin Rommel','Rudolf Hess')";

        sqlDB.ExecuteNonQuery(sql15);
        string sql16 = "insert into quiz values('16', 'Who began Reformation in the 16th century?','Nestorius','John Wesley','William Booth','Martin Luther')";

        sqlDB.ExecuteNonQuery(sql16);
        string sql17 = "insert into quiz values('17', 'What is a famous formula one driver?','Lewis Hamilton','Fernando Alonso','None of these','Michael Schumacher')";

        sqlDB.ExecuteNonQuery(sql17);
        string sql18 = "insert into quiz values('18', 'When did the Thirty Years` War begin?','1530','1630','1578','1618')";

        sqlDB.ExecuteNonQuery(sql18);
        string sql19 = "insert into quiz values('19', 'WWII started in September 1939 with the invasion of .....','Denmark','Belgium','France','Poland')";

        sqlDB.ExecuteNonQuery(sql19);
        string sql20 = "insert into quiz values('20', 'Which tribes became the founders of a civilized German state?','The Vikings','The Teutons','The Celts','The Franks')";

        sqlDB.ExecuteNonQuery(sql20);
        string sql21 = "insert into quiz values('21', 'Which name did Germany acquire after Bismarck`s unification in May 1871?','German Republic','German Kingdom','United States of Germany','German Empire')";

        sqlDB.ExecuteNonQuery(sql21);
        string sql22 = "insert into quiz values('22', 'Which countries controlled the Bizone created in Germany in 1947 after defeat in WWII?','Soviet Union and the USA','France and Great Britain','The USA and France','The USA and Great Britain')";

        sqlDB.ExecuteNonQuery(sql22);
        string sql23 = "insert into quiz values('23', 'When was the Weimar Republic proclaimed?','1921','1920','1919','1918')";

        sqlDB.ExecuteNonQuery(sql23);
        string sql24 = "insert into quiz values('24', 'WWI was finished with the signing of the ...','Treaty of Berlin','Treaty of Moscow','Treaty of Warsaw','Treaty of Versailles')";

        sqlDB.ExecuteNonQuery(sql24);
        string sql25 = "insert into quiz values('25', 'What was the basis of East German `planned economy?`','One-year plan','Three-year plan','Two-year plan','Five-year plan')";

        sqlDB.ExecuteNonQuery(sql25);
        string sql26 = "insert into quiz values('26', 'Which wars followed Protestant Reformation in Martin Luther times (1522-152?','The Lords War and the Vassals War','The Kings War and the Luthers War','The Red Roses War and the White Roses War','The Knights War and the Peasants War')";

        sqlDB.ExecuteNonQuery(sql26);
        string sql27 = "insert into quiz values('27', 'Which of German Chancellors received the Nobel Prize for Peace?','Ludwig Erhard','Konrad Adenauer','Helmut Schmidt','Willy Brandt')";

        sqlDB.ExecuteNonQuery(sql27);
    }





    /// <summary>
    /// This fills 0 to TotalQuestions and then shuffles with Fisher–Yates, so each index appears
    /// exactly once and no question repeats within a game.
    /// </summary>
    public void GenerateRandomIndexes()
    {

        for(int i=0; i <= TotalQuestions; i++)
        {
            RandomIndexes[i] = i;
        }
        // Unseeded Random, so each client and each call produces a different order; online play
        // relies on the SynchonizeRandomIndexes RPC to share a single order.
        System.Random rng = new System.Random();

        int n = RandomIndexes.Length;
        while (n > 1) 
        {
            n--;
            // k is drawn from 0..n inclusive. For example, with 28 slots the first pass has n = 27
            // and swaps slot 27 with any slot from 0 to 27.
            int k = rng.Next(n + 1);
            int value = RandomIndexes[k];
            RandomIndexes[k] = RandomIndexes[n];
            RandomIndexes[n] =value;
        }
        
    }

    /// <summary>
    /// The received array must hold at least QuestionsThreshold entries, all valid row indexes.
    /// ChangeQuestion is then called so that the shown question comes from the shared order.
    /// </summary>
    [PunRPC]
    public void SynchonizeRandomIndexes(int[] NewRandomIndexes)
    {
        RandomIndexes = NewRandomIndexes;
        ChangeQuestion();
    }

    /// <summary>
    /// Runs on the other client, where the sender's own score becomes Player2Score. It keeps two
    /// decimals by truncation: 66.6667 becomes 6666.67, truncates to 6666, and divides back to
    /// 66.66. The sender's name is stored in GetNameScript.Player2Name.
    /// </summary>
    [PunRPC]
    public void ReceivePlayer2Score(string name, float score)
    {
        Player2Score = (float)System.Math.Truncate(100 * score) / 100;
        GetNameScript.Player2Name = name;
        Player2ScoreText.text = name + ": " + Player2Score;
    }
    /// <summary>
    /// Marks the first player as finished; Update checks this flag together with Player2Finished.
    /// </summary>
    [PunRPC]
    public void Player1Bool()
    {
        Player1Finished = true;
    }
    /// <summary>
    /// Marks the second player as finished for the same check in Update.
    /// </summary>
    [PunRPC]
    public void Player2Bool()
    {
        Player2Finished = true;
    }

    /// <summary>
    /// Invoked by RPC on both clients, so both lock input, wait and advance to the same question
    /// together. It returns IEnumerator so that Photon runs it as a coroutine and the one-second
    /// wait works. It first sends this client's current score to the other player.
    /// </summary>
    [PunRPC]
	public IEnumerator SelectionDelayMultiPlayer()
	{

        if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
        {
            PhotonView photonView = PhotonView.Get(this);
            photonView.RPC("ReceivePlayer2Score", PhotonTargets.OthersBuffered, GetNameScript.Username, Player1Score);
        }

        // Input is locked here as well, because the client that did not answer also runs this RPC.
        OptionClickFlag = false;
        ButtonA.GetComponent<Button>().interactable = false;
        ButtonB.GetComponent<Button>().interactable = false;
        ButtonC.GetComponent<Button>().interactable = false;
        ButtonD.GetComponent<Button>().interactable = false;

        // Gives the green and red button colours one second on screen.
        yield return new WaitForSeconds(1.0f);

        // Loads the next question, or the Result scene once counter has reached the threshold.
        // Colours are cleared and input reopened only after that.
        ChangeQuestion();

        ButtonA.GetComponent<Image>().color = Color.white;
        ButtonB.GetComponent<Image>().color = Color.white;
        ButtonC.GetComponent<Image>().color = Color.white;
        ButtonD.GetComponent<Image>().color = Color.white;

        OptionClickFlag = true;

        ButtonA.GetComponent<Button>().interactable = true;
        ButtonB.GetComponent<Button>().interactable = true;
        ButtonC.GetComponent<Button>().interactable = true;
        ButtonD.GetComponent<Button>().interactable = true;
		
    }

    
	/// <summary>
	/// Offline counterpart, started by name with StartCoroutine. It does not clear OptionClickFlag
	/// itself, because its callers have already cleared it.
	/// </summary>
	public IEnumerator SelectionDelayMultiPlayerOffline()
	{
        Debug.Log("SelectionDelayMultiPlayerOffline Running");
        if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
        {
            PhotonView photonView = PhotonView.Get(this);
            photonView.RPC("ReceivePlayer2Score", PhotonTargets.OthersBuffered, GetNameScript.Username, Player1Score);
        }

        ButtonA.GetComponent<Button>().interactable = false;
        ButtonB.GetComponent<Button>().interactable = false;
        ButtonC.GetComponent<Button>().interactable = false;
        ButtonD.GetComponent<Button>().interactable = false;

        yield return new WaitForSeconds(1.0f);

        ChangeQuestion();

        ButtonA.GetComponent<Image>().color = Color.white;
        ButtonB.GetComponent<Image>().color = Color.white;
        ButtonC.GetComponent<Image>().color = Color.white;
        ButtonD.GetComponent<Image>().color = Color.white;

        OptionClickFlag = true;

        ButtonA.GetComponent<Button>().interactable = true;
        ButtonB.GetComponent<Button>().interactable = true;
        ButtonC.GetComponent<Button>().interactable = true;
        ButtonD.GetComponent<Button>().interactable = true;

    }

    /// <summary>
    /// Same pause and advance as the other delay coroutines, but it sends no score and does not
    /// clear OptionClickFlag before the wait.
    /// </summary>
    [PunRPC]
	public IEnumerator SelectionDelayMultiPlayerLoadingTime()
	{
        ButtonA.GetComponent<Button>().interactable = false;
        ButtonB.GetComponent<Button>().interactable = false;
        ButtonC.GetComponent<Button>().interactable = false;
        ButtonD.GetComponent<Button>().interactable = false;

        yield return new WaitForSeconds(1.0f);

        ChangeQuestion();

        ButtonA.GetComponent<Image>().color = Color.white;
        ButtonB.GetComponent<Image>().color = Color.white;
        ButtonC.GetComponent<Image>().color = Color.white;
        ButtonD.GetComponent<Image>().color = Color.white;

        OptionClickFlag = true;

        ButtonA.GetComponent<Button>().interactable = true;
        ButtonB.GetComponent<Button>().interactable = true;
        ButtonC.GetComponent<Button>().interactable = true;
        ButtonD.GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// Fisher–Yates shuffle done in place; the returned list is the same object that was passed in.
    /// With four items it swaps at n = 3, 2 and 1. An empty or single-item list comes back
    /// unchanged.
    /// </summary>
    public List<string> GenerateRandomAnswers(List<string> RandomAnswers)
	{
		System.Random rng = new System.Random();
		
		int n = RandomAnswers.Count;
		while (n > 1) {
			n--;
			int k = rng.Next (n + 1);
			string value = RandomAnswers [k];
			RandomAnswers [k] = RandomAnswers [n];
			RandomAnswers [n] = value;
		}
		
		return RandomAnswers;

	}
	
	
	/// <summary>
	/// Appends every shuffled index to the question text and the log.
	/// </summary>
	public void DisplayValues()
	{
		for (int i=0; i < RandomIndexes.Length; i++) {
			Question.text = Question.text + " " + RandomIndexes[i];
            Debug.Log("" + RandomIndexes[i]);
		}
		
	}
	/// <summary>
	/// Advances the game by one question, or ends it. It uses counter and QuestionsThreshold to
	/// choose between showing an ad, loading Result and loading a row, then refreshes the labels
	/// and re-arms the timer.
	/// </summary>
	public void ChangeQuestion()
    {
        // Reveals the game once RemainingQuestions is at 24 or below. For example, with
        // MaximumQuesions at 25, the call in Start leaves 24, so the next call, such as the
        // synchronize RPC, resets both scores and shows the canvas.
        if (RemainingQuestions <= 24)
        {
            if (RemainingQuestions == 24)
            {
                Player1Score = 0;
                Player2Score = 0;
                Player1ScoreText.text = GetNameScript.Username + "-> "+Player1Score;
                Player2ScoreText.text = ""+Player2Score;

            }
            LoadingRotator.GameSettingUpFlag = false;
            GameCanvas.enabled = true;
        }

        //displays an Ad at half of the questions
        if (counter == (int)(QuestionsThreshold / 2f))
        {
            DisplayAd();
        }

        // Both branches load Result. When counter has reached the threshold, the block below is
        // skipped, so no row is read past the order array.
        if (counter >= QuestionsThreshold)
        {
            if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
            {

                Application.LoadLevel("Result");
                
                
            }
            
            if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
            {
                Application.LoadLevel("Result");
            }
        }
        
            if (counter < QuestionsThreshold)
            {
            // Restarts the countdown for the new question.
            LoadingTime = AnswerTimer;
            DataTable result = sqlDB.ExecuteQuery("Select * From quiz");

            Debug.Log("Counter:" + counter);
             Debug.Log("Random Indexes :" + RandomIndexes[counter]);
        
            // The row position is the shuffled index. This depends on the select returning rows in
            // insert order and on the index being below the row count.
            DataRow rowQuestion = result.Rows[RandomIndexes[counter]];

            List<string> RandomAnswers =  new List<string>();

            Question.text = "" + rowQuestion["Question_Text"];
            RandomAnswers.Add(""+rowQuestion["Option_A"]);
            RandomAnswers.Add(""+rowQuestion["Option_B"]);
            RandomAnswers.Add(""+rowQuestion["Option_C"]);
            RandomAnswers.Add(""+rowQuestion["Option_D"]);
        
            // Before the shuffle, index 3 is Option_D, so the correct answer is captured from that
            // column.
            CorrectAnswer = RandomAnswers[3];

            RandomAnswers = GenerateRandomAnswers(RandomAnswers);

            OptionA.text = "" + RandomAnswers[0];
            OptionB.text = "" + RandomAnswers[1];
            OptionC.text = "" + RandomAnswers[2];
            OptionD.text = "" + RandomAnswers[3];

            // Incremented after the read, so counter equals the number of questions shown so far.
            counter++;

            Correct_Answers.text = "C:" + CorrectAnswersCounter;
            Wrong_Answers.text = "W:" + WrongAnswersCounter;
            // The label shows the value before the decrement: with 25 questions, the first
            // question shows "Remaining:25" and the field then drops to 24.
            Remaining_Questions.text = "Remaining:" + RemainingQuestions;
        
            RemainingQuestions--;

              
            // Re-arms the timeout branch in Update for the new question.
            TimeFLag = true;

            ScrollingAdjuster.value = 1;

        }
        
    }


    void Update()
    {
        // The A to D keys act like the option buttons; the Click methods hold the input guard.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Click_OptionA();
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            Click_OptionB();
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            Click_OptionC();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            Click_OptionD();
        }

        // With no wrong answers the score is correct × 100; otherwise it is correct ÷ wrong × 100.
        // For example, 3 correct and 0 wrong gives 300, and 3 correct and 2 wrong gives 150. The
        // else branch is reached only when WrongAnswersCounter is nonzero, so it never divides by
        // zero.
        if ((CorrectAnswersCounter >= 1 && WrongAnswersCounter == 0) || (CorrectAnswersCounter == 0 && WrongAnswersCounter == 0))
        {
            Player1Score = (CorrectAnswersCounter / 1) * 100;
            // Truncates to two decimals, as ReceivePlayer2Score does.
            Player1Score = (float)System.Math.Truncate(100 * Player1Score) / 100;
            Player1ScoreText.text = GetNameScript.Username + "-> " + Player1Score;
        }
        else
        {
            Player1Score = (CorrectAnswersCounter / WrongAnswersCounter) * 100;
            Player1Score = (float)System.Math.Truncate(100 * Player1Score) / 100;
            Player1ScoreText.text = GetNameScript.Username + "-> " + Player1Score;
        }
        
        Debug.Log("Player1Finished ==" + Player1Finished + " Player2Finished ==" + Player2Finished);
        if (Player1Finished == true && Player2Finished == true)
        {
            Debug.Log("Player1Finished ==" + Player1Finished + " Player2Finished ==" + Player2Finished);
            Application.LoadLevel("Result");
        }
        //For Tracking the Time 
        elapsedSeconds = (int)(Time.time - SceneStartTime);

        // A tick happens on each frame where the whole-second value has changed, so an AnswerTimer
        // of 10 reaches 0 after about ten seconds of open input.
        if (lastTickSecond != elapsedSeconds)
        {
            if (LoadingTime > 0)
            {
                // While input is locked, neither LoadingTime nor lastTickSecond changes. Once
                // input reopens, the first frame ticks at once, because elapsedSeconds has moved
                // on.
                if (OptionClickFlag == true)
                {
                    AudioSound.PlayOneShot(ClockTic, 0.2f);
                    LoadingTime = LoadingTime - 1;

                    Timer.text = "" + LoadingTime;
                    lastTickSecond = elapsedSeconds;
                }

            }//innerloadingtime
        }
        // A timeout plays the wrong sound and locks input, but does not add to
        // WrongAnswersCounter. Online, a client that is not the master only locks and waits for
        // the master's RPC.
        if (LoadingTime == 0 && TimeFLag == true)
        {
            AudioSound.PlayOneShot(WrongSound, 0.2f);
            TimeFLag = false;
            OptionClickFlag = false;

            if (NetworkManagerDuringQuiz.MultiPlayerActivate == true && PhotonNetwork.isMasterClient)
            {
                PhotonView photonView = PhotonView.Get(this);
                // Both clients time out together, so only the master client sends this to all,
                // and the timeout moves both players to the next question once.
                photonView.RPC("SelectionDelayMultiPlayer", PhotonTargets.AllBufferedViaServer);
            }
            // Offline, the local delay coroutine advances the question.
            if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
            {
                StartCoroutine("SelectionDelayMultiPlayerOffline");
            }
        }
        

        // F shows every field of row 0 in the question text and the log.
        if (Input.GetKeyDown(KeyCode.F))
        {
            DataTable result0 = sqlDB.ExecuteQuery("Select * From quiz");
            DataRow rowQuestion0 = result0.Rows[0];
            Question.text = "" + rowQuestion0["Index_Number"] + "" + rowQuestion0["Question_Text"] + "" + rowQuestion0["Option_A"] + "" + rowQuestion0["Option_B"] + "" + rowQuestion0["Option_C"] + "" + rowQuestion0["Option_D"];
            Debug.Log("" + rowQuestion0["Index_Number"] + "" + rowQuestion0["Question_Text"] + "" + rowQuestion0["Option_A"] + "" + rowQuestion0["Option_B"] + "" + rowQuestion0["Option_C"] + "" + rowQuestion0["Option_D"]);

        }
        //Inserts an Item in Database
        if (Input.GetKeyDown(KeyCode.I))
        {
            // Adds one more row to the table. RandomIndexes reaches rows beyond 27 only if
            // TotalQuestions is raised.
            string sql0 = "INSERT into quiz values('0', '1','2','3','4','5')";
            sqlDB.ExecuteNonQuery(sql0);
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            // G reshuffles the order on this client only; the new order is not sent to the other
            // player.
            GenerateRandomIndexes();
        }

    }//Update function over

    //SelectionDelay
    public IEnumerator SelectionDelay()
    {

        // Locks the buttons, marks the correct option green, waits one second, loads the next
        // question, then restores the colours and input. It does not change OptionClickFlag before
        // the wait.
        ButtonA.GetComponent<Button>().interactable = false;
        ButtonB.GetComponent<Button>().interactable = false;
        ButtonC.GetComponent<Button>().interactable = false;
        ButtonD.GetComponent<Button>().interactable = false;

        if (OptionA.text.Equals(CorrectAnswer))
        {
            ButtonA.GetComponent<Image>().color = Color.green;
        }
        if (OptionB.text.Equals(CorrectAnswer))
        {
            ButtonB.GetComponent<Image>().color = Color.green;
        }
        if (OptionC.text.Equals(CorrectAnswer))
        {
            ButtonC.GetComponent<Image>().color = Color.green;
        }
        if (OptionD.text.Equals(CorrectAnswer))
        {
            ButtonD.GetComponent<Image>().color = Color.green;
        }
        yield return new WaitForSeconds(1.0f);

        ChangeQuestion();

        ButtonA.GetComponent<Image>().color = Color.white;
        ButtonB.GetComponent<Image>().color = Color.white;
        ButtonC.GetComponent<Image>().color = Color.white;
        ButtonD.GetComponent<Image>().color = Color.white;

        OptionClickFlag = true;

        ButtonA.GetComponent<Button>().interactable = true;
        ButtonB.GetComponent<Button>().interactable = true;
        ButtonC.GetComponent<Button>().interactable = true;
        ButtonD.GetComponent<Button>().interactable = true;

    }

    	//SelectionColors
	public IEnumerator SelectionColorsGreen()
    {
        
		// Marks the correct option green for one second and then whitens all buttons. It is
		// started beside a delay coroutine that also waits one second and whitens the buttons
		// after ChangeQuestion.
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
        yield return new WaitForSeconds(1.0f);

        ButtonA.GetComponent<Image>().color = Color.white;
        ButtonB.GetComponent<Image>().color = Color.white;
        ButtonC.GetComponent<Image>().color = Color.white;
        ButtonD.GetComponent<Image>().color = Color.white;



    }


    /// <summary>
    /// Judges option A. A correct answer turns the button green; a wrong one turns it red and shows
    /// the correct option in green. Either way the question then advances through the online or
    /// offline delay coroutine.
    /// </summary>
    public void Click_OptionA()
    {
        if (OptionClickFlag == true)
        {
            // The flag is cleared first, so a second click or key press is ignored until a delay
            // coroutine reopens input.
            OptionClickFlag = false;
            // Uses <= because counter has already been incremented for the question on screen.
            // With a threshold of 10, the last question leaves counter at 10, so it can still be
            // answered, and the following ChangeQuestion loads Result.
            if (counter <= QuestionsThreshold)
            {
                // Plain string equality with the captured correct answer text.
                if (OptionA.text.Equals(CorrectAnswer))
                {
                    CorrectAnswersCounter++;
                    //Sounds
                    AudioSound.PlayOneShot(CorrectSound, 0.2f);
                    ButtonA.GetComponent<Image>().color = Color.green;
                    // The RPC goes to both clients, so one player's answer also ends the other
                    // player's current question.
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
                    {
                        PhotonView photonView = PhotonView.Get(this);
                        photonView.RPC("SelectionDelayMultiPlayer", PhotonTargets.AllBufferedViaServer);
                    }
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
                    {
                        Debug.Log("SelectionDelayMultiPlayerOffline Starting");
                        StartCoroutine("SelectionDelayMultiPlayerOffline");
                    }

                }
                else
                {
                    WrongAnswersCounter++;
                    //SoundSuppport
                    AudioSound.PlayOneShot(WrongSound, 0.2f);
                    ButtonA.GetComponent<Image>().color = Color.red;
                    StartCoroutine("SelectionColorsGreen");
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
                    {
                        PhotonView photonView = PhotonView.Get(this);
                        photonView.RPC("SelectionDelayMultiPlayer", PhotonTargets.AllBufferedViaServer);
                    }
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
                    {
                        StartCoroutine("SelectionDelayMultiPlayerOffline");
                    }

                }
            }

        }
    }

    /// <summary>
    /// Same flow as Click_OptionA, for option B.
    /// </summary>
    public void Click_OptionB()
    {
        if (OptionClickFlag == true)
        {
            OptionClickFlag = false;
            if (counter <= QuestionsThreshold)
            {
                if (OptionB.text.Equals(CorrectAnswer))
                {
                    CorrectAnswersCounter++;
                    //SoundSuppport
                    AudioSound.PlayOneShot(CorrectSound, 0.2f);
                    ButtonB.GetComponent<Image>().color = Color.green;
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
                    {
                        PhotonView photonView = PhotonView.Get(this);
                        photonView.RPC("SelectionDelayMultiPlayer", PhotonTargets.AllBufferedViaServer);
                    }
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
                    {
                        StartCoroutine("SelectionDelayMultiPlayerOffline");
                    }

                }
                else
                {
                    WrongAnswersCounter++;
                    //SoundSuppport
                    AudioSound.PlayOneShot(WrongSound, 0.2f);
                    ButtonB.GetComponent<Image>().color = Color.red;
                    StartCoroutine("SelectionColorsGreen");
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
                    {
                        PhotonView photonView = PhotonView.Get(this);
                        photonView.RPC("SelectionDelayMultiPlayer", PhotonTargets.AllBufferedViaServer);
                    }
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
                    {
                        StartCoroutine("SelectionDelayMultiPlayerOffline");
                    }
                }
            }

        }
    }

    /// <summary>
    /// Same flow as Click_OptionA, for option C.
    /// </summary>
    public void Click_OptionC()
    {
        if (OptionClickFlag == true)
        {
            OptionClickFlag = false;
            if (counter <= QuestionsThreshold)
            {
                if (OptionC.text.Equals(CorrectAnswer))
                {
                    CorrectAnswersCounter++;
                    //SoundSuppport
                    AudioSound.PlayOneShot(CorrectSound, 0.2f);
                    ButtonC.GetComponent<Image>().color = Color.green;
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
                    {
                        PhotonView photonView = PhotonView.Get(this);
                        photonView.RPC("SelectionDelayMultiPlayer", PhotonTargets.AllBufferedViaServer);
                    }
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
                    {
                        StartCoroutine("SelectionDelayMultiPlayerOffline");
                    }

                }
                else
                {
                    WrongAnswersCounter++;
                    //SoundSuppport
                    AudioSound.PlayOneShot(WrongSound, 0.2f);
                    ButtonC.GetComponent<Image>().color = Color.red;
                    StartCoroutine("SelectionColorsGreen");
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
                    {
                        PhotonView photonView = PhotonView.Get(this);
                        photonView.RPC("SelectionDelayMultiPlayer", PhotonTargets.AllBufferedViaServer);
                    }
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
                    {

                        StartCoroutine("SelectionDelayMultiPlayerOffline");
                    }
                }
            }



        }
    }

    /// <summary>
    /// Same flow as Click_OptionA, for option D.
    /// </summary>
    public void Click_OptionD()
    {
        if (OptionClickFlag == true)
        {
            OptionClickFlag = false;
            if (counter <= QuestionsThreshold)
            {
                if (OptionD.text.Equals(CorrectAnswer))
                {
                    CorrectAnswersCounter++;
                    //SoundSuppport
                    AudioSound.PlayOneShot(CorrectSound, 0.2f);
                    ButtonD.GetComponent<Image>().color = Color.green;
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
                    {
                        PhotonView photonView = PhotonView.Get(this);
                        photonView.RPC("SelectionDelayMultiPlayer", PhotonTargets.AllBufferedViaServer);
                    }
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
                    {
                        StartCoroutine("SelectionDelayMultiPlayerOffline");
                    }

                }
                else
                {
                    WrongAnswersCounter++;
                    //SoundSuppport
                    AudioSound.PlayOneShot(WrongSound, 0.2f);
                    ButtonD.GetComponent<Image>().color = Color.red;
                    StartCoroutine("SelectionColorsGreen");
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == true)
                    {
                        PhotonView photonView = PhotonView.Get(this);
                        photonView.RPC("SelectionDelayMultiPlayer", PhotonTargets.AllBufferedViaServer);
                    }
                    if (NetworkManagerDuringQuiz.MultiPlayerActivate == false)
                    {
                        StartCoroutine("SelectionDelayMultiPlayerOffline");
                    }
                }
            }

        }
    }
    public void DisplayAd()
    {
        // GameObject.Find returns null when no object has this name, and GetComponent on it then
        // throws; the handler object must be in the scene.
        MobileAdsInterstetialHandler MobileAdsManager = GameObject.Find("MobileAdsInterstetialHandler").GetComponent<MobileAdsInterstetialHandler>();
        MobileAdsManager.ShowInterstitial();
    }
    /// <summary>
    /// Shows row 0 in the question text with an arrow after its index, and logs the same fields.
    /// </summary>
    public void SetQuestion()
    {
        DataTable result0 = sqlDB.ExecuteQuery("Select * From quiz");
        DataRow rowQuestion0 = result0.Rows[0];
        Question.text = "" + rowQuestion0["Index_Number"] + "--> " + rowQuestion0["Question_Text"] + "" + rowQuestion0["Option_A"] + "" + rowQuestion0["Option_B"] + "" + rowQuestion0["Option_C"] + "" + rowQuestion0["Option_D"];
        Debug.Log("" + rowQuestion0["Index_Number"] + "" + rowQuestion0["Question_Text"] + "" + rowQuestion0["Option_A"] + "" + rowQuestion0["Option_B"] + "" + rowQuestion0["Option_C"] + "" + rowQuestion0["Option_D"]);
    }


    public void ActivateScroll()
    {
        // Shows the ActivityScroll object.
        ActivityScroll.SetActive(true);
    }

    public void DeactivateScroll()
    {
        // Hides the ActivityScroll object.
        ActivityScroll.SetActive(false);
    }
}//class Ends
