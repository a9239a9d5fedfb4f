/*
 * Wave definitions are stored in a ScriptableObject. A WaveTemplate's Init sums each row's Count
 * and calls each row's Init, which copies the ten named slot fields into an array so GetPos can
 * address them by index. GetPos needs that Init to have run first.
 */
using UnityEngine;
using System;

[Serializable]
public class SpawnUnit
{
	public int m_MobID;
	public bool m_Random;
	public int m_EnterMode;//0: none 1:slide 2:appear
	public float m_XOffset;
}

[Serializable]
public class SpawnRow
{
	public SpawnUnit m_Pos10;
	public SpawnUnit m_Pos9;
	public SpawnUnit m_Pos8;
	public SpawnUnit m_Pos7;
	public SpawnUnit m_Pos6;
	public SpawnUnit m_Pos5;
	public SpawnUnit m_Pos4;
	public SpawnUnit m_Pos3;
	public SpawnUnit m_Pos2;
	public SpawnUnit m_Pos1;
	private SpawnUnit[] m_Pos;
	public int m_Count = 1;

	/// <summary>
	/// Index 0 maps to m_Pos1 and 9 to m_Pos10, and out-of-range indexes return null instead of
	/// throwing.
	/// </summary>
	public SpawnUnit GetPos(int i)
	{
		if (i < 0 || i >= 10)
			return null;
		return m_Pos[i];
	}

	public void Init()
	{
		m_Pos = new SpawnUnit[10];
		m_Pos[0] = m_Pos1;
		m_Pos[1] = m_Pos2;
		m_Pos[2] = m_Pos3;
		m_Pos[3] = m_Pos4;
		m_Pos[4] = m_Pos5;
		m_Pos[5] = m_Pos6;
		m_Pos[6] = m_Pos7;
		m_Pos[7] = m_Pos8;
		m_Pos[8] = m_Pos9;
		m_Pos[9] = m_Pos10;
	}
	
	public int Count
	{
		get
		{
			// Values below 1, including 0, count as one.
			if( m_Count < 1 )
				return 1;
			return m_Count;
		}
	}
}

// Normal Wave
[Serializable]
public class WaveTemplate
{
	public int m_ID;
	public SpawnRow[] m_Rows;
	private int m_RowCount;

	public void Init()
	{
		for (int i = 0; i < m_Rows.Length; i++)
		{
			// Example: rows with m_Count 2 and 0 add 2 + 1 = 3, added to whatever m_RowCount
			// already holds.
			m_RowCount += m_Rows[i].Count;
			m_Rows[i].Init();
		}
	}
}

public class WaveTable : ScriptableObject
{
	public WaveTemplate[] m_Data;
}
