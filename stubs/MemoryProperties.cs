// A stand-in for the blog editor's option store: the plug-in's options, kept in memory.
using System;
using System.Collections.Generic;

namespace WindowsLive.Writer.Api
{
    public class MemoryProperties : IProperties
    {
        private readonly Dictionary<String, object> m_values = new Dictionary<String, object>();

        public Int32 GetInt(String name, Int32 defaultValue)
        {
            object value;
            return m_values.TryGetValue(name, out value) ? (Int32)value : defaultValue;
        }

        public void SetInt(String name, Int32 value)
        {
            m_values[name] = value;
        }

        public bool GetBoolean(String name, bool defaultValue)
        {
            object value;
            return m_values.TryGetValue(name, out value) ? (bool)value : defaultValue;
        }

        public void SetBoolean(String name, bool value)
        {
            m_values[name] = value;
        }
    }
}
