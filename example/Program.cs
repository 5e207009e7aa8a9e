// The host's part: registers the scenes, loads PlayerPrefs.txt and scene 0, then plays typed commands
// (click NAME | click X Y | wait SECONDS | show | quit) until quit or the end of input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const string Prefs = "PlayerPrefs.txt";

    public static void Main()
    {
        Scenes.Register();
        PlayerPrefs.Load(Prefs);
        Engine.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line.Trim());
        Engine.End();
        PlayerPrefs.Save(Prefs);
    }

    static void Run(string line)
    {
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        float x, y, seconds;
        string[] point = rest.Split(' ');
        if (words[0] == "show" && rest == "") Show();
        else if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Wait(seconds);
        else if (words[0] == "click" && point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
            && float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) Engine.Click(x, y);
        else if (words[0] == "click" && rest != "")
        {
            GameObject target = GameObject.Find(rest);
            if (target == null) Console.WriteLine("No active object named " + rest);
            else Engine.Click(target.transform.position.x, target.transform.position.y);
        }
        else if (line != "") Console.WriteLine("Unknown command: " + line);
    }

    // One line per active object, in creation order: its text, else the sprite it shows, else its name.
    static void Show()
    {
        foreach (GameObject g in Engine.objects)
        {
            if (!g.activeInHierarchy) continue;
            TextMesh text = g.GetComponent<TextMesh>();
            SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
            if (text != null) Console.WriteLine(g.name + ": " + text.text.Replace("\n", " "));
            else if (sprite != null && sprite.enabled && sprite.sprite != null) Console.WriteLine(g.name + " [" + sprite.sprite.name + "]");
            else Console.WriteLine(g.name);
        }
    }
}
