// Does Unity's part for the game: builds its scenes (Scenes.cs), runs frames and takes typed
// commands, one a line, printing the screen as text after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    public const float Step = 1 / 30f;
    static readonly string[] Actors = { "Player", "Date", "Car", "Walker", "EndAnimation" };

    public static void Main()
    {
        Load("MainMenu");
        Console.Write(Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "") continue;
            if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Wait(seconds);
            else if (words[0] == "enter" && words.Length == 2) { if (!Enter(words[1])) Console.WriteLine("no shown trigger is tagged " + words[1]); }
            else if (!Press(words[0])) Console.WriteLine("no shown script has a button handler " + words[0]);
            Console.Write(Screen());
        }
    }

    public static void Load(string scene)
    {
        SceneManager.build = Scenes.Build;
        SceneManager.LoadScene(scene);
        Engine.RunFrame(Step);
    }

    /// <summary>
    /// Calls the public handler of that name on the first enabled script of a shown object that has
    /// one, as a click on its button would, then runs a frame.
    /// </summary>
    public static bool Press(string handler)
    {
        MonoBehaviour script = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.enabled && Handler(s, handler) != null);
        if (script != null) Handler(script, handler).Invoke(script, null);
        Engine.RunFrame(Step);
        return script != null;
    }

    static MethodInfo Handler(MonoBehaviour script, string name)
    {
        return script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
    }

    /// <summary>
    /// The walking player, while shown, else the car, moves into the shown trigger with that tag;
    /// then a frame runs.
    /// </summary>
    public static bool Enter(string tag)
    {
        GameObject trigger = GameObject.FindWithTag(tag);
        if (trigger)
        {
            GameObject entering = GameManager.Instance.Player.activeInHierarchy ? GameManager.Instance.Player : GameManager.Instance.PlayerCar;
            entering.transform.position = trigger.transform.position;
            Engine.Trigger(entering, trigger.GetComponent<Collider>());
        }
        Engine.RunFrame(Step);
        return trigger;
    }

    public static void Wait(float seconds)
    {
        for (float run = 0; run < seconds || run == 0; run += Step) Engine.RunFrame(Step);
    }

    /// <summary>
    /// The scene's name, the shown UI (an Image only while enabled and not clear), and the shown
    /// characters and cars with their positions.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + SceneManager.activeScene + " ==\n");
        GameObject canvas = GameObject.Find("Canvas");
        if (canvas) Show(canvas.transform, 0, screen);
        foreach (GameObject actor in Engine.Objects.Where(o => o.activeInHierarchy && Actors.Contains(o.tag)))
        {
            string animation = actor.GetComponent<Animation>()?.playing ?? actor.GetComponent<Animator>()?.playing;
            screen.AppendLine(actor.name + " at " + actor.transform.position + (animation == null ? "" : " playing " + animation));
        }
        return screen.ToString();
    }

    static void Show(Transform ui, int depth, StringBuilder screen)
    {
        for (int index = 0; index < ui.childCount; index++)
        {
            Transform child = ui.GetChild(index);
            if (!child.gameObject.activeSelf) continue;
            Image image = child.GetComponent<Image>();
            Text text = child.GetComponent<Text>();
            if (image == null || image.enabled && image.color.a > 0)
            {
                screen.Append(new string(' ', depth * 2) + child.gameObject.name + (text != null ? ": " + text.text : "") + (image?.sprite != null ? " [" + image.sprite.name + "]" : ""));
                screen.AppendLine(image != null && image.color.a < 1 ? $" (opacity {image.color.a:F2})" : "");
            }
            Show(child, depth + 1, screen);
        }
    }
}
