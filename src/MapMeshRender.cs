/*
 * Builds one dynamic mesh on this object's MeshFilter out of the quads queued through AddMap, each
 * MapMeshSingle adding four vertices, two triangles, a UV rectangle and one normal shared by its
 * corners. Vertex positions are stored relative to this object's world position. The vertex, UV
 * and normal arrays are kept between CreateMesh calls and only reallocated in blocks of 64
 * vertices, while the queue is emptied after each successful build. MapManager is told the map is
 * loaded at the end of every CreateMesh, whether or not a mesh was built.
 */
using Pacman;
using UnityEngine;
using System;
using System.Collections.Generic;

public class MapMeshRender : MonoBehaviour {
	
	/// <summary>
	/// Created on the first CreateMesh and reused after that; DontSave keeps it out of saved
	/// scenes.
	/// </summary>
	private Mesh m_mesh = null;
	private MeshFilter _filter = null;
	private Renderer _ren = null;

	private Vector3[] _verts = null;
	private Vector2[] _uvs = null;
	private Vector3[] _norms = null;
	private int[] _indices = null;

	private List<MapMeshSingle> m_MapMeshList = new List<MapMeshSingle>();

	/// <summary>
	/// Vertex-side arrays are sized in multiples of this value, so small changes in quad count do
	/// not reallocate them.
	/// </summary>
	static private int blockGrowSize = 64;

	public void AddMap(MapMeshSingle Single)
	{
		m_MapMeshList.Add(Single);
	}

	public int Count  {
        get{
            return m_MapMeshList.Count;
        }
    }

	public void CreateMesh(UnityEngine.Material material)
	{
		if( m_mesh == null )
		{
			m_mesh = new Mesh();
			m_mesh.MarkDynamic();
			m_mesh.hideFlags = HideFlags.DontSave;
		}

		if( _filter == null )
		{
			_filter = GetComponent<MeshFilter>();
		}
		
		if( _filter == null )
		{
			_filter = gameObject.AddComponent<MeshFilter>();
		}

		if( _ren == null )
		{
			_ren = this.gameObject.GetComponent<MeshRenderer>();
		}
		
		if( _ren == null )
		{
			_ren = this.gameObject.AddComponent<MeshRenderer>();
			// The material is set only when the renderer is added here; an existing MeshRenderer
			// keeps its own material.
			_ren.material = material;
		}

		// Four vertices per queued quad.
		int vertCount = m_MapMeshList.Count * 4;

		// Batches of 65000 vertices or more (16250 quads) are not built; the current mesh is
		// cleared instead and the queue is left as it is.
		if( vertCount < 65000 )
		{
			// Two triangles per four vertices, so 10 quads give 40 vertices and 60 indices; this
			// array is sized exactly because every index it holds is drawn.
			int IndexCount = (vertCount>>1) * 3;

			if( _indices == null || _indices.Length != IndexCount )
			{
				_indices = new int[IndexCount];
			}

			bool bRefresh = false;
			int oldVertSize = 0;
			if( _verts != null )
			{
				oldVertSize = _verts.Length;
			}
			// Reallocates when the arrays are too small or more than one block too large, rounding
			// up past vertCount: 40 vertices give 40/64 = 0, so (0+1)*64 = 64 slots, and exactly
			// 64 vertices give 128. Slots past the filled vertices are not referenced by any
			// index.
			if( vertCount > oldVertSize || vertCount < (oldVertSize-blockGrowSize))
			{
				bRefresh = true;
				vertCount = (Mathf.FloorToInt(vertCount/blockGrowSize)+1)*blockGrowSize;
			}
			if( bRefresh )
			{
				_verts = new Vector3[vertCount];
				_uvs = new Vector2[vertCount];
				_norms = new Vector3[vertCount];
			}

			int iIndex = 0;
			int i_VertIndex = 0;

			for(int i=0;i<m_MapMeshList.Count;i++)
			{
				MapMeshSingle Single = m_MapMeshList[i];

				// Subtracting the transform position stores corners relative to this object, so
				// the mesh lines up with the world coordinates the corners were given in.
				_verts[i_VertIndex] = Single.corners[0] -  gameObject.transform.position;
				_verts[i_VertIndex+1] = Single.corners[1] -  gameObject.transform.position;
				_verts[i_VertIndex+2] = Single.corners[2] -  gameObject.transform.position;
				_verts[i_VertIndex+3] = Single.corners[3] -  gameObject.transform.position;

				// Triangles (0,1,2) and (0,2,3) split the quad along its 0–2 diagonal, so the
				// corners must follow the quad's outline in order.
				_indices[iIndex] = i_VertIndex;
				_indices[iIndex+1] = i_VertIndex+1;
				_indices[iIndex+2] = i_VertIndex+2;

				_indices[iIndex+3] = i_VertIndex;
				_indices[iIndex+4] = i_VertIndex+2;
				_indices[iIndex+5] = i_VertIndex+3;

				// Corner 0 gets (x, y), corner 1 (x+width, y), corner 2 (x+width, y+height) and
				// corner 3 (x, y+height).
				_uvs[i_VertIndex].x = Single.uvs.x;
				_uvs[i_VertIndex].y = Single.uvs.y;
				
				_uvs[i_VertIndex+1].x = Single.uvs.x + Single.uvs.width;
				_uvs[i_VertIndex+1].y = Single.uvs.y;
				
				_uvs[i_VertIndex+2].x = Single.uvs.x + Single.uvs.width;
				_uvs[i_VertIndex+2].y = Single.uvs.y + Single.uvs.height;
				
				_uvs[i_VertIndex+3].x = Single.uvs.x;
				_uvs[i_VertIndex+3].y = Single.uvs.y + Single.uvs.height;

				_norms[i_VertIndex] = Single.normal;
				_norms[i_VertIndex+1] = Single.normal;
				_norms[i_VertIndex+2] = Single.normal;
				_norms[i_VertIndex+3] = Single.normal;
				
				iIndex += 6;
				i_VertIndex += 4;
			}
			// Clearing before the vertices are assigned keeps the old triangle indices from
			// pointing past a shorter new vertex array.
			if( bRefresh )
			{
				m_mesh.Clear(false);
			}
			else
			{
				m_mesh.Clear(true);
			}

			m_mesh.Clear();
			m_mesh.name = "Mapmesh";
			m_mesh.vertices = _verts;
			m_mesh.uv = _uvs;			
			m_mesh.normals = _norms;			
			
			m_mesh.triangles = _indices;

			
			// Bounds come from the new vertices; Meshbounds returns them.
			m_mesh.RecalculateBounds();

			_filter.mesh = m_mesh;
			
			// Quads have to be queued again before the next build.
			m_MapMeshList.Clear();
		}
		else
		{
			if( _filter.mesh != null )
			{
				_filter.mesh.Clear();
			}
		}

		MapManager.GetInstance().OnMapLoaded();
	}

	/// <summary>
	/// Returns the local-space bounds of the last built mesh, or an empty Bounds at the origin if
	/// CreateMesh has never run.
	/// </summary>
	public Bounds Meshbounds()
	{
		if(m_mesh != null)
		{
			return m_mesh.bounds;
		}
		return new Bounds();
	}
}
