/*
 * Base of analytics records: a serializable name plus an Index that each subclass defines.
 */
using System;

namespace alranix
{
    [Serializable]
    public abstract class AnalyticsSerializable
    {
        public string name;

        protected AnalyticsSerializable(string name)
        {
            this.name = name;
        }

        public abstract string Index { get; set; }
    }
}
