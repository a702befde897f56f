/*
 * Runs the game's LuaManager on the scripts in the test output's lua folder. It checks calls from
 * C# into Lua, Lua-handled messages passing through PbManager, and the Lua wrap of
 * HeartController. Each test gets a fresh Lua state from the constructor. Dispose closes that
 * state and clears PbManager's static set of Lua-handled ids, which would otherwise outlive it.
 */
using System;
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests : IDisposable
{
    readonly LuaManager lua = Singleton<LuaManager>.GetInstance();

    public LuaTests()
    {
        // Set before Init so that the test scripts load instead of the game's.
        LuaConst.luaDir = Path.Combine(AppContext.BaseDirectory, "lua");
        lua.Init();
        // PbManager keeps the ProcessMsg of the Lua state it first called; each test has a new one.
        typeof(PbManager).GetField("ProcessMsglua", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(Singleton<PbManager>.GetInstance(), null);
    }

    public void Dispose()
    {
        lua.Close();
        // PbManager keeps the ids its Lua handles for the process: the next game's answers go to C# again.
        ((System.Collections.Generic.HashSet<int>)typeof(PbManager).GetField("s_setLuaPb", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
    }

    [Fact]
    public void CallFunctionPassesArgumentsAndReturnsResults()
    {
        Assert.Equal(true, lua.GetLuaState()["initialized"]);

        // The message id, user id and body go to the script's Frame function, which returns a
        // Protocol and two lengths.
        object[] results = lua.CallFunction("Frame", (ushort)1003, 7UL, new LuaByteBuffer(new byte[] { 0, 200, 65 }));

        Assert.Equal(3, results.Length);
        Protocol p = Assert.IsType<Protocol>(results[0]);
        // The body sits after an 18-byte header, so 21 is 18 plus the 3 body bytes.
        Assert.Equal(21L, results[1]);
        Assert.Equal(3L, results[2]);
        MessageHeader.Header header = (MessageHeader.Header)ObjectBytesTrans.BytesToStruct(p.Buffer, typeof(MessageHeader.Header));
        Assert.Equal(1003, header.nMsgID);
        Assert.Equal(7UL, header.nUserID);
        Assert.Equal(new byte[] { 0, 200, 65 }, p.Buffer[18..21]);
        // Calling an undefined function gives null rather than an exception.
        Assert.Null(lua.CallFunction("NoSuchFunction"));
    }

    [Fact]
    public void LuaHandledMessagesReachProcessMsgOnUpdate()
    {
        PbManager pb = Singleton<PbManager>.GetInstance();
        pb.Init();
        byte[] received = { 9, 9, 1, 0, 255, 9 };

        // Offset 2 and length 3 select the bytes 1, 0, 255, which the script records in hex as
        // 0100ff. The second message has an empty body and is recorded as nil.
        Singleton<MsgMgr>.GetInstance().ProcMsg(1003, 5, received, 2, 3);
        Singleton<MsgMgr>.GetInstance().ProcMsg(1502, 0, received, 0, 0);
        // 1004 is not among the Lua-handled ids.
        Assert.False(pb.LuaProcessMessage(1004, 0, received));
        // Messages wait in PbManager until its Update hands them to ProcessMsg.
        Assert.Equal(0, lua.GetLuaTable("received").Length);
        pb.Update();

        LuaTable got = lua.GetLuaTable("received");
        Assert.Equal(2, got.Length);
        Assert.Equal("1003:5:0100ff", got[1]);
        Assert.Equal("1502:0:nil", got[2]);
        Assert.Equal(UtilityFun.GetPbPath(), lua.GetLuaState()["pbPath"]);
    }

    [Fact]
    public void LuaReadsAndSetsHeartControllerThroughItsWrap()
    {
        HeartController hc = new GameObject("Heart").AddComponent<HeartController>();
        int start = UtilityFun.GetTime();

        object[] r = lua.CallFunction("UseHeart", hc);

        Assert.Equal("5.0 float", r[0]);
        Assert.Equal("2.5 42.0 7", r[1]);
        // The last two results report that assigning a string where a number is expected failed.
        Assert.Equal(false, r[2]);
        Assert.Contains("number expected, got string", (string)r[3]);
        Assert.Equal(2.5f, hc.timeLag);
        Assert.Equal(0UL, hc.userId);
        // lastSendTime was set to the current time during the call.
        Assert.InRange(hc.lastSendTime, start, UtilityFun.GetTime());
    }
}
