using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class CoreTests
{
	/// <summary>
	/// BuildNo is overridden with 1.2.3, so the load test can check that the header written by Save
	/// carries that number back.
	/// </summary>
	class TestSave : CSaveFile
	{
		public string m_Text;
		public CGameInfoHeader m_Header;
		CBuildNo m_BuildNo = new CBuildNo(1, 2, 3);

		public override CBuildNo BuildNo
		{
			get { return m_BuildNo; }
		}

		protected override bool _SaveContent(BinaryWriter bw)
		{
			bw.Write(m_Text);
			return true;
		}

		protected override bool _LoadContent(BinaryReader br, CGameInfoHeader header)
		{
			m_Header = header;
			m_Text = br.ReadString();
			return true;
		}
	}

	/// <summary>
	/// These counters let the manager test tell which tween was replaced and which ones were
	/// called.
	/// </summary>
	class CountTween : CTween
	{
		public int m_Updates;
		public int m_Finishes;
		public override void Update() { m_Updates++; }
		public override void Finish() { m_Finishes++; }
	}

	[Fact]
	public void BuildNoComparesMajorThenBuildThenSub()
	{
		CBuildNo b = new CBuildNo(1, 2, 3);
		// Major is compared first, then build, then sub. So 1.2.3 is older than 1.3.0 even though
		// its sub number 3 is larger than 0. An equal number is neither older nor newer.
		Assert.True(b.IsOlderThan(1, 3, 0));
		Assert.True(b.IsNewerThan(1, 2, 2));
		Assert.False(b.IsOlderThan(0, 9, 9));
		Assert.False(b.IsOlderThan(1, 2, 3));
		Assert.False(b.IsNewerThan(1, 2, 3));
		Assert.True(b < new CBuildNo(2, 0, 0));
		Assert.True(b > new CBuildNo(1, 2, 0));
		Assert.False(b < new CBuildNo(1, 2, 3) || b > new CBuildNo(1, 2, 3));
	}

	[Fact]
	public void SaveFileWritesEncryptedContentAndLoadsItBackWithTheHeader()
	{
		// Save and Load take names relative to persistentDataPath, so pointing it at a new folder
		// keeps this test's file apart.
		Application.persistentDataPath = Log.NewFolder();
		TestSave save = new TestSave();
		save.m_Text = "hero level 7";
		save.Save("game.sav");

		byte[] file = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "game.sav"));
		Assert.DoesNotContain("hero level 7", Encoding.UTF8.GetString(file));

		TestSave loaded = new TestSave();
		Assert.True(loaded.Load("game.sav"));
		Assert.Equal("hero level 7", loaded.m_Text);
		Assert.Equal(new[] { 1, 2, 3 }, new[] { loaded.m_Header.m_BuildNo.MajorBuildNo, loaded.m_Header.m_BuildNo.BuildNo, loaded.m_Header.m_BuildNo.SubBuildNo });
		// A missing file makes Load return false instead of throwing.
		Assert.False(new TestSave().Load("missing.sav"));
	}

	[Fact]
	public void EncryptIsRijndaelKeyedByThePasswordsMD5()
	{
		byte[] plain = Encoding.UTF8.GetBytes("secret content");
		byte[] cipher = Encrypt.encrypt(plain, "pwd");

		// The expected cipher uses AES in CBC mode with default padding, a key that is the 16-byte
		// MD5 of the UTF-8 password, and the key itself passed as the IV.
		byte[] key = MD5.HashData(Encoding.UTF8.GetBytes("pwd"));
		Aes aes = Aes.Create();
		aes.Key = key;
		Assert.Equal(aes.EncryptCbc(plain, key), cipher);
		Assert.Equal(plain, Encrypt.decrypt(cipher, "pwd"));
	}

	[Fact]
	public void MathIntervalsClampDistanceAngleAndIntersections()
	{
		// Intervals [0,5] and [4,8] overlap. [0,3] ends before 4 and [9,12] starts after 8, so
		// neither of those overlaps.
		Assert.True(CMath.IsInside(0, 5, 4, 8));
		Assert.False(CMath.IsInside(0, 3, 4, 8));
		Assert.False(CMath.IsInside(9, 12, 4, 8));
		Assert.Equal(5, CMath.Clamp(9, 0, 5));
		Assert.Equal(0, CMath.Clamp(-1, 0, 5));
		Assert.Equal(25.0, CMath.DistanceSquare(0.0, 0.0, 3.0, 4.0));
		// SAngle runs from 0 to 360 degrees. A turn from (1,0) to (0,-1) is 270, where the
		// unsigned Vector2.Angle would give 90.
		Assert.Equal(90f, CMath.SAngle(new Vector2(1, 0), new Vector2(0, 1)), 3);
		Assert.Equal(270f, CMath.SAngle(new Vector2(1, 0), new Vector2(0, -1)), 3);
		Assert.True(CMath.IsAABBIntersectAABB(new Vector2(1, 1), new Vector2(0, 0), new Vector2(1, 1), new Vector2(1.5f, 1.5f)));
		Assert.False(CMath.IsAABBIntersectAABB(new Vector2(1, 1), new Vector2(0, 0), new Vector2(1, 1), new Vector2(2.5f, 0)));
		// With the box spanning 0..10 on both axes, a circle of radius 3 at (12,5) is 2 from its
		// right edge and touches it. At (14,14) the nearest corner (10,10) is about 5.66 away, so
		// it misses.
		Assert.True(CMath.IsAABBIntersectCircle(0, 10, 0, 10, 12, 5, 3));
		Assert.False(CMath.IsAABBIntersectCircle(0, 10, 0, 10, 14, 14, 3));
	}

	[Fact]
	public void ShakeJittersEachFrameUntilTheIntensityRunsOutThenPutsItBack()
	{
		GameObject camera = new GameObject("Camera");
		Vector3 origin = new Vector3(1, 2, -10);
		camera.transform.localPosition = origin;
		CShake shake = new CShake();
		shake.Init(camera);
		// At the stub's fixed deltaTime of 1/60, the 29 to 31 frames allowed amount to about half
		// a second. Each frame moves x and y only, and z stays at -10.
		shake.Shake(0.5f);
		shake.Update();
		Assert.NotEqual(origin, camera.transform.localPosition);
		Assert.Equal(-10f, camera.transform.localPosition.z);
		int frames = 1;
		while (!camera.transform.localPosition.Equals(origin) && frames < 100)
		{
			shake.Update();
			frames++;
		}
		Assert.InRange(frames, 29, 31);

		shake.Shake(0.5f);
		shake.Update();
		// StopShake puts the camera back at its origin at once, even in the middle of a shake.
		shake.StopShake();
		Assert.Equal(origin, camera.transform.localPosition);
	}

	[Fact]
	public void ShakeBeforeInitWarnsAndDoesNothing()
	{
		CShake shake = new CShake();
		// Shaking before Init only warns, and the Update after it must not throw.
		Assert.Contains("Warning: CShake no Init()!", Log.Capture(() => shake.Shake()));
		shake.Update();
	}

	[Fact]
	public void SmallFlagSetsAndClearsBitsOneToThirtyTwo()
	{
		// Bits are numbered 1 to 32. IsEnabled with no index is false while no bit is set.
		CSmallFlag flag = new CSmallFlag();
		Assert.False(flag.IsEnabled());
		flag.Enable(1, true);
		flag.Enable(32, true);
		Assert.True(flag.IsEnabled(1) && flag.IsEnabled(32) && !flag.IsEnabled(2));
		flag.Enable(1, false);
		Assert.False(flag.IsEnabled(1));
		flag.Clear();
		Assert.False(flag.IsEnabled());
	}

	[Fact]
	public void SmallFlagOutOfRangeIsLoggedAndIgnored()
	{
		CSmallFlag flag = new CSmallFlag();
		string log = Log.Capture(() =>
		{
			// Index 0 and index 33 are both outside 1..32. Each call logs the error and leaves the
			// flags unchanged instead of throwing.
			flag.Enable(0, true);
			flag.Enable(33, true);
			Assert.False(flag.IsEnabled(33));
		});
		Assert.False(flag.IsEnabled());
		Assert.Contains("CSmallFlag::Enable i 33 is out of bound", log);
		Assert.Contains("CSmallFlag::IsEnabled i 33 is out of bound", log);
	}

	[Fact]
	public void TimeCountLogsTheTimeSinceItWasMade()
	{
		CTimeCount count = new CTimeCount();
		System.Threading.Thread.Sleep(120);
		string log = Log.Capture(() => count.Show("loaded"));
		// After a 120 ms sleep the time is printed as hours:minutes:seconds, with at least 0.1 in
		// the seconds.
		Assert.Matches(@"^00:00:0\.[1-9]\d* loaded", log);
	}

	[Fact]
	public void TweenManagerReplacesByNameAndUpdatesAndFinishesEveryTween()
	{
		CTweenManager manager = new CTweenManager();
		CountTween first = new CountTween(), second = new CountTween(), other = new CountTween();
		// A second Add under "move" replaces the first tween. The first then gets no calls, while
		// the other two get one Update and one Finish each.
		manager.Add("move", first);
		manager.Add("move", second);
		manager.Add("fade", other);
		manager.Update();
		manager.Finish();
		Assert.Equal(0, first.m_Updates);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { second.m_Updates, second.m_Finishes, other.m_Updates, other.m_Finishes });
	}

	[Fact]
	public void MultiMapKeepsSeveralValuesUnderAKey()
	{
		MultiMap<string, int> map = new MultiMap<string, int>();
		map.Add("a", 1);
		map.Add("a", 2);
		map.Add("b", 3);
		Assert.Equal(new[] { 1, 2 }, map["a"]);
		Assert.Equal(new[] { "a", "b" }, map.Keys.ToArray());
		// Keys come back in the order they were added, and an unknown key gives an empty
		// collection rather than an error.
		Assert.Empty(map["c"]);
	}

	[Fact]
	public void BuildDateIsTheCallingAssemblysLinkTime()
	{
		// The date must lie between 10 minutes before and 5 seconds after the test assembly's file
		// was last written.
		DateTime built = CUtil.GetBuildDate();
		DateTime written = File.GetLastWriteTime(typeof(CoreTests).Assembly.Location);
		Assert.InRange(built, written.AddMinutes(-10), written.AddSeconds(5));
	}

	[Fact]
	public void RemoveAllFileDeletesOnlyTheMatchingFiles()
	{
		string folder = Log.NewFolder();
		foreach (string name in new[] { "a.sav", "b.sav", "keep.txt" })
			File.WriteAllText(Path.Combine(folder, name), "x");
		CUtil.RemoveAllFile(folder, "*.sav");
		Assert.Equal(new[] { "keep.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName));
	}

	[Fact]
	public void SendMailOpensAMailtoUrlWithTheDeviceInfo()
	{
		// The body "===== Game 1.0 =====", newline, "my note", newline, "Device type: Desktop"
		// must be escaped with %20 for spaces and %0A for newlines, never '+'.
		string log = Log.Capture(() => CUtil.SendMail("help@example.com", "Game 1.0", "my note"));
		Assert.StartsWith("OpenURL: mailto:help@example.com?body=", log);
		Assert.Contains("%3D%3D%3D%3D%3D%20Game%201.0%20%3D%3D%3D%3D%3D%0Amy%20note%0ADevice%20type%3A%20Desktop", log);
		Assert.DoesNotContain("+", log);
	}

	[Fact]
	public void GameDataSkillsOverrideTheBaseAndShopItemsStaySorted()
	{
		SkillUnit skill = new SkillUnit();
		skill.m_Damage = 30;
		skill.m_KnockbackDistance = 2.5f;
		skill.m_EffectFreezeTime = 0.2f;
		// Read through SkillUnitBase, the SkillUnit fields come back, so the base properties are
		// overridden. A fresh PCSkillUnit gives 0 damage.
		SkillUnitBase asBase = skill;
		Assert.Equal(new[] { 30f, 2.5f, 0.2f }, new[] { asBase.Damage, asBase.KnockbackDistance, asBase.EffectFreezeTime });
		Assert.Equal(0, new PCSkillUnit().Damage);
		Assert.Equal(3, ScriptableObject.CreateInstance<PCJobTable>().m_Job.Length);

		ShopItemData shop = new ShopItemData();
		shop.DiamondList.Add(30, new ShopItem());
		shop.DiamondList.Add(10, new ShopItem());
		// The keys come back sorted whatever the order in which they were added.
		Assert.Equal(new[] { 10, 30 }, shop.DiamondList.Keys);
	}
}
