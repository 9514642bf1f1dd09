// The start: loads the scene, then turns typed commands into the frames, keys and clicks that Unity
// would deliver, and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Start builds the scene and wakes it with Awake and OnEnable; the Start methods run only in this
// first Frame, which comes before the first screen is printed.
Engine.Start(Scene.Build);
Engine.Frame();
Console.Write(Host.Screen());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    Host.Do(line);
    Console.Write(Host.Screen());
}

public static class Host
{
    public static void Do(string line)
    {
        // An empty line gives no words, so FirstOrDefault is null and the help line is printed.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "wait":
                // Runs 60 frames per second asked, parsed with the invariant culture: wait 0.5
                // gives Math.Round(30.0) = 30 frames, and the loop stops early once Engine.quit is
                // set.
                for (int i = (int)Math.Round(double.Parse(word[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Engine.quit; i--)
                {
                    Engine.Frame();
                }
                break;
            case "key":
                // The key counts as pressed for this one frame only; K is a KeyCode name such as
                // LeftArrow.
                Engine.Frame(Enum.Parse<KeyCode>(word[1]));
                break;
            case "send":
                // Find sees only active objects, so an inactive menu is reported as missing, while
                // look still finds it.
                GameObject target = GameObject.Find(word[1]);
                if (target)
                {
                    target.SendMessage(word[2], word.Length > 3 ? word[3] : null);
                    Engine.Frame();
                }
                else
                {
                    Console.WriteLine("no active object " + word[1]);
                }
                break;
            case "look":
                foreach (GameObject g in Object.FindObjectsOfType<GameObject>(true).Where(g => g.name == word[1]))
                {
                    Console.WriteLine($"  {g.name} at {g.transform.position}{(g.activeInHierarchy ? "" : ", inactive")}");
                }
                break;
            default:
                Console.WriteLine("commands: wait S | key K | send OBJECT METHOD [ARG] | look NAME");
                break;
        }
    }

    public static string Screen()
    {
        var screen = new StringBuilder();
        PlayerScript player = PlayerScript.instance;
        screen.AppendLine($"state={GameManager.Instance.currentState} game={Game.gameState} player={player.transform.position} speed={player.speed}");
        // Walks the active components in GameObject creation order; a component with nothing to
        // show, or a text that is null, adds no line.
        foreach (Component c in Object.FindObjectsOfType<Component>())
        {
            string shown = c switch
            {
                Text t => t.text,
                TextMesh t => t.text,
                Image i => $"fill {i.fillAmount:0.00}",
                AudioSource a when a.isPlaying => a.clip.name + " playing" + (a.mute ? ", muted" : ""),
                Animation a when a.current != null => a.current + " animation",
                _ => null
            };
            if (shown != null)
            {
                // Newlines are flattened so that each component stays on one line.
                screen.AppendLine($"  {c.gameObject.name}: {shown.Replace("\n", " ")}");
            }
        }
        return screen.ToString();
    }
}
