/*
 * Parses tile-map JSON into tile sets, tile layers and triggers. Map.Load reads tile sets first,
 * so FindMapBlock can turn each global tile id into a tile set and local index. Layers whose names
 * start with "event" become MapTrigger entries instead of layers. Once every layer is read, a
 * per-cell cache sums tile heights across all layers. MapTileSet turns local ids into texture UV
 * rectangles for rendering.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System.Linq;

namespace Pacman
{
	/// <summary>
	/// One trigger per non-zero cell of an event layer; ItemID comes from that tile's "itemID"
	/// property.
	/// </summary>
	public class MapTrigger
	{
		public Map Map
		{
			get;
			private set;
		}

		public int X
		{
			get;
			private set;
		}

		public int Y
		{
			get;
			private set;
		}

		public JSONNode Data
		{
			get;
			private set;
		}

		public int ItemID
		{
			get;
			private set;
		}

		public static void Load(Map map, JSONNode layer)
		{
			var x = layer["x"].AsInt;
			var y = layer["y"].AsInt;
			var width = layer["width"].AsInt;
			var data = layer["data"];

			var i = 0;
			var j = 0;
			// Entries run row-major from (x, y) and wrap at width. With width 3, the fourth entry
			// lands at (x, y + 1).
			foreach (var d in data.AsArray)
			{
				var index = d.AsInt;
				if (index != 0)
				{
					// No layer is passed, so the returned tile has a TileSet but is not Valid. An
					// id outside every tile set throws here.
					var tile = map.FindMapBlock(null, x + i, y + j, index);
				    var ts = tile.TileSet;
				    var trigger = new MapTrigger();
				    trigger.Map = map;
				    trigger.X = x + i;
				    trigger.Y = y + j;
				    // Converts the global id to a local one, for example firstgid 33 and id 35
				    // give 2.
				    index -= ts.FirstTileID;
				    trigger.Data = ts.GetProperty(index).Data;
					if (trigger.Data != null)
					{
						trigger.ItemID = trigger.Data["itemID"].AsInt;
					}
					// A missing or zero itemID aborts the whole map load with the cell position in
					// the message.
					if (trigger.ItemID == 0)
					{
						throw new ArgumentException("invalid map data: at " + new Position(x + i, y + j));
					}
				    map.AddTrigger(trigger);
				}

				if (++i >= width)
				{
					i = 0;
					++j;
				}
			}
		}
	}

	/// <summary>
	/// Value type for one cell; the default value, with no layer or tile set, serves as the Null
	/// tile.
	/// </summary>
	public struct MapTile
	{
		private static MapTile nullBlock_ = new MapTile();

		public static MapTile Null
		{
			get
			{
				return nullBlock_;
			}
		}

		public MapTile(MapLayer layer, int x, int y, MapTileSet tileSet, int idx, int height = 0)
		{
			Layer = layer;
			TileSet = tileSet;
			X = x;
			Y = y;
			Index = idx;
			Height = height;
		}

		public Rect UV
		{
			get
			{
				// An invalid tile has an all-zero Rect as its UV.
				if (Valid)
				{
					return TileSet.GetUV(Index);
				}
				else
				{
					return default(Rect);
				}
			}
		}

		public bool Valid
		{
			get
			{
				// Needs both references, so empty cells and trigger tiles, which have no layer,
				// are invalid.
				return TileSet != null && Layer != null;
			}
		}

		public Map Map
		{
			get
			{
				return Valid == false ? null : TileSet.Map;
			}
		}

		public MapTileSet TileSet
		{
			get;
			private set;
		}

		public MapLayer Layer
		{
			get;
			private set;
		}

		public int X
		{
			get;
			private set;
		}

		public int Y
		{
			get;
			private set;
		}

		public int Index
		{
			get;
			private set;
		}

		public int Height
		{
			get;
			private set;
		}
	}

	/// <summary>
	/// Maps local ids 0 to Count - 1 onto regions of one image; in map data they appear as
	/// FirstTileID to LastTileID.
	/// </summary>
	public class MapTileSet
	{
		public struct Property
		{
			public JSONNode Data;
			public int Height;
		}

		public Map Map
		{
			get;
			private set;
		}

		public int FirstTileID
		{
			get;
			private set;
		}

		public int LastTileID
		{
			get
			{
				// With firstgid 1 and 16 tiles, the last id is 16.
				return FirstTileID + Count - 1;
			}
		}

		public int Column
		{
			get;
			private set;
		}

		public int Row
		{
			get;
			private set;
		}

		public int Count
		{
			get;
			private set;
		}

		public string Name
		{
			get;
			private set;
		}

		public int ImageWidth
		{
			get;
			private set;
		}

		public int ImageHeight
		{
			get;
			private set;
		}

		public int Margin
		{
			get;
			private set;
		}

		public int Spacing
		{
			get;
			private set;
		}

		public int TileWidth
		{
			get;
			private set;
		}

		public int TileHeight
		{
			get;
			private set;
		}



	    public Dictionary<int, Property> Properties = new Dictionary<int, Property>();

		public IEnumerable<MapTile> GetBlockList()
		{
			// Yields this set's tiles from visible layers in layer order. Hidden layers are not
			// drawn but still add to the height cache.
			return Map.LayerList.Where(l => l.Visible && !l.Name.StartsWith("event")).SelectMany(l => l.TileList).Where(t => t.TileSet == this);
		}

		public Rect GetUV(int id)
		{
			// Image rows are counted from the top but v runs from the bottom, hence Row - row - 1.
			// With 4 columns, 4 rows, 32px tiles, no margin or spacing and a 128x128 image, id 5
			// gives column 1 and row 2, so u 0.25, v 0.5 and size 0.25 by 0.25.
			var x = id % Column;
			var y = Row - id / Column - 1;
			var w = (float)ImageWidth;
			var h = (float)ImageHeight;
			var u = (Margin + x * (TileWidth + Spacing)) / w;
			var v = (Margin + y * (TileHeight + Spacing)) / h;
			return new Rect(u, v, TileWidth / w, TileHeight / h);
		}

		public static MapTileSet Load(Map map, JSONNode root)
		{
			var set = new MapTileSet();
			set.Map = map;
			set.Name = root["name"].Value;
			set.ImageWidth = root["imagewidth"].AsInt;
			set.ImageHeight = root["imageheight"].AsInt;
			set.Margin = root["margin"].AsInt;
			set.Spacing = root["spacing"].AsInt;
			set.Count = root["tilecount"].AsInt;
			set.TileWidth = root["tilewidth"].AsInt;
			set.TileHeight = root["tileheight"].AsInt;
			set.FirstTileID = root["firstgid"].AsInt;
			set.Column = root["columns"].AsInt;
			// Rounds up, so 10 tiles in 4 columns make 3 rows; a column count of 0 throws
			// DivideByZeroException.
			set.Row = (set.Count + set.Column - 1) / set.Column;
		    try
		    {
                foreach (var property in root["tileproperties"].AsObject)
		        {
		            // Keys are local ids as strings; a tile with no "Height" key gets height 0.
		            var idx = property.Key;
		            var item = property.Value;
		            Property p;
		            p.Data = item;
		            p.Height = item["Height"].AsInt;
		            set.Properties[int.Parse(idx)] = p;
		        }
			}
			catch (KeyNotFoundException)
			{
				//no tile has properties,
				//just ignore it.
			}
			return set;
		}

		/// <summary>
		/// Ids without properties get null Data and height 0, which makes trigger loading reject
		/// them.
		/// </summary>
		public Property GetProperty(int id)
		{
		    try
		    {
		        return Properties[id];
		    }
			catch (KeyNotFoundException)
			{
				Property p = new Property();
				p.Data = null;
				p.Height = 0;
				return p;
			}
		}
	}

	/// <summary>
	/// Holds one layer's tiles row-major in a flat array.
	/// </summary>
	public class MapLayer
	{
		private MapTile[] tiles_ = null;
		private int idx_ = -1;

		public Map Map
		{
			get;
			private set;
		}

		public IEnumerable<MapTile> TileList
		{
			get
			{
				return tiles_;
			}
		}

		public int Index
		{
			get
			{
				if (idx_ >= 0)
				{
					return idx_;
				}
				else
				{
					// Cached once found; before the layer is in the map's list IndexOf gives -1,
					// and since -1 stays below zero it is looked up again next time.
					return idx_ = Map.LayerIndex(this);
				}
			}
		}

		public string Name
		{
			get;
			private set;
		}

		public float Opacity
		{
			get;
			private set;
		}

		public int X
		{
			get;
			private set;
		}

		public int Y
		{
			get;
			private set;
		}

		public int Width
		{
			get;
			private set;
		}

		public int Height
		{
			get;
			private set;
		}

		public bool Visible
		{
			get;
			private set;
		}

		public MapTile this[int x, int y]
		{
			get
			{
				if (tiles_ == null)
				{
					throw new InvalidOperationException("uninitialized layer");
				}
				// Reads outside the layer give the Null tile, while writes outside it throw.
				if (x < 0 || x >= Width || y < 0 || y >= Height)
				{
					return MapTile.Null;
				}
				return tiles_[x + y * Width];
			}
			set
			{
				if (tiles_ == null)
				{
					throw new InvalidOperationException("uninitialized layer");
				}
				if (x < 0 || x >= Width || y < 0 || y >= Height)
				{
					throw new InvalidOperationException("out of bound");
				}
				tiles_[x + y * Width] = value;
			}
		}

		public static MapLayer Load(Map map, JSONNode root)
		{
			var layer = new MapLayer();
			layer.Map = map;
			layer.Name = root["name"].Value;
			layer.X = root["x"].AsInt;
			layer.Y = root["y"].AsInt;
			layer.Width = root["width"].AsInt;
			layer.Height = root["height"].AsInt;
			layer.Visible = root["visible"].AsBool;
			layer.Opacity = root["opacity"].AsFloat;
			var data = root["data"];

			// The array is sized by the entry count in data, not by Width * Height.
			layer.tiles_ = new MapTile[data.Count];
			var x = 0;
			var y = 0;
			var i = 0;
			foreach (var block in data.AsArray)
			{
				var idx = block.AsInt;
				layer.tiles_[i++] = map.FindMapBlock(layer, layer.X + x, layer.Y + y, idx);

                if (++x == layer.Width)
				{
					x = 0;
					++y;
				}
			}
			return layer;
		}
	}

	public class Map
	{
		/// <summary>
		/// Row-major Width * Height totals, each the sum of that cell's tile heights over all
		/// layers.
		/// </summary>
		public int [] heightCache_;
        private List<MapTileSet> tileSets_ = new List<MapTileSet>();
		private List<MapLayer> layers_ = new List<MapLayer>();
		private List<MapTrigger> triggers_ = new List<MapTrigger>();

		public IEnumerable<MapTileSet> TileSetList
		{
			get
			{
				// Read-only wrappers stop callers from changing the lists through these
				// properties.
				return tileSets_.AsReadOnly();
			}
		}

		public IEnumerable<MapLayer> LayerList
		{
			get
			{
				return layers_.AsReadOnly();
			}
		}

		public IEnumerable<MapTrigger> TriggerList
		{
			get
			{
				return triggers_.AsReadOnly();
			}
		}

		public GameObject Binding
		{
			get;
			set;
		}

		public int Width
		{
			get;
			private set;
		}

		public int Height
		{
			get;
			private set;
		}

		public int TileWidth
		{
			get;
			private set;
		}

		public int TileHeight
		{
			get;
			private set;
		}

		public void ClearTriggers()
		{
			triggers_.Clear();
		}

	    public void AddTrigger(MapTrigger trigger)
	    {
	        triggers_.Add(trigger);
	    }

		public void RemoveTrigger(MapTrigger trigger)
		{
			triggers_.Remove(trigger);
		}

		public MapTrigger[] TriggersAt(int x, int y)
		{
            // Linear scan; several triggers may share one cell.
            return triggers_.Where(m => m.X == x && m.Y == y).ToArray();
        }

		public MapLayer this[int layer]
		{
			get
			{
				return layers_[layer];
			}
		}

		public int LayerCount
		{
			get
			{
				return layers_.Count;
			}
		}

		public int LayerIndex(MapLayer layer)
		{
			return layers_.IndexOf(layer);
		}

		/// <summary>
		/// Layer defaults to 0, so map[x, y] reads the first layer.
		/// </summary>
		public MapTile this[int x, int y, int layer = 0]
		{
			get
			{
				return this[layer][x, y];
			}
			set
			{
				this[layer][x, y] = value;
			}
		}

		public void Update()
		{
		}

		public static Map Load(string content)
		{
			var json = JSON.Parse(content);
			return Load(json);
		}

		public static Map Load(JSONNode root)
		{
			var map = new Map();
			map.Width = root["width"].AsInt;
			map.Height = root["height"].AsInt;
			map.TileWidth = root["tilewidth"].AsInt;
			map.TileHeight = root["tileheight"].AsInt;

			// Tile sets must be loaded before layers, since layer and trigger parsing resolve ids
			// through them.
			foreach (var item in root["tilesets"].AsArray)
			{
                map.tileSets_.Add(MapTileSet.Load(map, item));
			}

			foreach (var item in root["layers"].AsArray)
			{
				var name = item["name"].Value;
				// Event layers are not stored as layers, so they add nothing to heights or
				// rendering.
				if (name.StartsWith("event"))
				{
					MapTrigger.Load(map, item);
				}
				else
				{
					map.layers_.Add(MapLayer.Load(map, item));
				}
			}
			// Built last so that it sees every layer.
			map.BuildHeightCache();

			return map;
		}

		private void BuildHeightCache()
		{
			heightCache_ = new int[Width * Height];
			var index = 0;
			for (var y = 0; y < Height; ++y)
			{
				for (var x = 0; x < Width; ++x)
				{
					var total = 0;
					for (var i = 0; i < LayerCount; ++i)
					{
                        // Cells outside a smaller layer read as Null with height 0. Heights 0 and
                        // 2 on two layers make a total of 2.
                        total += layers_[i][x, y].Height;
					}
					heightCache_[index++] = total;
				}
			}
		}

		public int GetHeight (int x, int y)
		{
			// Out-of-range cells return -1 instead of throwing.
			if (x < 0 || y < 0 || x >= Width || y >= Height)
			{
				return -1;
			}

			return heightCache_[x + y * Width];
		}

		internal MapTile FindMapBlock(MapLayer layer, int x, int y, int id)
		{
			// Id 0 marks an empty cell.
			if (id == 0)
			{
				return MapTile.Null;
			}
            foreach (var ts in tileSets_)
			{
				// The first tile set whose range holds the id wins, and the tile keeps the local
				// index. With sets at firstgid 1 and 33, id 40 resolves to the second set with
				// local index 7.
				if (id >= ts.FirstTileID && id <= ts.LastTileID)
				{
					id -= ts.FirstTileID;
					var p = ts.GetProperty(id);
					return new MapTile(layer, x, y, ts, id, p.Height);
				}
			}
			throw new InvalidOperationException("can not find MapTile for " + id);
		}

		/// <summary>
		/// Gives the first layer, and throws when the map has no layers.
		/// </summary>
		public static explicit operator MapLayer(Map map)
		{
            return map.layers_[0];
		}
	}
}
