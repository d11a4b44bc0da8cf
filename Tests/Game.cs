using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the host, as `dotnet run --project Example` does: a fresh persistent
/// data folder, and the statics that outlive scenes as a new process has them.
/// </summary>
public class Game
{
    private readonly StringWriter output = new StringWriter();
    public readonly StringWriter Log = new StringWriter();
    public readonly Host Host;

    public Game(string scene = "MainMenu")
    {
        GameControllerMainMenu.setNameFlag = false;
        NetworkManagerDuringQuiz.MultiPlayerActivate = false;
        GetNameScript.Username = null;
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Engine.Log = Log;
        Host = new Host(output);
        Host.Start(scene);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Host.Run(command);
        }
        return output.ToString();
    }

    /// <summary>The name of a button whose option is the right answer, or a wrong one.</summary>
    public static string Button(bool right, string correct, params Text[] options)
    {
        return "Button" + "ABCD"[Array.FindIndex(options, o => (o.text == correct) == right)];
    }

    public static MultiPlayerGameController Quiz()
    {
        return GameObject.FindGameObjectsWithTag("Canvas")[0].GetComponent<MultiPlayerGameController>();
    }

    /// <summary>The button of the Level1 quiz with the right answer, or a wrong one.</summary>
    public static string QuizButton(bool right)
    {
        MultiPlayerGameController quiz = Quiz();
        return Button(right, quiz.CorrectAnswer, quiz.OptionA, quiz.OptionB, quiz.OptionC, quiz.OptionD);
    }

    /// <summary>Answers the shown question of the Level1 quiz and waits for the next one.</summary>
    public string Answer(bool right)
    {
        return Run("click " + QuizButton(right), "wait 1.1");
    }
}
