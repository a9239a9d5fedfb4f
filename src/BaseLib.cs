/*
 * Holds a three-part build number and a fixed-size binary header that stores it. CBuildNo compares
 * versions part by part: major first, then build, then sub-build, and a later part is checked only
 * when the earlier ones tie. CGameInfoHeader.Save writes the three integers, a 32-byte version
 * text and 256 doc characters. Load reads the integers back and then consumes 288 characters,
 * which matches the 32 version bytes plus 256 doc characters when each of them encodes as one
 * byte.
 */
using System;
using System.IO;
using System.Text;

public class CBuildNo
{
    private int m_MajorBuildNo = 0;
    private int m_BuildNo = 0;
    private int m_SubBuildNo = 0;
	public CBuildNo()
	{
	}
	
	public CBuildNo(int MajorBuildNo, int BuildNo, int SubBuildNo)
	{
		m_MajorBuildNo = MajorBuildNo;
		m_BuildNo = BuildNo;
		m_SubBuildNo = SubBuildNo;
	}
	
	public int MajorBuildNo
	{
		set
		{
			m_MajorBuildNo = value;
		}
		get
		{
			return m_MajorBuildNo;
		}
	}
	
	public int BuildNo
	{
		set
		{
			m_BuildNo = value;
		}
		get
		{
			return m_BuildNo;
		}
	}
	
	public int SubBuildNo
	{
		set
		{
			m_SubBuildNo = value;
		}
		get
		{
			return m_SubBuildNo;
		}
	}
	
	/// <summary>
	/// True when this build comes before the given one, and false when the numbers are equal.
	/// Example: 1.2.3 against 1.3.0 is older because build 2 &lt; 3 decides before the sub-build is
	/// checked.
	/// </summary>
	public bool IsOlderThan(int MajorBuildNo1, int BuildNo1, int SubBuildNo1)
	{
		if (MajorBuildNo < MajorBuildNo1)
			return (true);
		else if (MajorBuildNo > MajorBuildNo1)
			return (false);
		else if (BuildNo < BuildNo1)
			return (true);
		else if (BuildNo > BuildNo1)
			return (false);
		else if (SubBuildNo < SubBuildNo1)
			return (true);
		else if (SubBuildNo >= SubBuildNo1)
			return (false);

		return (false);
	}

	/// <summary>
	/// Mirrors IsOlderThan and also gives false for equal numbers, so neither method reports
	/// equality.
	/// </summary>
	public bool IsNewerThan(int MajorBuildNo1, int BuildNo1, int SubBuildNo1)
	{
		if (MajorBuildNo > MajorBuildNo1)
			return (true);
		else if (MajorBuildNo < MajorBuildNo1)
			return (false);
		else if (BuildNo > BuildNo1)
			return (true);
		else if (BuildNo < BuildNo1)
			return (false);
		else if (SubBuildNo > SubBuildNo1)
			return (true);
		else if (SubBuildNo <= SubBuildNo1)
			return (false);

		return (false);
	}

	/// <summary>
	/// Reads properties of both operands, so a null side throws. Equal builds make both &lt; and
	/// &gt; false.
	/// </summary>
	public static bool operator <(CBuildNo lhs, CBuildNo rhs)
	{
		if (lhs.MajorBuildNo < rhs.MajorBuildNo)
			return (true);
		else if (lhs.MajorBuildNo > rhs.MajorBuildNo)
			return (false);
		else if (lhs.BuildNo < rhs.BuildNo)
			return (true);
		else if (lhs.BuildNo > rhs.BuildNo)
			return (false);
		else if (lhs.SubBuildNo < rhs.SubBuildNo)
			return (true);

		return (false);
   }

	public static bool operator >(CBuildNo lhs, CBuildNo rhs)
	{
		if (lhs.MajorBuildNo > rhs.MajorBuildNo)
			return (true);
		else if (lhs.MajorBuildNo < rhs.MajorBuildNo)
			return (false);
		else if (lhs.BuildNo > rhs.BuildNo)
			return (true);
		else if (lhs.BuildNo < rhs.BuildNo)
			return (false);
		else if (lhs.SubBuildNo > rhs.SubBuildNo)
			return (true);
		
		return (false);
	}
}

public class CGameInfoHeader
{
	public CBuildNo m_BuildNo = new CBuildNo();
	public char[] m_Doc = new char[256];
	
	public CGameInfoHeader()
	{
	}
	
	public int Save(BinaryWriter bw)
	{
		bw.Write(m_BuildNo.MajorBuildNo);
		bw.Write(m_BuildNo.BuildNo);
		bw.Write(m_BuildNo.SubBuildNo);

		// The version text, for example "1.2.3", is copied into a zero-filled 32-byte buffer so
		// the record has a fixed width. A text longer than 32 bytes makes Array.Copy throw.
		byte[] bVersion = new byte[32];
		string strVersion = string.Format("{0}.{1}.{2}", m_BuildNo.MajorBuildNo, m_BuildNo.BuildNo, m_BuildNo.SubBuildNo);
		Array.Copy(Encoding.UTF8.GetBytes(strVersion), bVersion, Encoding.UTF8.GetByteCount(strVersion));
		
		bw.Write(bVersion, 0, 32);		
		// Writes all 256 chars of m_Doc through the writer's encoding, and unset slots are null
		// characters.
		bw.Write(m_Doc, 0, 256);
		
		return (0);
	}

	public int Load(BinaryReader br)
	{
		m_BuildNo.MajorBuildNo = br.ReadInt32();
		m_BuildNo.BuildNo = br.ReadInt32();
		m_BuildNo.SubBuildNo = br.ReadInt32();
		// Skips the version text and doc block without storing them, so m_Doc keeps its previous
		// contents.
		br.ReadChars(288);
		
		return (0);
	}
}
