/*
 * Builds one child mesh object for each tile set from the map's valid tiles and loads each set's
 * material asynchronously. Each mesh is built from the tile quads only when its material arrives.
 * The root's BoxCollider is sized to the bounds of the largest tile-set mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using Pacman;

public class MapView : LoadComponentPromise
{
	public Pacman.Map Map
	{
		get;set;
	}
	MemoryPool<MapMeshSingle> meshPool_ = new MemoryPool<MapMeshSingle>();

	public void CreateObject(Pacman.Map map)
	{
		// Returns every earlier allocation to the pool, so a rebuild reuses the pooled mesh
		// entries.
		meshPool_.FreeAll();
		map.Binding = gameObject;
		var size = Vector3.one;
		var center = Vector3.zero;
		var tileSetNumber = 0;
		var proms = new List<RSG.IPromise<Material>>();
        foreach (var ts in map.TileSetList)
        {
			// The counter is pre-incremented, so children are named MapValues1, MapValues2 and so
			// on.
			GameObject meshObj = new GameObject("MapValues"+ (++tileSetNumber));
			MapMeshRender mapMeshRender = meshObj.AddComponent<MapMeshRender>();
			mapMeshRender.transform.parent = gameObject.transform;
			mapMeshRender.transform.localPosition = Vector3.zero;
			mapMeshRender.transform.localScale = Vector3.one;
			mapMeshRender.transform.localRotation = Quaternion.identity;
            foreach (var v in ts.GetBlockList())
			{
                // Empty cells (id 0) resolve to MapTile.Null and have no quad.
                if (v.Valid == false)
                {
                    continue;
                }

                var mesh = meshPool_.Alloc();
                mesh = meshPool_.Alloc();
                Vector3 startPos;
                // Tile (x, y) on layer index L is placed at (x, L, -y), so each layer sits one
                // unit higher; tile (4, 2) on layer 1 goes to (4, 1, -2).
                startPos.x = v.X;
                startPos.y = v.Layer.Index;
                startPos.z = -v.Y;
                mesh.InitPos(startPos, 1f, 1f, 0f, MapMeshSingle.MESH_TYPE.MESH_TYPE_BOTTOM);
                mesh.InitUV(v.UV);
                mapMeshRender.AddMap(mesh);
            }
            // A tile set with no tiles in any visible layer gets no object and no material load.
            if (mapMeshRender.Count == 0)
            {
                Destroy(meshObj);
                continue;
            }
			// Loads "Material/<name>.mat"; CreateMesh runs only once that promise resolves.
			var promise = LoadP<Material>("Material/" + ts.Name + ".mat", ts.Name)
				.Then(m =>
				{
					mapMeshRender.CreateMesh(m);
				});
			proms.Add(promise);
			// Keeps the bounds of the single largest mesh by size magnitude rather than their
			// union. With no tile sets, the collider keeps unit size at the origin.
			if(size.magnitude < mapMeshRender.Meshbounds().size.magnitude)
			{
				size = mapMeshRender.Meshbounds().size;
				center = mapMeshRender.Meshbounds().center;
			}

        }
		{
		// A rebuild of the map resizes the collider it has.
		var col= gameObject.GetComponent<BoxCollider>();
		// A rebuild reuses the collider already on the root.
		if (col == null)
			col = gameObject.AddComponent<BoxCollider>();
		col.center = center;
		col.size = size;
		// Joins all material loads into one chain and ends it; this method itself does not wait
		// for them.
		RSG.Promise<Material>.All(proms).Done();
		}
	}

	public void OnPress (bool bPress)
	{
	}

	public void OnClick ()
	{
	}
}
