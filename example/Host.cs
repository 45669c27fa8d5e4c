// The start: runs the home scene's frames and reads one command a line from standard input (see README).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each input line is one command, and every command ends with one more engine frame, so timers and
/// Update move in step with the commands.
/// </summary>
public static class Host
{
    /// <summary>
    /// Prefs load before the scene is built, so the first frame's Awake and Start read saved
    /// values; the quit message goes out before Save, so whatever it stores is written.
    /// </summary>
    public static void Main(string[] args)
    {
        // With no argument the path is null: prefs start empty and the final Save writes nothing.
        PlayerPrefs.Load(args.FirstOrDefault());
        Scene.Build();
        Engine.Frame();
        string line;
        // Stops when Application.Quit has set the flag or when standard input ends.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
        Engine.Send("OnApplicationQuit");
        PlayerPrefs.Save();
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            // A blank or all-space line has no words, yet it still advances one frame below.
            case null: break;
            // wait 0.5 runs five 0.1-second frames, plus the frame every command ends with.
            case "wait": Engine.Wait(float.Parse(words[1])); break;
            case "pause": Engine.Send("OnApplicationPause", true); break;
            case "resume": Engine.Send("OnApplicationPause", false); break;
            // The key counts as pressed only in the frame at the end of this command, because
            // Frame clears it.
            case "key": Input.pressed = Enum.Parse<KeyCode>(words[1]); break;
            case "look": GameObject.all.Where(o => o.transform.parent == null).ToList().ForEach(o => Look(o.transform, "")); break;
            default:
                // Takes the first component, in creation order, on an active object whose class
                // name is the first word, so prefabs under the inactive Prefabs root are never
                // found.
                Component component = GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == words[0]);
                if (component == null)
                {
                    Console.WriteLine("No active " + words[0]);
                    break;
                }
                MethodInfo method = component.GetType().GetMethod(words[1]);
                // The remaining words fill the parameters in order: "CheckAndSpawnNewPlane 0 true"
                // gives int 0 and bool true, and enum parameters are parsed by name.
                method.Invoke(component, method.GetParameters().Select((p, i) => p.ParameterType.IsEnum
                    ? Enum.Parse(p.ParameterType, words[i + 2]) : Convert.ChangeType(words[i + 2], p.ParameterType)).ToArray());
                break;
        }
        Engine.Frame();
    }

    /// <summary>
    /// An object whose own flag is off is skipped along with all its children; each level adds two
    /// spaces of indent, and a Text adds ": " and its text.
    /// </summary>
    static void Look(Transform transform, string indent)
    {
        if (transform.gameObject.activeSelf)
        {
            Text text = transform.GetComponent<Text>();
            Console.WriteLine(indent + transform.gameObject.name + (text != null ? ": " + text.text : ""));
            transform.children.ForEach(child => Look(child, indent + "  "));
        }
    }
}
