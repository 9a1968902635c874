// The start: does the Unity player's part and no more. It builds the scenes (Scenes.cs), loads
// the first, then reads one command a line: a button's name taps it, "type FIELD TEXT" fills an
// input field, "esc" presses Escape, "wait N" lets N seconds of game time pass. After each
// command a short run of frames, then the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Each option takes the next argument as its value, so i skips past it; Enum.Parse matches
        // --platform against the RuntimePlatform names case-sensitively.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--platform")
            {
                Application.platform = Enum.Parse<RuntimePlatform>(args[++i]);
            }
            else if (args[i] == "--device")
            {
                SystemInfo.deviceUniqueIdentifier = args[++i];
            }
            else if (args[i] == "--offline")
            {
                PlayFab.PlayFabClientAPI.Offline = true;
            }
        }
        // Register puts the scene builders into Engine.Scenes under their names, so it runs before
        // the first scene is started by name.
        Scenes.Register();
        Engine.Start("load");
        Console.WriteLine(Screen());
        string line;
        // Quitting is checked before ReadLine, so once a command quits the game no further line is
        // read; a null from ReadLine means the input has ended.
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
        if (!Engine.Quitting)
        {
            // The end of the input closes the game.
            Engine.Quit();
        }
    }

    public static string Command(string line)
    {
        // The split stops at three parts so the text after "type FIELD" keeps its spaces: "type
        // name Anh Ba" gives the field "name" and the text "Anh Ba". A trailing carriage return is
        // dropped first.
        string[] words = line.TrimEnd('\r').Split(' ', 3);
        string said = string.Empty;
        if (words[0] == "wait")
        {
            // The invariant culture makes "wait 1.5" read the dot as a decimal point on any
            // locale.
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words[0] == "esc")
        {
            Engine.Press(KeyCode.Escape);
        }
        else if (words[0] == "type")
        {
            InputField field = Visible<InputField>(words[1]);
            if (field == null)
            {
                said = "no field " + words[1] + "\n";
            }
            else
            {
                // A bare "type name" empties the field.
                field.text = words.Length > 2 ? words[2] : string.Empty;
            }
        }
        else if (words[0] != string.Empty)
        {
            Button button = Visible<Button>(words[0]);
            Toggle toggle = Visible<Toggle>(words[0]);
            // When a name matches both, an interactable button wins. A greyed button of that name
            // falls through to a toggle, and with no toggle the "nothing to tap" line is returned.
            if (button != null && button.interactable)
            {
                button.onClick();
            }
            else if (toggle != null)
            {
                toggle.isOn = !toggle.isOn;
            }
            else
            {
                said = "nothing to tap: " + words[0] + "\n";
            }
        }
        // Every command, including an unknown one, is followed by 0.1 s of frames, so "wait 2"
        // moves game time on by 2.1 s before the screen is printed.
        Engine.Run(0.1f);
        return said + Screen();
    }

    /// <summary>
    /// Takes the last object in Engine.Objects with that name that is active in the hierarchy and
    /// has a T. Objects without a T are skipped, so "sound" finds the button even though two labels
    /// share its name.
    /// </summary>
    static T Visible<T>(string name) where T : Component
    {
        return Engine.Objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).LastOrDefault(c => c != null);
    }

    public static string Screen()
    {
        StringBuilder sb = new StringBuilder("== " + Engine.Scene + " ==\n");
        List<GameObject> visible = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
        foreach (GameObject go in visible)
        {
            Text t = go.GetComponent<Text>();
            if (t != null && t.text != string.Empty)
            {
                sb.AppendLine(go.name + ": " + t.text + (t.color.Equals(Color.yellow) ? " (yellow)" : string.Empty));
            }
        }
        // Only interactable buttons are listed, so the gift button drops out of this line while
        // its countdown runs.
        sb.AppendLine("buttons: " + string.Join(" ", visible.Where(o => o.GetComponent<Button>()?.interactable == true).Select(o => o.name)));
        foreach (InputField field in visible.Select(o => o.GetComponent<InputField>()).Where(c => c != null))
        {
            sb.AppendLine("field " + field.name + ": " + field.text);
        }
        foreach (Toggle toggle in visible.Select(o => o.GetComponent<Toggle>()).Where(c => c != null))
        {
            sb.AppendLine(toggle.name + ": " + (toggle.isOn ? "on" : "off"));
        }
        if (Scenes.Extra != null)
        {
            sb.AppendLine(Scenes.Extra());
        }
        return sb.ToString().TrimEnd();
    }
}
