/*
 * Turns a text resource into lines, or into a key-to-value map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Reads a text table from Resources through TextLoader.
public static class ResourceTable
{
    public static string[] Lines(string name)
    {
        TextLoader loader = new TextLoader();
        loader.load(Resources.Load<TextAsset>(name).bytes);
        // Splitting on both \r and \n handles CRLF files, and blank lines are dropped.
        return loader.data.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    // Lines of key,value.
    public static Dictionary<string, string> Map(string name)
    {
        Dictionary<string, string> map = new Dictionary<string, string>();
        foreach (string line in Lines(name))
        {
            // The line is split at its first comma only, so a,b,c gives key a and value b,c. A
            // later duplicate key replaces the earlier one.
            string[] pair = line.Split(new[] { ',' }, 2);
            map[pair[0]] = pair[1];
        }
        return map;
    }
}
