/*
 * Describes enemy waves read from a table. Each CWaveTableEntry row reads a template ID, a repeat
 * count, a UI effect with its period, a sound ID and ten spawn slots. Each slot is a CSpawnUnit
 * holding a monster ID, an enter mode and an x offset. CSpawnRow carries the same slot array and
 * settings without the table plumbing. CWaveTemplate groups several rows under one template ID and
 * hands them out by index.
 */
using Pure.Util;
using System;
using System.Collections.Generic;


public class CSpawnUnit
{
    int m_MobID; //怪物編號
    public int m_EnterMode;//敵人出現模式
    public float m_XOffset;

    public CSpawnUnit()
    {
        m_MobID = 0;
        m_EnterMode = 0;
        m_XOffset = 0;
    }

    public bool Random
    {
        // A monster ID of -1 marks the slot as random.
        get { return m_MobID == -1; }
    }
    public int MobID
    {
        get { return m_MobID; }
        set { m_MobID = value; }
    }

    public int EnterMode
    {
        get { return m_EnterMode; }
        set { m_EnterMode = value; }
    }
    public float XOffset
    {
        get { return m_XOffset; }
        set { m_XOffset = value; }
    }
}



public class CWaveTableEntry<KeyT> : CTableEntry<KeyT>
{
    //Wave Table
    public int m_tID; // 波段ID
    public int m_Count; // 波段重複次數

    public string m_UIEffect; // 波段UI特效
    public float m_UIEffectPeriod; // 波段UI特效出現平均間隔

    /// <summary>
    /// Exactly ten slots are preallocated, matching the columns MobID1 to MobID10 read in
    /// OnHandleData.
    /// </summary>
    public CSpawnUnit[] m_Pos = { new CSpawnUnit(),new CSpawnUnit(),new CSpawnUnit(),new CSpawnUnit(),new CSpawnUnit(),
            new CSpawnUnit(),new CSpawnUnit(),new CSpawnUnit(),new CSpawnUnit(),new CSpawnUnit() }; // 波段位置資訊

    public int m_SoundID; // 音效編號

    public override void OnHandleData( CDataHandler handler )
    {
        handler.GetValueAsInt( "TemplateID", out m_tID );
        handler.GetValueAsInt( "Count", out m_Count );

        handler.GetValueAsString( "UIEffect", out m_UIEffect );
        handler.GetValueAsFloat( "UIEffectPeriod", out m_UIEffectPeriod );

        for (int i = 0; i < 10; i++)
        {
            int mobId;
            // Column numbers are 1-based while slots are 0-based. A missing or non-numeric MobID
            // column gives 0, not -1, so such a slot is not random.
            handler.GetValueAsInt( "MobID" + (i + 1), out mobId );
            m_Pos[i].MobID = mobId;

            int enterMode;
            handler.GetValueAsInt( "EnterMode" + (i+1), out enterMode);
            m_Pos[i].m_EnterMode = enterMode;

            float xOffset;
            handler.GetValueAsFloat( "XOffset" + (i + 1), out xOffset );
            m_Pos[i].XOffset = xOffset;
        }

        handler.GetValueAsInt( "SoundID", out m_SoundID);
    }

}

public class CSpawnRow
{
    public int m_Count; // 群組數量

    public CSpawnUnit[] m_Pos; // 位置
    string m_UIEffect; // 波段UI特效
    float m_UIEffectPeriod; // 波段UI特效出現平均間隔
    int m_SoundID; // 音效編號

    public CSpawnRow( CSpawnUnit[] pos, int count, string UIEffect, float UIEffectPeriod,int SoundID)
    {
        m_Pos = pos;
        m_Count = count;

        m_UIEffect = UIEffect;
        m_UIEffectPeriod = UIEffectPeriod;
        m_SoundID = SoundID;
    }

    public CSpawnUnit GetPos( int i )
    {
        // Indexes outside 0..9 return null instead of throwing.
        if (i < 0 || i >= 10) return null;

        return m_Pos[i];
    }

    public int Count
    {
        // A stored count below 1 reads as 1, so Count 0 or -3 both report 1.
        get { if (m_Count < 1) return 1; return m_Count; }
        set { m_Count = value; }
    }

    public string UIEffect
    {
        get { return m_UIEffect; }
    }

    public float UIEffectPeriod
    {
        get { return m_UIEffectPeriod; }
    }

    public int SoundID
    {
        get { return m_SoundID; }
    }
}

public class CWaveTemplate
{
    int m_tID; // 波段ID
    List<CSpawnRow> m_Data = new List<CSpawnRow>();

    public CWaveTemplate( int tid, CSpawnRow row )
    {
        m_tID = tid;
        m_Data.Add( row );
    }

    public void Add( CSpawnRow row )
    {
        m_Data.Add( row );
    }

    public int ID
    {
        get { return m_tID; }
    }

    public CSpawnRow GetRow( int i )
    {
        // Unlike GetPos, an out-of-range index throws from the List indexer.
        return m_Data[i];
    }

    public int RowNum
    {
        get { return m_Data.Count; }
    }
}
