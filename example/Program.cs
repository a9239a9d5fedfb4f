// Plays the engine's part: builds the scene objects and calls the game's scripts.
using System;
using System.Collections.Generic;
using System.IO;
using Pure.Util;
using UnityEngine;

/// <summary>
/// The content is the score and then the name, with no markers between them, so _LoadContent must
/// read an Int32 and then a string in that order. The build number comes from the header passed in.
/// </summary>
public class ExampleSave : CSaveFile
{
	public int m_Score;
	public string m_Name;
	public CBuildNo m_LoadedBuildNo;

	protected override bool _SaveContent(BinaryWriter bw)
	{
		bw.Write(m_Score);
		bw.Write(m_Name);
		return true;
	}

	protected override bool _LoadContent(BinaryReader br, CGameInfoHeader header)
	{
		m_LoadedBuildNo = header.m_BuildNo;
		m_Score = br.ReadInt32();
		m_Name = br.ReadString();
		return true;
	}
}

public class Program
{
	public static int Main()
	{
		CTable<string, CStringTableEntry<string>> table = new CTable<string, CStringTableEntry<string>>(false);
		if (!table.Load("Strings", 1))
			return 1;
		Console.WriteLine("String table: " + table.GetSize() + " entries");
		foreach (KeyValuePair<string, CStringTableEntry<string>> pair in table.GetData())
			Console.WriteLine("  " + pair.Key + " = " + pair.Value.m_sValue);

		ExampleSave save = new ExampleSave();
		save.m_Score = 1200;
		// FindEntry gives null for a missing key, so a string table without a TITLE row throws
		// here.
		save.m_Name = table.FindEntry("TITLE").m_sValue;
		save.Save("example.sav");
		ExampleSave loaded = new ExampleSave();
		if (!loaded.Load("example.sav"))
			return 1;
		CBuildNo b = loaded.m_LoadedBuildNo;
		Console.WriteLine(string.Format("Save reloaded: build {0}.{1}.{2}, score {3}, name {4}",
			b.MajorBuildNo, b.BuildNo, b.SubBuildNo, loaded.m_Score, loaded.m_Name));

		// The ADObj object and its ADAndroidObj component are made before CAD, the same order as
		// AdTests' NewCAD.
		new GameObject("ADObj").AddComponent<ADAndroidObj>();
		CAD ad = new CAD();
		ad.Init();
		ad.Show(true, 1);
		Console.WriteLine("Ad density: " + ad.GetDensity());

		// Facebook calls do nothing on other platforms, so the platform is set first. The object's
		// name is the receiver that the Android plugin sends its replies to.
		Application.platform = RuntimePlatform.Android;
		FacebookInterface fb = new GameObject("FacebookAndroidObj").AddComponent<FacebookAndroidObj>();
		fb.Init();
		fb.Login();
		fb.getUserName();
		fb.publish("Score " + loaded.m_Score, loaded.m_Name, "High score", "A new high score", "", "", "score-post");
		Console.WriteLine(string.Format("Facebook: user {0}, logged in {1}, publish done {2} ({3})",
			fb.UserName, fb.isLogin(), fb.isPublishDone, fb.PublishDoneMessage));
		return 0;
	}
}
