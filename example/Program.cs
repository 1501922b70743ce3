// The engine's part, player loop: starts at "Copyright", runs the frames and reads commands from standard
// input (click NAME, wait SECONDS, pause, resume, show, quit); the game's log goes to standard output.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadSceneAsync("Copyright");
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            try
            {
                if (!Run(words[0], words.Length > 1 ? words[1] : ""))
                {
                    return;
                }
            }
            catch (Exception e)
            {
                // As Unity's console does, the exception is logged and the game goes on.
                Console.WriteLine("Exception: " + e);
            }
        }
    }

    static bool Run(string command, string argument)
    {
        switch (command)
        {
            case "click":
                GameObject target = GameObject.Find(argument);
                if (!target)
                {
                    Console.WriteLine("no active object named " + argument);
                }
                Engine.Click(target);
                Engine.Frame();
                break;
            case "wait":
                Engine.Run(float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "pause":
                Engine.Pause(true);
                break;
            case "resume":
                Engine.Pause(false);
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: click NAME, wait SECONDS, pause, resume, show, quit");
                break;
        }
        return true;
    }

    /// <summary>
    /// The active objects, a line per name with its count, and the texts they show.
    /// </summary>
    static void Show()
    {
        foreach (var group in Engine.ActiveObjects().GroupBy(o => o.name))
        {
            string texts = string.Join(" | ", group.Select(o => o.GetComponent<TextMeshProUGUI>()?.text ?? o.GetComponent<Text>()?.text)
                .Where(t => !string.IsNullOrEmpty(t)));
            Console.WriteLine("  " + group.Key + (group.Count() > 1 ? " x" + group.Count() : "") + (texts.Length > 0 ? ": " + texts : ""));
        }
    }
}
