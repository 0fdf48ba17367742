/*
 * Global settings: key names for the variables table, and a table read from the variables resource
 * when Config.Instance is created.
 */
using System.Collections.Generic;

public class Config
{
    public static Config Instance = new Config();
    public const string SpiritMax = "SpiritMax", ADForSpirit = "ADForSpirit", ADForRevive = "ADForRevive";
    public ConfigVariables vardata = new ConfigVariables();
}

// The variables table of Resources/variables.txt.
public class ConfigVariables
{
    /// <summary>
    /// Loaded once, when the first ConfigVariables is constructed.
    /// </summary>
    Dictionary<string, string> table = ResourceTable.Map("variables");

    public int getInt(string key, string def)
    {
        // The fallback def is a string and is parsed like a stored value; for example, a line
        // SpiritMax,10 gives 10.
        return int.Parse(table.TryGetValue(key, out string value) ? value : def);
    }
}
