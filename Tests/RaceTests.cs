/*
 * Tests the Race scene. The local car spawns with its HUD, and keys and HUD buttons set wheel
 * steer, motor and brake as printed by show. The tires turn, the finish line decides win or loss,
 * and a remote car eases toward the poses it receives. Race starts the scene and waits briefly so
 * that the local car exists.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    private static Game Race()
    {
        Game game = new Game("Race");
        game.Run("wait 0.1");
        return game;
    }

    [Fact]
    public void LocalCarSpawnsNearSpawnPointOneWithItsControls()
    {
        Game game = Race();

        string shown = game.Run("show");

        Vector3 position = GameObject.Find("Me").transform.position;
        Assert.InRange(position.x, 5, 29);
        Assert.InRange(position.z, 5, 29);
        Assert.True(GameObject.Find("Me").GetComponent<CarController>().enabled);
        Assert.NotNull(GameObject.Find("MainCamera"));
        Assert.Contains("LeftButton [button]\nRightButton [button]\nAcceleratorButton [button]\nBrakeButton [button]", shown);
        Assert.Contains("label: Disconnected", shown);
    }

    [Fact]
    public void KeysSteerAccelerateAndBrake()
    {
        Game game = Race();

        // W drives the back wheels with 500, and A steers the front wheels to -30.
        Assert.Contains("FL steer -30 motor 0 brake 0; FR steer -30 motor 0 brake 0; BL steer 0 motor 500 brake 0",
            game.Run("press W", "press A", "show"));
        Assert.Contains("FL steer 30", game.Run("release A", "press D", "show"));
        // key S puts a brake of 1000 on the front wheels while W stays held. Releasing W then
        // zeroes the back motor.
        Assert.Contains("FL steer 0 motor 0 brake 1000; FR steer 0 motor 0 brake 1000; BL steer 0 motor 500",
            game.Run("release D", "key S", "show"));
        Assert.Contains("BL steer 0 motor 0 brake 0; BR steer 0 motor 0", game.Run("release W", "show"));
    }

    [Fact]
    public void HudButtonsSteerAccelerateAndBrake()
    {
        Game game = Race();

        // The HUD brake shows 1000 on the back wheels as well, unlike key S.
        Assert.Contains("FL steer -30 motor 0 brake 0; FR steer -30 motor 0 brake 0; BL steer 0 motor 500 brake 1000; BR steer 0 motor 500 brake 1000",
            game.Run("press LeftButton", "press AcceleratorButton", "press BrakeButton", "show"));
        Assert.Contains("FL steer 30", game.Run("release LeftButton", "press RightButton", "show"));
        Assert.Contains("FL steer 0 motor 0 brake 0; FR steer 0 motor 0 brake 0; BL steer 0 motor 0 brake 0",
            game.Run("release RightButton", "release AcceleratorButton", "release BrakeButton", "show"));
    }

    [Fact]
    public void ArrowKeysTurnTheTires()
    {
        Game game = Race();
        Transform frontRight = GameObject.Find("FrontRightTire").transform;
        Transform backLeft = GameObject.Find("BackLeftTire").transform;

        game.Run("press RightArrow");
        // The front tires turn to 30 or -30 degrees and return to identity on release. UpArrow
        // rotates the back tires.
        Assert.Equal(Quaternion.Euler(new Vector3(0, 30, 0)), frontRight.rotation);
        game.Run("release RightArrow", "press LeftArrow");
        Assert.Equal(Quaternion.Euler(new Vector3(0, -30, 0)), frontRight.rotation);
        game.Run("release LeftArrow");
        Assert.Equal(Quaternion.identity, frontRight.rotation);

        game.Run("press UpArrow");
        Assert.NotEqual(Quaternion.identity, backLeft.rotation);
    }

    [Fact]
    public void FinishLineWinsForTheLocalCarAndLosesForTheOther()
    {
        Game game = Race();
        game.Run("player Bob", "remote Car", "wait 0.1", "key W");
        // The remote car is named NetworkPlayer. It stays at the origin with every wheel at zero,
        // even while W is held.
        Assert.Contains("car NetworkPlayer at (0.00, 0.00, 0.00): FL steer 0 motor 0 brake 0; FR steer 0 motor 0 brake 0; BL steer 0 motor 0",
            game.Run("show"));

        // The other car crossing first shows the lost panel. The local car crossing afterwards
        // shows the win panel.
        Assert.Contains("LostMainMenuButton", game.Run("trigger NetworkPlayer FinishLine", "show"));
        Assert.Contains("WinMainMenuButton", game.Run("trigger Me FinishLine", "show"));
        Assert.Contains("scene MainMenu", game.Run("click WinMainMenuButton", "show"));
    }

    [Fact]
    public void OtherCarEasesToItsReceivedPose()
    {
        Game game = Race();
        game.Run("player Bob", "remote Car", "wait 0.1");

        game.Run("pose 2001 10 0 20", "wait 0.1");
        Vector3 position = GameObject.Find("NetworkPlayer").transform.position;
        // The move eases in. After one short wait x lies between 1 and 9, and after another second
        // the car is within 0.2 of (10, 0, 20).
        Assert.InRange(position.x, 1, 9);

        game.Run("wait 1");
        position = GameObject.Find("NetworkPlayer").transform.position;
        Assert.InRange(position.x, 9.9, 10);
        Assert.InRange(position.z, 19.8, 20);
    }

    [Fact]
    public void AcceleratingReleasesTheBrakeOfTheSKey()
    {
        Game game = Race();

        string shown = game.Run("key S", "key W", "show");

        // S then W: accelerating clears the front brake that S had set.
        Assert.Contains("FL steer 0 motor 0 brake 0; FR steer 0 motor 0 brake 0", shown);
    }
}
