/*
 * Describes one flat, axis-aligned quad of the map through four corners, a face normal and a UV
 * rectangle, which MapMeshRender reads to build its triangles. InitPos places the corners on one
 * chosen face of a box whose bottom centre is StartPos, with Width along x, Length along z and
 * Height along y. InitUV replaces the texture rectangle. The IClearable Clear does nothing, so a
 * reused instance keeps its corners, normal and UVs until they are set again.
 */
using System;
using UnityEngine;

public class MapMeshSingle : IClearable {

    /// <summary>
    /// Defaults to the whole texture, from (0,0) to (1,1).
    /// </summary>
    [HideInInspector]
    public Rect uvs = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
    
    /// <summary>
    /// Always four entries; MapMeshRender uses them in the order 0,1,2,3 around the quad.
    /// </summary>
    public Vector3[] corners = new Vector3[4];
    public Vector3 normal = Vector3.up;

    #region 网格类型

    /// <summary>
    /// Selects which face of the box InitPos builds.
    /// </summary>
    public enum MESH_TYPE
    {
        MESH_TYPE_TOP,
        MESH_TYPE_BOTTOM,
        MESH_TYPE_LEFT,
        MESH_TYPE_RIGHT,
        MESH_TYPE_FORWAR,
        MESH_TYPE_BACK
    }
    #endregion

    void IClearable.Clear()
    {

    }

    /// <summary>
    /// A Type outside the enum leaves corners and normal unchanged.
    /// </summary>
    public void InitPos( Vector3 StartPos, float Length, float Width, float Height, MESH_TYPE Type )
    {
        
        switch( Type )
        {
            // Each normal points to the side that the corner order faces.
            case MESH_TYPE.MESH_TYPE_TOP:
                // The top face lies at StartPos.y + Height; with StartPos (0,0,0), Width 2, Length
                // 4 and Height 1 the corners are (-1,1,-2), (-1,1,2), (1,1,2) and (1,1,-2).
                corners[0] = StartPos + Vector3.up*Height + Vector3.left*Width/2 + Vector3.back * Length/2;
                corners[1] = StartPos + Vector3.up*Height + Vector3.left*Width/2 + Vector3.forward * Length/2;
                corners[2] = StartPos + Vector3.up*Height + Vector3.right*Width/2 + Vector3.forward * Length/2;
                corners[3] = StartPos + Vector3.up*Height + Vector3.right*Width/2 + Vector3.back * Length/2;
                normal = Vector3.up;
                break;
            case MESH_TYPE.MESH_TYPE_BOTTOM:
                // The bottom face lies in StartPos's own plane, so Height is not used here.
                corners[0] = StartPos + Vector3.left*Width/2 + Vector3.back * Length/2;
                corners[1] = StartPos + Vector3.right*Width/2 + Vector3.back * Length/2;
                corners[2] = StartPos + Vector3.right*Width/2 + Vector3.forward * Length/2;
                corners[3] = StartPos + Vector3.left*Width/2 + Vector3.forward * Length/2;
                normal = Vector3.down;
                break;
            case MESH_TYPE.MESH_TYPE_LEFT:
                // Starts at the front-left base corner (-Width/2, +Length/2) and goes up, back by
                // Length, then down, staying in the plane x = -Width/2.
                corners[0] = StartPos + Vector3.left*Width/2 + Vector3.forward * Length/2;
                corners[1] = corners[0] + Vector3.up*Height;
                corners[2] = corners[1] + Vector3.back*Length;
                corners[3] = corners[2] + Vector3.down*Height;
                normal = Vector3.left;
                break;
            case MESH_TYPE.MESH_TYPE_RIGHT:
                // Lies in the plane x = +Width/2, going back by Length first and then up, the
                // opposite turn from the left face.
                corners[0] = StartPos + Vector3.right*Width/2 + Vector3.forward * Length/2;
                corners[1] = corners[0] + Vector3.back*Length;
                corners[2] = corners[1] + Vector3.up*Height;
                corners[3] = corners[2] + Vector3.forward*Length;
                normal = Vector3.right;
                break;
            case MESH_TYPE.MESH_TYPE_FORWAR:
                // Lies on the -z side of the box at -Length/2, spanning x from -Width/2 to
                // +Width/2.
                corners[0] = StartPos + Vector3.left*Width/2 + Vector3.back * Length/2;
                corners[1] = corners[0] + Vector3.up*Height;
                corners[2] = corners[1] + Vector3.right*Width;
                corners[3] = corners[2] + Vector3.down*Height;
                normal = Vector3.back;
                break;
            case MESH_TYPE.MESH_TYPE_BACK:
                // Lies on the +z side of the box at +Length/2, with the same corner pattern as
                // MESH_TYPE_FORWAR.
                corners[0] = StartPos + Vector3.left*Width/2 + Vector3.forward * Length/2;
                corners[1] = corners[0] + Vector3.up*Height;
                corners[2] = corners[1] + Vector3.right*Width;
                corners[3] = corners[2] + Vector3.down*Height;
                normal = Vector3.forward;
                break;
        }
    }

    public void  InitUV(Rect  UV)
    {
        // Rect is a struct, so the caller's value is copied.
        uvs = UV;
    }
}
