/*
 * Drives the single-player quiz end to end through a host Game that takes text commands (type,
 * click, key, wait, show), and checks the screen text it returns, the log and the scene objects.
 * StartQuiz enters a name and starts an offline round. Other tests build the Result or Quiz scene
 * directly. Some tests first set static fields, such as the answer counters or the player name, so
 * that the scene they build shows known values.
 */
using UnityEngine;
using Xunit;

public class SinglePlayerTests
{
    private static Game StartQuiz()
    {
        Game game = new Game();
        // The short wait advances game time after the clicks, so the scene change and round setup
        // have run before a test looks.
        game.Run("type NameField Ann", "click EnterButton", "click StartButton", "wait 0.1");
        return game;
    }

    [Fact]
    public void StartShowsTheAdAndTheOfflineQuiz()
    {
        Game game = StartQuiz();

        string shown = game.Run("show");

        Assert.Contains("Interstitial ad shown", game.Log.ToString());
        Assert.Contains("scene Level1", shown);
        Assert.Contains("RemainingQuestions: Remaining:25", shown);
        Assert.Contains("Player1Score: Ann-> 0", shown);
        // An offline round has no second player, so no Player2Score line may appear.
        Assert.DoesNotContain("Player2Score", shown);
        Assert.Null(GameObject.Find("SettingUpGamePlayLoadingPanel"));
    }

    [Fact]
    public void RightAndWrongAnswersAreMarkedCountedAndMoveOn()
    {
        Game game = StartQuiz();
        // The right button is looked up before clicking because it belongs to the current question
        // and changes with the next one.
        string right = Game.QuizButton(true);

        string marked = game.Run("click " + right, "show");
        Assert.Contains(right + " [button, not interactable, green]", marked);
        // The mark holds for about a second; after 1.1 s the next question is up and one correct
        // answer has been counted.
        Assert.Contains("C:1", game.Run("wait 1.1", "show"));

        string wrong = Game.QuizButton(false);
        right = Game.QuizButton(true);
        // Substring(6) drops the "Button" prefix and leaves the letter, so this answers by
        // keyboard instead of by click.
        game.Run("key " + wrong.Substring(6));
        string shown = game.Run("show");
        Assert.Contains(wrong + " [button, not interactable, red]", shown);
        Assert.Contains(right + " [button, not interactable, green]", shown);

        shown = game.Run("wait 1.1", "show");
        Assert.Contains("W:1", shown);
        // Two questions have been answered, so 25 - 2 = 23 remain.
        Assert.Contains("Remaining:23", shown);
        // ButtonA is back to a plain, clickable button for the next question.
        Assert.Contains("ButtonA [button]", shown);
    }

    [Fact]
    public void TimeoutMovesOnWithoutCounting()
    {
        Game game = StartQuiz();
        string question = Game.Quiz().Question.text;

        // After 5 s the countdown reads 6, so another 6.1 s takes it past zero.
        Assert.Contains("Timer: 6", game.Run("wait 5", "show"));
        // The A press comes after the timeout, so it should count as nothing: both counters stay 0
        // while one question is used up (25 to 24).
        string shown = game.Run("wait 6.1", "key A", "wait 1", "show");

        Assert.Contains("Remaining:24", shown);
        Assert.Contains("C:0", shown);
        Assert.Contains("W:0", shown);
        Assert.NotEqual(question, Game.Quiz().Question.text);
    }

    [Fact]
    public void WholeRoundEndsOnTheResult()
    {
        Game game = StartQuiz();
        for (int i = 0; i < 25; i++)
        {
            // The first 15 of the 25 answers are right and the last 10 wrong.
            game.Answer(i < 15);
        }

        string shown = game.Run("show");

        Assert.Contains("scene Result", shown);
        Assert.Contains("CorrectText: Correct: 15", shown);
        Assert.Contains("IncorrectText: Incorrect: 10", shown);
        Assert.Contains("ScoreTextPlayer1: Score: 150", shown);
        Assert.DoesNotContain("OnlineMainMenuButton", shown);
    }

    [Fact]
    public void ResultWithoutWrongAnswersScoresCorrectTimesHundred()
    {
        // The counters are static and outlive each test, so they are set before the Result scene
        // is built.
        MultiPlayerGameController.CorrectAnswersCounter = 3;
        MultiPlayerGameController.WrongAnswersCounter = 0;
        Game game = new Game("Result");

        Assert.Contains("ScoreTextPlayer1: Score: 300", game.Run("show"));
    }

    [Fact]
    public void TryAgainShowsTheAdAndStartsAnotherRound()
    {
        Game game = new Game("Result");

        string shown = game.Run("click TryAgainButton", "wait 0.1", "show");

        Assert.Contains("Interstitial ad shown", game.Log.ToString());
        Assert.Contains("Remaining:25", shown);
    }

    [Fact]
    public void OfflineMainMenuReturnsWithoutTheNamePrompt()
    {
        // The name is static; setting it lets the welcome text be checked without going through
        // the name prompt.
        GameControllerMainMenu.mainMenuPlayerName = "Ann";
        Game game = new Game("Result");

        string shown = game.Run("click OfflineMainMenuButton", "show");

        Assert.Contains("Interstitial ad shown", game.Log.ToString());
        Assert.Contains("scene MainMenu", shown);
        Assert.Contains("WelcomeText: Welcome: Ann", shown);
        Assert.DoesNotContain("NameField", shown);
    }

    [Fact]
    public void AnswerKeysCAndDOnlyAnswer()
    {
        Game game = StartQuiz();
        string question = Game.Quiz().Question.text;

        string shown = game.Run("key C", "show");
        // Still 25: the count drops only when the round moves on to the next question, not on the
        // key press.
        Assert.Contains("Remaining:25", shown);
        Assert.Equal(question, Game.Quiz().Question.text);

        game.Run("wait 1.1");
        question = Game.Quiz().Question.text;
        game.Run("key D");
        Assert.Equal(question, Game.Quiz().Question.text);
        // Both key answers counted: 25 - 2 = 23.
        Assert.Contains("Remaining:23", game.Run("wait 1.1", "show"));
    }

    [Fact]
    public void QuizRoundAsksSixQuestionsThenShowsTheResult()
    {
        // The Quiz scene runs its own, shorter round of six questions.
        Game game = new Game("Quiz");
        GameControllerScript quiz = GameObject.Find("GameController").GetComponent<GameControllerScript>();
        Assert.Contains("Remaining:6", game.Run("show"));
        for (int i = 0; i < 6; i++)
        {
            // The first four clicks are meant to be right and the last two wrong, which gives
            // Correct 4 and Incorrect 2 below.
            game.Run("click " + Game.Button(i < 4, quiz.CorrectAnswer, quiz.OptionA, quiz.OptionB, quiz.OptionC, quiz.OptionD), "wait 1.1");
        }

        string shown = game.Run("show");

        Assert.Contains("scene Result", shown);
        Assert.Contains("Correct: 4", shown);
        Assert.Contains("Incorrect: 2", shown);
    }
}
