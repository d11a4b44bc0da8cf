using UnityEngine;

/// <summary>
/// Spins the setting-up image until the quiz canvas clears GameSettingUpFlag, then hides the
/// setting-up panel.
/// </summary>
public class LoadingRotator : MonoBehaviour {

    public static bool GameSettingUpFlag;
    public GameObject SettingUpGamePlayLoadingPanel;

	void Awake () {
        GameSettingUpFlag = true;
	}

	void Update () {
        if (GameSettingUpFlag == true)
        {
            gameObject.transform.Rotate(new Vector3(0, 0, -2.5f));
        }
        else
        {
            SettingUpGamePlayLoadingPanel.SetActive(false);
        }
	}
}
