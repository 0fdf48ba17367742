/*
 * Keeps analytics records per type and index, and logs a record as JSON.
 */
using System.Collections.Generic;
using UnityEngine;

namespace alranix
{
    public class AnalyticsLocal
    {
        Dictionary<string, AnalyticsSerializable> cache = new Dictionary<string, AnalyticsSerializable>();

        // The kept record of T for index, made once.
        public T getCacheDataItemAndCreate<T>(string index) where T : AnalyticsSerializable, new()
        {
            // The type name is part of the key, so the same index under two record types gives two
            // separate records.
            string key = typeof(T) + "/" + index;
            if (!cache.TryGetValue(key, out AnalyticsSerializable record))
                cache[key] = record = new T { Index = index };
            return (T)record;
        }

        public void LogEvent(AnalyticsSerializable record)
        {
            Debug.Log(record.name + " " + record.Index + " " + JsonUtility.ToJson(record));
        }
    }
}
