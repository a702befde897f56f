using System;
using System.IO;
using System.Linq;
using Pacman;
using Xunit;

public class GridTests
{
    static Map LoadMap1001()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Game.sln")))
            dir = dir.Parent;
        return Map.Load(File.ReadAllText(Path.Combine(dir.FullName,
            "002_gamesvr/Assets/StreamingAssets/bytes_1001_bytes.bundle/assets/res/bytes/1001.bytes")));
    }

    [Fact]
    public void MapFileLoadsLayersTilesAndTriggers()
    {
        Map map = LoadMap1001();

        Assert.Equal(20, map.Width);
        Assert.Equal(20, map.Height);
        Assert.Equal(new[] { "ground", "wall" }, map.LayerList.Select(l => l.Name));
        Assert.Equal("pac_bg_001", map.TileSetList.Single().Name);
        Assert.True(map[0, 0, 1].Valid);
        Assert.False(map[1, 1, 1].Valid);
        Assert.Equal(1, map.GetHeight(0, 0));
        Assert.Equal(0, map.GetHeight(1, 1));
        Assert.Equal(1, map.TriggersAt(1, 1).Single().ItemID);
    }

    [Fact]
    public void FloodFillSkipsAndStopsWhereItsHandlerSays()
    {
        Map map = LoadMap1001();
        int open = 0, limit = 10;
        FloodFillHandler countOpen = (x, y) =>
            map.GetHeight(x, y) != 0 ? FFResult.Skip : (++open == limit ? FFResult.Break : FFResult.Continue);

        Assert.False(map.FloodFill(1, 1, countOpen));
        Assert.Equal(10, open);

        open = 0;
        limit = int.MaxValue;
        Assert.True(map.FloodFill(1, 1, countOpen));
        Assert.Equal(map.heightCache_.Count(h => h == 0), open);
    }
}
