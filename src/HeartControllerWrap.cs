/// <summary>
/// Exposes HeartController to Lua through tolua. Register declares the class with
/// SingletonComponent&lt;HeartController&gt; as its base type and binds each Lua-visible name to
/// one of the static callbacks below. Each callback receives the raw Lua state and reads its
/// arguments from stack slots, with the instance at index 1. It then calls or reads the matching
/// member, pushes any result and returns how many values it pushed. Exceptions inside a callback
/// are returned through toluaL_exception as Lua errors. The callbacks share no state, and Register
/// has to run on a LuaState before scripts can use the class.
/// </summary>
public class HeartControllerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class and EndClass closes it, so every RegFunction and RegVar call
		// must sit between them.
		L.BeginClass(typeof(HeartController), typeof(SingletonComponent<HeartController>));
		L.RegFunction("Duty", new LuaInterface.LuaCSFunction(Duty));
		L.RegFunction("Start", new LuaInterface.LuaCSFunction(Start));
		L.RegFunction("Update", new LuaInterface.LuaCSFunction(Update));
		L.RegFunction("SendHeardMsg", new LuaInterface.LuaCSFunction(SendHeardMsg));
		// __eq and __tostring are Lua metamethod names, so == and tostring on a HeartController in
		// Lua route to op_Equality and Lua_ToString.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// Each RegVar pairs a getter with a setter. Reading obj.lastSendTime in Lua calls
		// get_lastSendTime, and assigning to it calls set_lastSendTime.
		L.RegVar("lastSendTime", new LuaInterface.LuaCSFunction(get_lastSendTime), new LuaInterface.LuaCSFunction(set_lastSendTime));
		L.RegVar("timeLag", new LuaInterface.LuaCSFunction(get_timeLag), new LuaInterface.LuaCSFunction(set_timeLag));
		L.RegVar("lastHeartRespTime", new LuaInterface.LuaCSFunction(get_lastHeartRespTime), new LuaInterface.LuaCSFunction(set_lastHeartRespTime));
		L.RegVar("lastCenterRespTime", new LuaInterface.LuaCSFunction(get_lastCenterRespTime), new LuaInterface.LuaCSFunction(set_lastCenterRespTime));
		L.RegVar("userId", new LuaInterface.LuaCSFunction(get_userId), new LuaInterface.LuaCSFunction(set_userId));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Duty(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is expected, the instance itself, which matches a colon call
			// such as obj:Duty(). CheckObject raises a Lua error if slot 1 is not a
			// HeartController.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			HeartController obj = (HeartController)LuaInterface.ToLua.CheckObject(L, 1, typeof(HeartController));
			obj.Duty();
			return 0;
		}
		catch (System.Exception e)
		{
			// Returning through toluaL_exception reports the exception as a Lua error to the
			// calling script.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Start(System.IntPtr L)
	{
		try
		{
			// Same one-argument contract as Duty.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			HeartController obj = (HeartController)LuaInterface.ToLua.CheckObject(L, 1, typeof(HeartController));
			obj.Start();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Update(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			HeartController obj = (HeartController)LuaInterface.ToLua.CheckObject(L, 1, typeof(HeartController));
			obj.Update();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SendHeardMsg(System.IntPtr L)
	{
		try
		{
			// Four slots are expected: the instance, then the three method arguments in order.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			HeartController obj = (HeartController)LuaInterface.ToLua.CheckObject(L, 1, typeof(HeartController));
			// luaL_checknumber yields a double and the casts truncate toward zero, so 7.9 becomes
			// 7. A non-number in slot 2 or 3 raises a Lua error.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			uint arg1 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// Slot 4 must hold a wrapped System.IO.MemoryStream, and CheckObject rejects other
			// types.
			System.IO.MemoryStream arg2 = (System.IO.MemoryStream)LuaInterface.ToLua.CheckObject(L, 4, typeof(System.IO.MemoryStream));
			obj.SendHeardMsg(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so the cast throws for non-Unity objects and the catch
			// turns that into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, under which a destroyed object
			// compares equal to null.
			bool o = arg0 == arg1;
			// One boolean is pushed, hence the return of 1.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// No try block here. A nil receiver yields nil instead of an error; otherwise the object's
		// own ToString supplies the text.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_lastSendTime(System.IntPtr L)
	{
		// o starts as null so the catch can tell a nil receiver apart from other failures.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			// Casting a null reference succeeds, so a nil receiver surfaces as a
			// NullReferenceException on the next line. The catch rewrites that into the indexing
			// message.
			HeartController obj = (HeartController)o;
			System.Int32 ret = obj.lastSendTime;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastSendTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_timeLag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HeartController obj = (HeartController)o;
			System.Single ret = obj.timeLag;
			// timeLag is a float, so it is pushed as a Lua number rather than an integer.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeLag on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_lastHeartRespTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HeartController obj = (HeartController)o;
			System.Int32 ret = obj.lastHeartRespTime;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastHeartRespTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_lastCenterRespTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HeartController obj = (HeartController)o;
			System.Int32 ret = obj.lastCenterRespTime;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastCenterRespTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_userId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HeartController obj = (HeartController)o;
			System.UInt64 ret = obj.userId;
			// userId is pushed as a Lua number (a double), which holds integers exactly only up to
			// 2^53. For example, 2^53 + 1 comes back to Lua as 2^53.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userId on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_lastSendTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HeartController obj = (HeartController)o;
			// Slot 2 holds the assigned value, and a fractional number is truncated, so 12.6
			// stores 12.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lastSendTime = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastSendTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_timeLag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HeartController obj = (HeartController)o;
			// The double from Lua is narrowed to float, keeping about seven significant digits.
			System.Single arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.timeLag = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index timeLag on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_lastHeartRespTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HeartController obj = (HeartController)o;
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lastHeartRespTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastHeartRespTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_lastCenterRespTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HeartController obj = (HeartController)o;
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.lastCenterRespTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lastCenterRespTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_userId(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			HeartController obj = (HeartController)o;
			// The double is truncated to ulong, so 5.8 stores 5, and values above 2^53 arrive
			// already rounded by the double.
			System.UInt64 arg0 = (ulong)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.userId = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index userId on a nil value" : e.Message);
		}
	}
}
