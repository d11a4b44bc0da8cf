/*
 * Exercises the multiplayer path from the main menu through the lobby, the Level1 quiz and the
 * result. A second player is simulated with the host's player, remote and rpc commands. The
 * assertions read the show output, the engine log, the network connection state, and statics the
 * scripts keep between scenes.
 */
using UnityEngine;
using Xunit;

public class MultiPlayerTests
{
    /// <summary>
    /// Leaves each test in the lobby, connected, with the name Ann.
    /// </summary>
    private static Game Lobby()
    {
        Game game = new Game();
        game.Run("click EnterButton", "click MultiPlayerButton", "type NameField Ann", "click ConnectButton");
        return game;
    }

    [Fact]
    public void LobbyConnectsKeepsTheNameAndShowsTheRooms()
    {
        Game game = Lobby();

        string shown = game.Run("show");

        Assert.Equal(ConnectionState.Connected, PhotonNetwork.connectionStateDetailed);
        Assert.Equal("Ann", GetNameScript.Username);
        Assert.DoesNotContain("ConnectButton", shown);
        // Show prints one line per label in creation order, so each room row is matched as one
        // block.
        Assert.Contains("Number1: 1\nName1: Room 1\nPlayers1: 0/2\nStatus1: Open\nJoinRoom1 [button]", shown);
        Assert.Contains("Number2: 2\nName2: Room 2\nPlayers2: 2/2\nStatus2: In Progress\nJoinRoom2 [button]", shown);
    }

    [Fact]
    public void RoomInProgressShowsThePanelAndAnOpenOneStartsTheQuiz()
    {
        Game game = Lobby();

        // Joining an in-progress room shows the panel and does not set the multiplayer flag.
        Assert.Contains("GameInProgressPanel", game.Run("click JoinRoom2", "show"));
        Assert.False(NetworkManagerDuringQuiz.MultiPlayerActivate);

        string shown = game.Run("click JoinRoom1", "show");

        Assert.Contains("Joined room Room 1 (visible False, max players 2)", game.Log.ToString());
        Assert.True(NetworkManagerDuringQuiz.MultiPlayerActivate);
        Assert.Contains("scene Level1", shown);
    }

    [Fact]
    public void AloneTheQuizSynchronizesItsOrderAndAnswersThroughTheRpc()
    {
        Game game = Lobby();

        string shown = game.Run("click JoinRoom1", "show");
        Assert.Contains("Player1Score: Ann-> 0", shown);
        Assert.Contains("Player2Score: 0", shown);
        Assert.Contains("Remaining:24", shown);

        // One right answer and the wait for the next question take Remaining from 24 to 23.
        game.Answer(true);
        Assert.Contains("Remaining:23", game.Run("show"));
    }

    [Fact]
    public void TwoPlayersGetTheCanvasFromTheMasterClient()
    {
        Game game = Lobby();
        game.Run("player Bob", "click JoinRoom1");
        Assert.NotNull(GameObject.Find("View1001"));

        game.Run("remote Player");
        Assert.NotNull(GameObject.Find("View2001"));

        // The short wait lets frames run after the remote player appears, before Bob's score
        // arrives by RPC.
        string shown = game.Run("wait 0.1", "rpc 1002 ReceivePlayer2Score Bob 150", "show");

        Assert.Contains("Player1Score: Ann-> 0", shown);
        Assert.Contains("Player2Score: Bob: 150", shown);
    }

    [Fact]
    public void AnAnswerOfTheOtherPlayerLocksTheKeysUntilTheNextQuestion()
    {
        Game game = Lobby();
        game.Run("player Bob", "click JoinRoom1", "remote Player", "wait 0.1");

        // After the other player's answer arrives, pressing A changes no counter. By the next
        // question both counters are still 0 and Remaining has dropped to 23.
        string shown = game.Run("rpc 1002 SelectionDelayMultiPlayer", "key A", "wait 1.1", "show");

        Assert.Contains("CorrectAnswers: C:0\nWrongAnswers: W:0\nRemainingQuestions: Remaining:23", shown);
    }

    [Fact]
    public void OfTwoCanvasesOneIsRemoved()
    {
        Game game = Lobby();
        // Here Bob and his Player arrive after the join, unlike the other tests.
        game.Run("click JoinRoom1", "player Bob", "remote Player");

        game.Run("rpc 2001 InstantiateCanvas", "wait 0.1");

        Assert.Single(GameObject.FindGameObjectsWithTag("Canvas"));
    }

    [Fact]
    public void RoundEndsOnTheMultiplayerResultAndGoesBackOffline()
    {
        Game game = Lobby();
        game.Run("player Bob", "click JoinRoom1", "remote Player", "wait 0.1", "rpc 1002 ReceivePlayer2Score Bob 150");
        // Twenty-four right answers end the round. Ann's 2400, or 100 per answer, beats Bob's 150,
        // so WINNER.
        for (int i = 0; i < 24; i++)
        {
            game.Answer(true);
        }

        string shown = game.Run("show");

        Assert.Contains("ScoreTextPlayer1: Ann-> 2400\nScoreTextPlayer2: Bob-> 150\nWinOrLostText: WINNER", shown);
        Assert.Contains("OnlineMainMenuButton", shown);
        Assert.DoesNotContain("TryAgainButton", shown);
        Assert.DoesNotContain("OfflineMainMenuButton", shown);

        shown = game.Run("click OnlineMainMenuButton", "show");

        Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionStateDetailed);
        Assert.False(NetworkManagerDuringQuiz.MultiPlayerActivate);
        Assert.Contains("scene MainMenu", shown);
    }

    [Theory]
    [InlineData(1, 1, 150, "LOSSER")]
    [InlineData(0, 0, 0, "TIE")]
    public void ResultComparesBothScores(float correct, int wrong, float player2, string label)
    {
        Game game = Lobby();
        game.Run("click JoinRoom1");
        // The statics are set directly and Result is loaded without playing. One right and one
        // wrong answer against 150 loses, and all zeros ties.
        MultiPlayerGameController.CorrectAnswersCounter = correct;
        MultiPlayerGameController.WrongAnswersCounter = wrong;
        MultiPlayerGameController.Player2Score = player2;
        Application.LoadLevel("Result");

        Assert.Contains("WinOrLostText: " + label, game.Run("wait 0.1", "show"));
    }

    [Theory]
    [InlineData("OnFailedToConnectToPhoton")]
    [InlineData("OnDisconnectedFromPhoton")]
    public void LostConnectionShowsTheFailurePanel(string message)
    {
        Game game = Lobby();
        game.Run("click JoinRoom1");

        // Either message leaves only the failure panel's button visible, and the quiz canvas is
        // removed.
        string shown = game.Run("send " + message, "wait 1", "show");

        Assert.Empty(GameObject.FindGameObjectsWithTag("Canvas"));
        Assert.Equal("scene Level1\nBackToMainMenuButton [button]\n", shown);

        shown = game.Run("click BackToMainMenuButton", "show");

        Assert.Equal(ConnectionState.Disconnected, PhotonNetwork.connectionStateDetailed);
        Assert.Contains("scene MainMenu", shown);
    }
}
