using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the scene, then reads taps and frames from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>
    /// `Component.Method [args]` taps that public method of the scene's component; `frames N` runs N frames
    /// of 1/30 s; `touch` touches the screen for the next frame; `screen` prints the active objects.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        if (words[0] == "frames")
        {
            for (int i = 0; i < int.Parse(words[1]); i++)
            {
                Host.Frame(1 / 30f);
            }
        }
        else if (words[0] == "touch")
        {
            Input.touchCount = 1;
        }
        else if (words[0] == "screen")
        {
            foreach (GameObject go in Host.Objects.Where(go => go.transform.parent == null))
            {
                Print(go.transform, 1);
            }
        }
        else
        {
            string[] names = words[0].Split('.');
            Type type = typeof(UI).Assembly.GetType(names[0]);
            Component target = Host.Objects.Select(go => go.GetComponent(type)).First(c => c != null);
            MethodInfo method = type.GetMethod(names[1]);
            object[] args = method.GetParameters().Select((p, i) => i + 1 < words.Length ? Convert.ChangeType(words[i + 1], p.ParameterType) : p.HasDefaultValue ? p.DefaultValue : null).ToArray();
            method.Invoke(target, args);
        }
    }

    static void Print(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        Text text = t.GetComponent<Text>();
        Image image = t.GetComponent<Image>();
        Console.WriteLine(new string(' ', 2 * depth) + t.name + (text ? " \"" + text.text + "\"" : "") + (image && image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("F2") : ""));
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i), depth + 1);
        }
    }
}
