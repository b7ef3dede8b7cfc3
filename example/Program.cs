using System;
using System.Globalization;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part that Unity's player and a touch screen would do. It builds the
/// scene, runs one frame, then takes a player's input as typed commands, one a line.
/// </summary>
public static class Program
{
    /// <summary>
    /// Printed for a command it does not know.
    /// </summary>
    public const string Usage = "commands: tap NAME | wait FRAMES | slide NAME VALUE | screen | quit";

    public static void Main(string[] args)
    {
        Launch(args);
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
        }
        // As Unity does when an application quits.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Options: --seed N, --screen WxH (default 1280x800), --data DIR (the PlayerPrefs folder).
    /// </summary>
    public static void Launch(string[] args)
    {
        int seed = Environment.TickCount;
        for (int i = 0; i < args.Length; i += 2)
        {
            string value = i + 1 < args.Length ? args[i + 1] : "";
            if (args[i] == "--seed")
                seed = int.Parse(value, CultureInfo.InvariantCulture);
            else if (args[i] == "--screen")
            {
                string[] size = value.Split('x');
                Screen.width = int.Parse(size[0], CultureInfo.InvariantCulture);
                Screen.height = int.Parse(size[1], CultureInfo.InvariantCulture);
            }
            else if (args[i] == "--data")
                Host.DataFolder = value;
            else
                throw new ArgumentException("usage: example [--seed N] [--screen WxH] [--data DIR]");
        }
        UnityEngine.Random.InitState(seed);
        SceneBuilder.Build();
        Host.RunFrame();
    }

    /// <summary>
    /// Runs one command; false once the player quits.
    /// </summary>
    public static bool Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        if (words[0] == "quit" && words.Length == 1)
            return false;
        if (words[0] == "screen" && words.Length == 1)
            PrintScreen();
        else if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out int frames))
        {
            for (int i = 0; i < frames; i++)
                Host.RunFrame();
        }
        else if (words[0] == "tap" && words.Length == 2)
            OnScreen(words[1], Host.Tap);
        else if (words[0] == "slide" && words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
        {
            OnScreen(words[1], go =>
            {
                if (go.GetComponent<Slider>() is Slider slider)
                    slider.value = value;
                else
                    Console.WriteLine(words[1] + " is not a slider");
            });
        }
        else
            Console.WriteLine(Usage);
        return true;
    }

    static void OnScreen(string name, Action<GameObject> act)
    {
        GameObject go = Host.Hierarchy().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        if (go == null)
        {
            Console.WriteLine(name + " is not on screen");
            return;
        }
        act(go);
        Host.RunFrame();
    }

    /// <summary>
    /// What is visible, in hierarchy order: each active Text as "NAME: text", each active Image or
    /// RawImage that is not transparent as "[NAME]" or "[NAME: SPRITE]".
    /// </summary>
    static void PrintScreen()
    {
        foreach (GameObject go in Host.Hierarchy().Where(g => g.activeInHierarchy))
        {
            if (go.GetComponent<Text>() is Text text && text.enabled)
                Console.WriteLine(go.name + ": " + text.text.Replace("\r", "").Replace("\n", " / "));
            Graphic picture = go.GetComponent<Image>() ?? (Graphic)go.GetComponent<RawImage>();
            if (picture != null && picture.enabled && picture.color.a > 0f)
            {
                Sprite sprite = (picture as Image)?.sprite;
                Console.WriteLine(sprite == null ? "[" + go.name + "]" : "[" + go.name + ": " + sprite.name + "]");
            }
        }
    }
}
