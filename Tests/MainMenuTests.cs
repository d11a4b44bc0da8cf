/*
 * Checks the main menu through the host's text commands. One test covers the name panel and the
 * welcome text for a typed or empty name. Another covers the publisher link printed by Others. A
 * third checks that both the quit button and Escape stop the host. Each test starts a new Game on
 * MainMenu.
 */
using Xunit;

public class MainMenuTests
{
    [Theory]
    [InlineData("Ann", "Welcome: Ann")]
    [InlineData("", "Welcome: Guest")]
    public void EnteredNameIsWelcomedAndOpensTheMenu(string name, string welcome)
    {
        Game game = new Game();
        string before = game.Run("show");
        Assert.Contains("NameField [input]", before);
        Assert.DoesNotContain("StartButton", before);

        string after = game.Run("type NameField " + name, "click EnterButton", "show");

        Assert.Contains("WelcomeText: " + welcome, after);
        Assert.DoesNotContain("NameField", after);
        foreach (string button in new[] { "StartButton", "MultiPlayerButton", "OthersButton", "QuitButton" })
        {
            Assert.Contains(button + " [button]", after);
        }
    }

    [Fact]
    public void OthersOpensThePublishersPage()
    {
        Game game = new Game();

        // The name step is passed first because the menu buttons are hidden until then.
        string output = game.Run("click EnterButton", "click OthersButton");

        Assert.Contains("OpenURL market://search?q=pub:Example+Publisher", output);
    }

    [Theory]
    [InlineData("click QuitButton")]
    [InlineData("key Escape")]
    public void QuitEndsTheGame(string command)
    {
        Game game = new Game();

        game.Run("click EnterButton", command);

        Assert.False(game.Host.Running);
    }
}
