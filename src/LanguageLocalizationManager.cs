/*
 * Looks up localized texts by key in a table loaded when the manager is created.
 */
using System.Collections.Generic;

// The texts of Resources/language.txt.
public class LanguageLocalizationManager
{
    Dictionary<string, string> table = ResourceTable.Map("language");

    public string GetString(string key)
    {
        // A missing key throws KeyNotFoundException.
        return table[key];
    }
}
