/*
 * Checks that a Pro.GameConfig serialized with protobuf-net loads into Configs.AllConfigs, whose
 * lookups by id, by predicate and by has_ report hits and misses, and that battle and rank
 * messages keep their fields through a serialize-deserialize round trip. Both helpers go through
 * byte arrays, so each check exercises the wire format and not shared objects.
 */
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using Xunit;

public class ConfigAndMessageTests
{
    /// <summary>
    /// ToArray copies all bytes written, whatever the stream's position, so no rewind is needed.
    /// </summary>
    static byte[] Bytes<T>(T message)
    {
        var ms = new MemoryStream();
        Serializer.Serialize(ms, message);
        return ms.ToArray();
    }

    static T RoundTrip<T>(T message)
    {
        return Serializer.Deserialize<T>(new MemoryStream(Bytes(message)));
    }

    [Fact]
    public void ConfigTablesFillFromBytesAndReportMisses()
    {
        var game = new Pro.GameConfig { version = "1.0.2" };
        game.sound.Add(new Pro.soundConfig { id = 10002, name = "bgm", file = "Audio/bgm.mp3" });
        game.sound.Add(new Pro.soundConfig { id = 10003, name = "strengthen", file = "Audio/s.mp3" });
        game.battlecapter.Add(new Pro.battlecapterConfig { mapid = 1001, robotquantity = 5 });
        var misses = new List<string>();
        var configs = new Configs.AllConfigs();

        Assert.True(configs.initConfigs(Bytes(game), (table, id) => misses.Add(table + ":" + id)));

        Assert.Equal("1.0.2", configs.version());
        Assert.Equal("Audio/s.mp3", configs.sound(10003).file);
        Assert.Equal(5, configs.battlecapter(1001).robotquantity);
        string found = null;
        // The lambda records each name it is given; bgm was added first, so found ends as "bgm"
        // once it matches.
        Assert.True(configs.sound(c => { found = c.name; return c.name == "bgm"; }));
        Assert.Equal("bgm", found);
        Assert.False(configs.sound(c => c.name == "none"));
        Assert.Null(configs.sound(1));
        Assert.False(configs.has_battlecapter(1));
        Assert.Equal(new[] { "sound:1" }, misses);
    }

    [Fact]
    public void BattleMessagesSurviveARoundTrip()
    {
        var req = new gamesvr.CliSubmitBattleResultReq
        {
            info = new common.BattleResultInfo { mode = common.BATTLE_MODE_TYPE.BT_ONLINE_MODE, finish_score = 320, total_score = 900 }
        };
        var back = RoundTrip(req);
        Assert.Equal(common.BATTLE_MODE_TYPE.BT_ONLINE_MODE, back.info.mode);
        Assert.Equal(320u, back.info.finish_score);
        Assert.Equal(900u, back.info.total_score);

        var ranks = new gamesvr.CliGetRanksAck { time_type = common.RANK_TIME_TYPE.TOTAL_RANK };
        ranks.ranks.Add(new common.RankInfo { sort_num = 3, score = "77" });
        var ranksBack = RoundTrip(ranks);
        Assert.Equal(common.RANK_TIME_TYPE.TOTAL_RANK, ranksBack.time_type);
        // rank_type was never set, so this checks the value an unset field reads back as after
        // deserializing.
        Assert.Equal(common.RANK_TYPE.LIMIT_MODE_RANK, ranksBack.rank_type);
        Assert.Equal("77", Assert.Single(ranksBack.ranks).score);
    }
}
