// Stand-in for Google Analytics' Unity plugin (GoogleAnalyticsV4): writes what it would send to the
// log; nothing leaves the machine.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession()
    {
        Debug.Log("Analytics: session started");
    }

    public void LogScreen(string title)
    {
        Debug.Log("Analytics: screen " + title);
    }
}
