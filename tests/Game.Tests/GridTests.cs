/*
 * Checks the grid code in two settings: on map file 1001 read from the source tree, and on a small
 * hand-built PacmanState. It covers parsing of layers, tiles and triggers, flood fill, item and
 * cell queries, path finding, and MapManager building the weight grid and the baked mesh.
 * LoadMap1001 climbs from the test output folder to the one holding Game.sln, so the map is found
 * wherever the tests run from. The PacmanState tests dispose their grid through using blocks.
 */
using System;
using System.IO;
using System.Linq;
using Pacman;
using UnityEngine;
using Xunit;

public class GridTests
{
    static Map LoadMap1001()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        // Walks up one folder at a time until the solution file is found.
        while (!File.Exists(Path.Combine(dir.FullName, "Game.sln")))
            dir = dir.Parent;
        return Map.Load(File.ReadAllText(Path.Combine(dir.FullName,
            "Assets/StreamingAssets/bytes_1001_bytes.bundle/assets/res/bytes/1001.bytes")));
    }

    [Fact]
    public void MapFileLoadsLayersTilesAndTriggers()
    {
        Map map = LoadMap1001();

        Assert.Equal(20, map.Width);
        Assert.Equal(20, map.Height);
        Assert.Equal(new[] { "ground", "wall" }, map.LayerList.Select(l => l.Name));
        Assert.Equal("pac_bg_001", map.TileSetList.Single().Name);
        // Layer index 1 is wall in the order asserted above. The border cell (0, 0) has a wall
        // tile and the inner cell (1, 1) has none, and GetHeight reports 1 and 0 to match.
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
        // Wall cells are skipped without being counted. Each open cell adds one, and the cell that
        // brings the count to the limit returns Break.
        FloodFillHandler countOpen = (x, y) =>
            map.GetHeight(x, y) != 0 ? FFResult.Skip : (++open == limit ? FFResult.Break : FFResult.Continue);

        // A Break ends the fill early, and FloodFill returns false after exactly ten open cells.
        Assert.False(map.FloodFill(1, 1, countOpen));
        Assert.Equal(10, open);

        open = 0;
        limit = int.MaxValue;
        // With no limit the fill runs out and returns true, having counted every zero-height cell
        // of the map, so all open cells are joined to (1, 1).
        Assert.True(map.FloodFill(1, 1, countOpen));
        Assert.Equal(map.heightCache_.Count(h => h == 0), open);
    }

    // 5 x 5 cells of NOBEAN with a wall at x = 2 for y = 0..3: the only way across is (2, 4).
    static PacmanState SmallGrid()
    {
        var state = new PacmanState(5, 5);
        state.SetWeightMap(Enumerable.Repeat(MapManager.NOBEAN, 25).ToArray());
        // Column 2 is blocked for rows 0 to 3, leaving row 4 as the only gap.
        for (int y = 0; y < 4; y++)
            state.SetBlock(2, y, MapManager.NOWALK);
        return state;
    }

    [Fact]
    public void NearbyAndRectangleQueriesSeeItemUpdatesAndDeletes()
    {
        using (PacmanState state = SmallGrid())
        {
            // The arguments are id, x, y and weight. This places a character at (1, 1), a small
            // bean on the wall cell (2, 3) and a big bean at (3, 0).
            state.UpdateItem(1, 1, 1, MapManager.PLAY);
            state.UpdateItem(2, 3, 1, MapManager.SMALLBEAN);
            state.UpdateItem(3, 0, 0, MapManager.BIGBEAN);

            // Cells still free of items around (1, 1), nearest first; the wall and the cell the
            // character stands on are out of the weight band.
            int c = state.GetNearPositions(MapManager.NOBEAN, 1, 1, 1, 9);
            // Only the three open side neighbours come back, ordered by row here. The diagonal (0,
            // 0) is not among them.
            Assert.Equal(new[] { new Position(1, 0), new Position(0, 1), new Position(1, 2) }, state.GetPositions(c));
            Assert.Equal(new ulong[] { 3, 1 }, state.GetIDs(state.GetNearItems(int.MinValue + 1, int.MaxValue, 0, 0, 10, 2)));
            // A query that matches nothing gives a count of zero.
            Assert.Equal(0, state.GetNearItems(MapManager.PLAY, -1, 3, 0, 2, 5));
            Assert.Equal(new ulong[] { 3, 1 }, state.GetIDs(state.GetItems(0, 0, 2, 2)));

            // Moving item 1 and deleting item 2 must update both the lookup by id and the weights
            // of the cells the items left.
            state.UpdateItem(1, 4, 4, MapManager.PLAY);
            state.DeleteItem(2);
            ItemInfo info;
            Assert.Equal(4, state.GetItemInfo(1).Y);
            // The out overload returns false for a deleted id.
            Assert.False(state.GetItemInfo(2, out info));
            // A missing item is placed nowhere, not at the origin.
            Assert.Equal(new Position(-1, -1), new Position(info.X, info.Y));
            Assert.Equal(-1, state.GetItemInfo(2).X);
            // The cell item 1 left goes back to NOBEAN.
            Assert.Equal(MapManager.NOBEAN, state.GetWeight(1, 1));
            Assert.Equal(MapManager.NOBEAN, state.GetWeight(3, 1));
            // Only item 1, now at (4, 4), lies in the box around (3, 3). Item 3 at (3, 0) does
            // not.
            Assert.Equal(new ulong[] { 1 }, state.GetIDs(state.GetItems(3, 3, 2, 2)));
        }
    }

    [Fact]
    public void PathsGoRoundWallsAndWeightedPathsRoundCharacters()
    {
        using (PacmanState state = SmallGrid())
        {
            int c = state.FindPath(0, 0, 4, 0);
            Position[] path = state.GetPositions(c);
            // The only way round the wall runs down column 0 to row 4 (5 cells), across (1, 4),
            // (2, 4) and (3, 4), then up column 4 (5 cells). That gives 13 positions counting both
            // ends, with (2, 4) at index 6.
            Assert.Equal(13, c);
            Assert.Equal(new Position(0, 0), path[0]);
            Assert.Equal(new Position(2, 4), path[6]);
            Assert.Equal(new Position(4, 0), path[12]);
            // Each consecutive pair of positions is one step apart.
            Assert.All(path.Skip(1).Zip(path), p => Assert.Equal(1, p.First.GetDistance(p.Second)));

            // A character now stands in the gap at (2, 4).
            state.UpdateItem(9, 2, 4, MapManager.PLAY);
            // The weighted search treats the character's cell as closed and finds no path,
            // returning 0. The plain search still goes through that cell.
            Assert.Equal(0, state.FindPathWeight(0, 0, 4, 0));
            Assert.Equal(13, state.FindPath(0, 0, 4, 0));
            // The occupied cell can still be the goal: seven positions, five down column 0 and
            // then (1, 4) and (2, 4).
            Assert.Equal(7, state.FindPathWeight(0, 0, 2, 4));
            // A start on a wall cell gives no path.
            Assert.Equal(0, state.FindPath(2, 0, 4, 0));
        }
    }

    [Fact]
    public void CreateMapBuildsTheWeightGridAndTheViewOfMap1001()
    {
        ResourceManager resources = Singleton<ResourceManager>.GetInstance();
        resources.Init();
        MapManager manager = MapManager.GetInstance();
        manager.CreateMap(1001);
        try
        {
            PacmanState state = manager.m_pacmanState;
            Assert.Equal(20, state.Width);
            Assert.Equal(20, state.Height);
            // Walls of the map become NOWALK and open cells become NOBEAN.
            Assert.Equal(MapManager.NOWALK, state.GetWeight(0, 0));
            Assert.Equal(MapManager.NOBEAN, state.GetWeight(1, 1));
            Assert.True(manager.CanUsePosition(1, 1));
            Assert.False(manager.CanUsePosition(0, 0));
            // From the corner, with a reach and a cap large enough for all 400 cells, the near
            // query returns every open cell of the map.
            Assert.Equal(manager.Current.heightCache_.Count(h => h == 0), state.GetNearPositions(MapManager.NOBEAN, 0, 0, 40, 400));

            // The tile material arrives through the resource manager's frames; the baked mesh then
            // reports the map loaded.
            Assert.True(EngineHost.RunUntil(() => { resources.Update(); return manager.m_Loaded; }, 5));
            // The mesh of the map root's first child, built after the material has loaded.
            Mesh mesh = manager.MapRoot.transform.GetChild(0).GetComponent<MeshFilter>().mesh;
            Assert.NotNull(mesh);
            // Each face's normal is on the side its triangles face.
            for (int t = 0; t < mesh.triangles.Length; t += 3)
            {
                Vector3 a = mesh.vertices[mesh.triangles[t]];
                Vector3 u = mesh.vertices[mesh.triangles[t + 1]] - a, v = mesh.vertices[mesh.triangles[t + 2]] - a;
                // The cross product u × v, giving the face's direction from its winding.
                Vector3 face = new Vector3(u.y * v.z - u.z * v.y, u.z * v.x - u.x * v.z, u.x * v.y - u.y * v.x);
                // A positive dot product with the first vertex's normal means the normal points to
                // the same side as the face.
                Assert.True(Vector3.Dot(face, mesh.normals[mesh.triangles[t]]) > 0, "triangle " + t / 3);
            }
        }
        finally
        {
            // Release and reset even when an assertion fails, so later tests see no map.
            manager.ReleaseMap();
            EngineHost.Reset();
        }
    }
}
