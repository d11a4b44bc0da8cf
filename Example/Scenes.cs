using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs, built in code: only the objects that the scripts look up, bind or are
/// bound to, wired as the scenes' inspectors would wire them.
/// </summary>
public static class Scenes
{
    private static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>
    {
        { "Canvas", () => QuizCanvas("Canvas") },
    };

    public static void Register()
    {
        Engine.Scenes["MainMenu"] = MainMenu;
        PhotonNetwork.PrefabPool = new PrefabPool();
    }

    private class PrefabPool : IPunPrefabPool
    {
        public GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation)
        {
            return Engine.Build(() =>
            {
                GameObject gameObject = prefabs[prefabId]();
                gameObject.SetActive(false);
                gameObject.transform.position = position;
                gameObject.transform.rotation = rotation;
                return gameObject;
            });
        }

        public void Destroy(GameObject gameObject)
        {
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    private static void MainMenu()
    {
        Services();
        GameObject root = Obj("MainMenu");
        GameControllerMainMenu menu = root.AddComponent<GameControllerMainMenu>();
        menu.audio = root.AddComponent<AudioSource>();
        menu.startButton = Btn("StartButton", null, menu.StartButtonClick);
        menu.multiPlayerButton = Btn("MultiPlayerButton", null, menu.MultiPlayerButtonClick);
        menu.othersButton = Btn("OthersButton", null, menu.OthersButtonClick);
        menu.quitButton = Btn("QuitButton", null, menu.QuitButtonClick);
        menu.welcomeText = Label("WelcomeText", null);
        menu.welcomeTextGameObject = menu.welcomeText.gameObject;
        menu.GameStartNamePanel = Obj("GameStartNamePanel");
        menu.nameField = Obj("NameField", menu.GameStartNamePanel).AddComponent<InputField>();
        Btn("EnterButton", menu.GameStartNamePanel, menu.GameStartNameEnterClick);
        menu.LoadingPanel = Obj("LoadingPanel", null, false);
        menu.LoadingPanel.AddComponent<LoadingPanel>().Timer = Label("Timer", menu.LoadingPanel);
    }

    private static GameObject QuizCanvas(string name)
    {
        return null;
    }

    /// <summary>The analytics and ads objects that the scripts find by name.</summary>
    private static void Services()
    {
        Obj("GAv4").AddComponent<GoogleAnalyticsV4>();
        Obj("MobileAdsInterstetialHandler").AddComponent<MobileAdsInterstetialHandler>();
    }

    private static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        gameObject.SetActive(active);
        return gameObject;
    }

    private static Text Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    private static GameObject Btn(string name, GameObject parent, Action onClick)
    {
        GameObject gameObject = Obj(name, parent);
        gameObject.AddComponent<Button>().onClick = onClick;
        gameObject.AddComponent<Image>();
        return gameObject;
    }
}
