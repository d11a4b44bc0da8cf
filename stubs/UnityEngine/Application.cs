// Stand-in for Unity's Application, SceneManager, Debug, GUILayout and WWW. Not Unity.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static string persistentDataPath = Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "QuizGame")).FullName;

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static void LoadLevel(string name)
        {
            Engine.RequestScene(name);
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Engine.Output.WriteLine("OpenURL " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log.WriteLine(message);
        }
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
            Engine.GuiLabels.Add(text);
        }
    }

    public class WWW
    {
        public WWW(string url)
        {
            // Reads the argument as a local file path at once, so isDone is always true; Unity's
            // WWW fetches a URL asynchronously.
            bytes = File.ReadAllBytes(url);
        }

        public bool isDone => true;

        public byte[] bytes { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }
    }
}
