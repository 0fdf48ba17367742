/*
 * Uses reflection to check whether type T has a public field with a given name, or a public string
 * field holding a given value. Both methods scan typeof(T).GetFields(), which returns only public
 * fields, and stop at the first match.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace alranix
{
    public class TContainsField<T>
    {
        public static bool ContainsByName(string name)
        {
            FieldInfo[] infoFields = typeof(T).GetFields();
            foreach (FieldInfo infoField in infoFields)
            {
                if (infoField.Name == name)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool ContainsByValue(string value)
        {
            FieldInfo[] infoFields = typeof(T).GetFields();
            foreach (FieldInfo infoField in infoFields)
            {
                // Fields that are not strings are skipped, so ContainsByValue never matches an int
                // or any other field type.
                if (infoField.FieldType.Equals(typeof(string)))
                {
                    // An instance field is read from a new T made by its parameterless constructor.
                    if (Convert.ToString(infoField.GetValue(infoField.IsStatic ? null : Activator.CreateInstance(typeof(T)))) == value)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
