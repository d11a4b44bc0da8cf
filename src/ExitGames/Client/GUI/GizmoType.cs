/*
 * Names four gizmo shapes: wire and solid spheres and cubes.
 */
namespace ExitGames.Client.GUI
{
    public enum GizmoType : int
    {
        WireSphere = 0,
        Sphere = 1,
        WireCube = 2,
        Cube = 3
    }
}
