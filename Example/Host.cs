/*
 * Drives the game from text commands. Start resets the engine and network state, registers the
 * scenes, loads the first one and steps a frame. Run then takes one line at a time: it waits a
 * number of frames or hands the line to Command, and every line it handles ends with one Step.
 * Command finds objects by name through the Visible helpers, which print a message and return null
 * when nothing matches. Running turns false on quit, or when a frame reports a quit request, and
 * the caller's loop checks it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the Unity player's part: loads the scenes, steps frames and carries out the typed commands,
/// each followed by one frame.
/// </summary>
public class Host
{
    /// <summary>
    /// Gets every message and the show listing; Start also gives it to the engine as Engine.Output.
    /// </summary>
    private readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>
    /// Starts true. The quit command and Step set it false, and Run's wait loop stops early once it
    /// is false.
    /// </summary>
    public bool Running { get; private set; } = true;

    public void Start(string scene)
    {
        // The resets come first, so that Register can then fill Engine.Scenes and the network
        // prefab pool again.
        Engine.Reset();
        PhotonNetwork.Reset();
        Engine.Output = output;
        Scenes.Register();
        Engine.LoadScene(scene);
        // One frame after loading, so the first scene's first frame has run before the first
        // command is read.
        Step();
    }

    public void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do not make empty words. A blank line or
        // one starting with # returns before the Step at the end, so no frame runs.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        if (words[0] == "quit")
        {
            Running = false;
            return;
        }
        try
        {
            if (words[0] == "wait")
            {
                // Converts seconds to frames, rounded. For example, if FrameTime were 0.02, then
                // wait 0.1 gives 5 frames.
                int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameTime);
                // The loop starts at 1 because the Step after the try adds the last frame. With 5
                // frames it steps 4 here and the fifth after the try. With 0 or 1 frames it steps
                // none here, and only that single frame runs.
                for (int i = 1; i < frames && Running; i++)
                {
                    Step();
                }
            }
            else
            {
                // The trimmed line is used only in the unknown-command message.
                Command(words, line.Trim());
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Only these three exceptions are reported: a missing word, a malformed number, or an
            // unknown key or object name (Named throws ArgumentException). Any other exception
            // propagates. After a reported failure the frame still steps.
            output.WriteLine("can't do '" + line.Trim() + "': " + e.Message);
        }
        // Every handled line, including a failed one, advances one frame, so the effects of a
        // command are in place for the next show.
        Step();
    }

    private void Command(string[] words, string line)
    {
        KeyCode key;
        switch (words[0])
        {
            case "show":
                Show();
                break;
            case "click":
                // When no visible, interactable button has the name, Visible prints why and
                // returns null, and ?. skips the click.
                Visible<Button>(words[1], true)?.onClick();
                break;
            case "type":
                // Input fields need no interactable check. The words after the name are joined
                // with single spaces, so "type NameField" with no more words sets the text to
                // empty.
                InputField field = Visible<InputField>(words[1], false);
                if (field != null)
                {
                    field.text = string.Join(" ", words.Skip(2));
                }
                break;
            case "key":
                // Press and release both happen before the single frame that Run steps afterwards.
                // An unknown key name makes Enum.Parse throw ArgumentException.
                key = Enum.Parse<KeyCode>(words[1]);
                Engine.Press(key);
                Engine.Release(key);
                break;
            case "press":
            case "release":
                bool press = words[0] == "press";
                // A word that parses as a KeyCode is treated as a key. Any other word is taken as
                // a button name, and that button's pointer-down or pointer-up handler runs.
                if (Enum.TryParse(words[1], out key))
                {
                    if (press) Engine.Press(key); else Engine.Release(key);
                }
                else
                {
                    Button button = Visible<Button>(words[1], true);
                    (press ? button?.onPointerDown : button?.onPointerUp)?.Invoke();
                }
                break;
            case "send":
                Engine.SendMessage(words[1]);
                break;
            case "trigger":
                // Named throws for an unknown name, which Run reports. The collider comes from the
                // second name's object, and the first name's object is passed along with it.
                Engine.SendMessage("OnTriggerEnter", Named(words[2]).GetComponent<Collider>(), Named(words[1]));
                break;
            case "player":
                PhotonNetwork.AddRemotePlayer(words[1]);
                break;
            case "remote":
                PhotonNetwork.InstantiateRemote(words[1]);
                break;
            case "rpc":
                // The words after the method name are passed as string arguments. A false return
                // is reported as a missing view.
                if (!PhotonNetwork.ReceiveRpc(int.Parse(words[1]), words[2], words.Skip(3).ToArray<object>()))
                {
                    output.WriteLine("no view " + words[1]);
                }
                break;
            case "pose":
                // Needs three numbers after the view id; otherwise indexing xyz throws
                // IndexOutOfRangeException, which Run reports. The rotation sent is always
                // identity.
                float[] xyz = words.Skip(2).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                if (!PhotonNetwork.ReceiveSerializeView(int.Parse(words[1]), new Vector3(xyz[0], xyz[1], xyz[2]), Quaternion.identity))
                {
                    output.WriteLine("no view " + words[1]);
                }
                break;
            default:
                output.WriteLine("unknown command '" + line + "'");
                break;
        }
    }

    /// <summary>A frame; after a scene load, also the new scene's first frame, as the player shows it.</summary>
    private void Step()
    {
        if (Engine.Step())
        {
            Engine.Step();
        }
        // Checked after every Step, so a quit request ends both the caller's loop and any wait in
        // progress.
        if (Engine.QuitRequested)
        {
            Running = false;
        }
    }

    private GameObject Named(string name)
    {
        GameObject gameObject = GameObject.Find(name);
        if (gameObject == null)
        {
            throw new ArgumentException("no object " + name);
        }
        return gameObject;
    }

    /// <summary>Active, and under no disabled Canvas.</summary>
    private static bool Visible(GameObject gameObject)
    {
        // Walks from the object up to its root. A disabled Canvas on the object or on any ancestor
        // hides it, even when it is active.
        for (Transform t = gameObject.transform; t != null; t = t.parent)
        {
            Canvas canvas = t.gameObject.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled)
            {
                return false;
            }
        }
        return gameObject.activeInHierarchy;
    }

    private T Visible<T>(string name, bool interactable) where T : Component
    {
        // Takes the first object with this name that is visible and has a T. A hidden object with
        // the same name is skipped.
        T component = Engine.Objects.Where(o => o.name == name && Visible(o)).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        // Only a Button is checked for interactable; for any other component, ?? true counts it as
        // interactable.
        if (component == null || (interactable && !((component as Button)?.interactable ?? true)))
        {
            output.WriteLine("no visible" + (interactable ? ", interactable " : " ") + typeof(T).Name + " " + name);
            return null;
        }
        return component;
    }

    private void Show()
    {
        output.WriteLine("scene " + Engine.SceneName);
        // Objects are listed in Engine.Objects order, with at most one line each. A Button wins
        // over an input field, and an input field wins over text. A disabled Text prints nothing.
        foreach (GameObject gameObject in Engine.Objects.Where(Visible))
        {
            Button button = gameObject.GetComponent<Button>();
            InputField field = gameObject.GetComponent<InputField>();
            Text text = gameObject.GetComponent<Text>();
            if (button != null)
            {
                // If there is no Image, or its color is white, nothing is added. Green and red are
                // printed by name, and any other color is printed as its value.
                Color color = gameObject.GetComponent<Image>()?.color ?? Color.white;
                output.WriteLine(gameObject.name + " [button" + (button.interactable ? "" : ", not interactable")
                    + (color == Color.white ? "" : color == Color.green ? ", green" : color == Color.red ? ", red" : ", " + color) + "]");
            }
            else if (field != null)
            {
                output.WriteLine(gameObject.name + " [input]: " + field.text);
            }
            else if (text != null && text.enabled)
            {
                output.WriteLine(gameObject.name + ": " + text.text);
            }
        }
        Engine.GuiLabels.ForEach(label => output.WriteLine("label: " + label));
        // Cars are listed whether or not they are visible.
        foreach (CarController car in Engine.Objects.Select(o => o.GetComponent<CarController>()).Where(c => c != null))
        {
            output.WriteLine("car " + car.name + " at " + car.transform.position + ": FL " + Wheel(car.FL) + "; FR " + Wheel(car.FR)
                + "; BL " + Wheel(car.BL) + "; BR " + Wheel(car.BR));
        }
    }

    private static string Wheel(WheelCollider wheel)
    {
        // Invariant formatting keeps the number format independent of the machine culture, so
        // strings such as "steer -30 motor 500" compare the same everywhere.
        return FormattableString.Invariant($"steer {wheel.steerAngle} motor {wheel.motorTorque} brake {wheel.brakeTorque}");
    }
}
