/*
 * Accepts only a Lua table: it converts the table to a string-keyed dictionary and hands it to
 * UI_ViewRoot for routing. Any other data is ignored.
 */
using LuaInterface;
using UnityEngine;

namespace UI
{
    public class UI_ViewLuaBinder : UI_ViewRoot
    {
        public override void SetData(object data)
        {
            LuaTable luaTable = data as LuaTable;
            if (luaTable == null)
            {
                return;
            }

            data = UI_LuaHelper.LuaTable2Dictionary(luaTable);
            base.SetData(data);
        }
    }
}
