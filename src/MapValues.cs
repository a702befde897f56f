/*
 * Groups a map's maximum width and height with an ordered list of MapSingleValue entries filled
 * through AddValues.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapValues {

	private List<MapSingleValue> m_Values;
	private int m_MaxWidth;
	private int m_MaxHeight;

	public MapValues( int MaxWidth, int MaxHeight )
    {
        m_MaxWidth = MaxWidth;
        m_MaxHeight = MaxHeight;
		m_Values = new List<MapSingleValue>();
    }

	public int MaxWidth
	{
		get { return m_MaxWidth;}
	}

	public int MaxHeight
	{
		get { return m_MaxHeight;}
	}

	/// <summary>
	/// Returns the list itself, so changes a caller makes to it show up here.
	/// </summary>
	public  List<MapSingleValue>  SingleValues
	{
		get { return m_Values;}
	}

	public void AddValues( MapSingleValue singleValue)
	{
		m_Values.Add(singleValue);
	}
}
