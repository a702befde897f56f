/*
 * Holds one map element's integer width, height and length, a z offset and a UV rectangle, all
 * fixed by the constructor. Pos is the only value that can change afterwards and stays
 * Vector3.zero until it is set.
 */
using UnityEngine;

public class MapSingleValue {
    private int m_Width;
    private int m_Height;
    private int m_Long;
    private float m_offsetZ;
    private Vector3 m_Pos;
    private Rect m_UV = new Rect( 0.0f, 0.0f, 1.0f, 1.0f );

    public MapSingleValue( int Width, int Height, int Long, float offsetz, Rect UV )
    {
        m_Width = Width;
        m_Height = Height;
        m_Long = Long;
        m_offsetZ = offsetz;
        m_UV = UV;
    }

    public int Width {
        get { return m_Width;}
    }

    public int Height {
        get { return m_Height;}
    }

    public int Long {
        get { return m_Long;}
    }

	public float OffsetZ {
        get { return m_offsetZ;}
    }

    public Rect uv {
        get { return m_UV;}
    }

    public Vector3 Pos {
        get { return m_Pos;}
        set { m_Pos = value;}
    }
}
