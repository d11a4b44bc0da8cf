/*
 * Spawns the local player's car over the network near the first spawn point when the scene starts,
 * and shows Photon's detailed connection state on screen in every GUI pass.
 */
using UnityEngine;

public class NetworkManager : MonoBehaviour {

    private const string Version = "v0.0.1";

    public string PlayerPrefabName;
    public string RoomName = "ExtremeRacers";
    public Transform SpawnPoint1,SpawnPoint2,SpawnPoint3,SpawnPoint4;

    public bool SpawnPoint1_Occupied, SpawnPoint2_Occupied, SpawnPoint3_Occupied, SpawnPoint4_Occupied;
	// Use this for initialization
	void Start () {

        SpawnPoint1_Occupied = false;
        SpawnPoint2_Occupied = false;
        SpawnPoint3_Occupied = false;
        SpawnPoint4_Occupied = false;

        // Integer Random.Range excludes its maximum, so x and z are each offset by 5 to 29 units.
        // Only the first spawn point is used and marked occupied.
        PhotonNetwork.Instantiate(PlayerPrefabName, new Vector3(SpawnPoint1.position.x + Random.Range(5,30),SpawnPoint1.position.y, SpawnPoint1.position.z + Random.Range(5, 30)), SpawnPoint1.rotation, 0);
        SpawnPoint1_Occupied = true;
        Debug.Log("Car Instantiate at Spawn Point 1");

	}
	

    void OnGUI()
    {
        GUILayout.Label(PhotonNetwork.connectionStateDetailed.ToString());
    }
}
