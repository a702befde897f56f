/*
 * Converts Lua tables into .NET collections so that UI components can use data passed in from Lua.
 */
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

namespace UI
{
    public class UI_LuaHelper
    {
        public static List<object> LuaTable2List(LuaTable table)
        {
            List<object> list = new List<object>();

            // Reads Lua's 1-based indices 1 through table.Length, so table[1] becomes list[0].
            for (int i = 1; i <= table.Length; i++)
            {
                list.Add(table[i]);
            }

            return list;
        }

        public static Dictionary<string, object> LuaTable2Dictionary(LuaTable table)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            if (table == null)
            {
                return dictionary;
            }

            var dictTable = table.ToDictTable();
            foreach (DictionaryEntry kv in dictTable)
            {
                // Each key is stored under its ToString() text, so two keys with the same text
                // make Dictionary.Add throw.
                dictionary.Add(kv.Key.ToString(), kv.Value);
            }

            return dictionary;
        }
    }
}
