/*
 * Tests CTable loading XML tables from a Resources folder made fresh for each test. It covers
 * string and int keys, automatic row numbering, load failures and repeated keys. It also checks
 * the wave table rows from which CSpawnRow and CWaveTemplate are built, and the inspector-side
 * WaveTemplate. Every file wraps its rows in the same document and table element, and every test
 * loads table 1.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Pure.Util;
using UnityEngine;
using Xunit;

public class TableTests
{
	public TableTests()
	{
		// xUnit makes a new instance for each test, so each test gets its own folder even though
		// rootPath is static.
		Resources.rootPath = Log.NewFolder();
	}

	static void Write(string name, string rows, bool bom = false)
	{
		string xml = "<Document><TableID_1>" + rows + "</TableID_1></Document>";
		// With bom set, the file starts with a UTF-8 byte-order mark, which the Resources stub
		// leaves in the text as U+FEFF. The loader still has to read the rows.
		File.WriteAllText(Path.Combine(Resources.rootPath, name + ".xml"), xml, new UTF8Encoding(bom));
	}

	static string Row(string id, string value)
	{
		return "<Row><ID>" + id + "</ID><Value>" + value + "</Value></Row>";
	}

	[Fact]
	public void StringKeyedTableLoadsRowsOfAFileWithAByteOrderMark()
	{
		Write("Strings", Row("TITLE", "Tower") + Row("START", "Tap"), true);
		CTable<string, CStringTableEntry<string>> table = new CTable<string, CStringTableEntry<string>>(false);
		Assert.True(table.Load("Strings", 1));
		// Two rows give two entries. A missing key gives null, and Unload empties the table.
		Assert.Equal(2, table.GetSize());
		Assert.Equal("Tap", table.FindEntry("START").m_sValue);
		Assert.Equal("TITLE", table.GetData()["TITLE"].m_sID);
		Assert.Null(table.FindEntry("NONE"));
		table.Unload();
		Assert.Equal(0, table.GetSize());
	}

	[Fact]
	public void IntKeyAndAutoKeyTables()
	{
		Write("Ints", Row("7", "seven") + Row("12", "twelve"));
		CTable<int, CStringTableEntry<int>> table = new CTable<int, CStringTableEntry<int>>(false);
		Assert.True(table.Load("Ints", 1));
		Assert.Equal("twelve", table.FindEntry(12).m_sValue);

		// With automatic keys, the ID column (7 and 12) is ignored and the rows are numbered 1 and
		// 2 in file order.
		CTable<int, CStringTableEntry<int>> auto = new CTable<int, CStringTableEntry<int>>(true);
		Assert.True(auto.Load("Ints", 1));
		Assert.Equal(new[] { 1, 2 }, auto.GetData().Keys);
		Assert.Equal("seven", auto.FindEntry(1).m_sValue);
	}

	[Fact]
	public void MissingFileEmptyTableAndNonIntKeyFail()
	{
		Write("Empty", "");
		Write("Words", Row("one", "1"));
		CTable<int, CStringTableEntry<int>> table = new CTable<int, CStringTableEntry<int>>(false);
		// Load fails on a missing file, on a table with no rows, and on an ID like "one" that
		// cannot be an int key.
		Assert.False(table.Load("Missing", 1));
		Assert.False(table.Load("Empty", 1));
		Assert.False(table.Load("Words", 1));
	}

	[Fact]
	public void RepeatedKeyIsWarnedOfAndSkipped()
	{
		Write("Twice", Row("A", "first") + Row("A", "second") + Row("B", "b"));
		CTable<string, CStringTableEntry<string>> table = new CTable<string, CStringTableEntry<string>>(false);
		string log = Log.Capture(() => Assert.True(table.Load("Twice", 1)));
		// The first row with a key is kept. A later row with the same key is warned of and
		// skipped, leaving 2 entries.
		Assert.Contains("Warning: CTable.cs, The Key 'A' had exist!", log);
		Assert.Equal(2, table.GetSize());
		Assert.Equal("first", table.FindEntry("A").m_sValue);
	}

	[Fact]
	public void WaveTableRowsBuildSpawnRowsAndTemplates()
	{
		// The numbered columns MobID1 to MobID10, EnterMode1 and XOffset1 fill positions 0 to 9. A
		// MobID of -1 marks a random position. The second row's Count of 0 reads back as 1.
		Write("Waves",
			"<Row><TemplateID>1</TemplateID><Count>3</Count><UIEffect>boss</UIEffect><UIEffectPeriod>1.5</UIEffectPeriod>" +
			"<MobID1>101</MobID1><EnterMode1>1</EnterMode1><XOffset1>-20.5</XOffset1><MobID10>-1</MobID10><SoundID>4</SoundID></Row>" +
			"<Row><TemplateID>1</TemplateID><Count>0</Count><MobID2>102</MobID2></Row>");
		CTable<int, CWaveTableEntry<int>> table = new CTable<int, CWaveTableEntry<int>>(true);
		// a device whose locale writes decimals with a comma reads the tables' dots all the same
		CultureInfo culture = CultureInfo.CurrentCulture;
		// The de-DE locale writes decimals with a comma, yet 1.5 and -20.5 must still parse from
		// the file's dots.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Assert.True(table.Load("Waves", 1));
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}

		CWaveTemplate template = null;
		// Every row here has TemplateID 1, so the first row starts the template and each later row
		// is added to it.
		foreach (CWaveTableEntry<int> e in table.GetData().Values)
		{
			CSpawnRow row = new CSpawnRow(e.m_Pos, e.m_Count, e.m_UIEffect, e.m_UIEffectPeriod, e.m_SoundID);
			if (template == null)
				template = new CWaveTemplate(e.m_tID, row);
			else
				template.Add(row);
		}
		CSpawnRow first = template.GetRow(0);
		Assert.Equal(1, template.ID);
		Assert.Equal(2, template.RowNum);
		Assert.Equal(new object[] { 3, "boss", 1.5f, 4 }, new object[] { first.Count, first.UIEffect, first.UIEffectPeriod, first.SoundID });
		Assert.Equal(new object[] { 101, 1, -20.5f }, new object[] { first.GetPos(0).MobID, first.GetPos(0).EnterMode, first.GetPos(0).XOffset });
		// Column suffix 1 is position 0 and suffix 10 is position 9. An index outside 0 to 9 gives
		// null.
		Assert.True(first.GetPos(9).Random);
		Assert.False(first.GetPos(0).Random);
		Assert.Null(first.GetPos(10));
		Assert.Null(first.GetPos(-1));
		Assert.Equal(1, template.GetRow(1).Count);
		Assert.Equal(102, template.GetRow(1).GetPos(1).MobID);
	}

	[Fact]
	public void InspectorWaveTemplateInitMapsPositionsInOrder()
	{
		SpawnRow row = new SpawnRow();
		row.m_Pos1 = new SpawnUnit { m_MobID = 1 };
		row.m_Pos10 = new SpawnUnit { m_MobID = 10 };
		row.m_Count = 0;
		WaveTable table = ScriptableObject.CreateInstance<WaveTable>();
		table.m_Data = new[] { new WaveTemplate { m_Rows = new[] { row } } };
		// Init maps m_Pos1 to m_Pos10 onto GetPos(0) to GetPos(9). A Count of 0 reads back as 1.
		table.m_Data[0].Init();
		Assert.Equal(1, row.GetPos(0).m_MobID);
		Assert.Equal(10, row.GetPos(9).m_MobID);
		Assert.Null(row.GetPos(10));
		Assert.Equal(1, row.Count);
	}
}
