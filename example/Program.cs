// The start: does Unity's part. It builds the scenes from the scripts, starts in the menu and plays
// commands typed one a line, printing the screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Console.Write(Start());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Console.Write(Do(line));
    }

    public static string Start()
    {
        Player.scenes["StartScene 1"] = Scenes.Menu;
        Player.scenes["Magazine"] = Scenes.Shop;
        Player.scenes["ScenOne 1"] = Scenes.Game;
        Player.Load("StartScene 1");
        Player.Frame();
        return Screen();
    }

    /// <summary>
    /// Runs one command (Type.method [number], wait S, look), then one frame; returns what it
    /// printed and the screen.
    /// </summary>
    public static string Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string[] call = words.Length > 0 ? words[0].Split('.') : new string[0];
        var output = new StringBuilder();
        int number = 0;
        Component target = call.Length == 2 ? Active(call[0]) : null;
        MethodInfo method = target?.GetType().GetMethod(call[1]);
        if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++)
                Player.Frame();
        else if (line.Trim() == "look")
            foreach (GameObject go in Player.objects.Where(g => g.activeInHierarchy && g.GetComponent<Collider>() != null))
                output.AppendLine($"{go.name} {go.tag} {go.transform.position}");
        else if (method != null && method.GetParameters().Length == words.Length - 1 && (words.Length == 1 || int.TryParse(words[1], out number)))
            method.Invoke(target, words.Length == 1 ? null : new object[] { number });
        else
            return "Cannot read: " + line + "\n";
        Player.Frame();
        return output + Screen();
    }

    public static Component Active(string type) => Player.objects.Where(g => g.activeInHierarchy)
        .SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == type);

    /// <summary>
    /// The scene's name, then each active object of its canvas: a Text as "Name: text", any other
    /// by its name.
    /// </summary>
    public static string Screen()
    {
        var screen = new StringBuilder(Player.scene + "\n");
        void Show(Transform parent)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                GameObject go = parent.GetChild(i).gameObject;
                if (!go.activeSelf)
                    continue;
                Text text = go.GetComponent<Text>();
                screen.AppendLine(text != null ? go.name + ": " + text.text : go.name);
                Show(go.transform);
            }
        }
        Show(GameObject.Find("Canvas").transform);
        return screen.ToString();
    }
}
