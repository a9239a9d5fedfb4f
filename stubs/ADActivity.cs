// Stand-in for the Android ad plugin common.ad.admob.ADActivity: it shows no ad, it keeps the ad's
// state and prints each change on one line.
using UnityEngine;

namespace common.ad.admob
{
	public class ADActivity
	{
		// the screen's density
		public static float density = 1f;
		static ADActivity m_Inst;

		public static bool shown { get; private set; }
		public static int displayType { get; private set; }
		public static int width { get; private set; }
		public static int height { get; private set; }
		public static bool debug { get; private set; }

		public static float CreateActivity()
		{
			if (m_Inst == null)
				m_Inst = new ADActivity();
			return density;
		}

		public static ADActivity inst()
		{
			return m_Inst;
		}

		// 1: banner, 2: interstitial
		public static void Init(string key, int type, int maxWidth, int maxHeight)
		{
			width = maxWidth;
			height = maxHeight;
			displayType = type;
			shown = true;
			Print();
		}

		public void EnableDebug(bool value)
		{
			debug = value;
			Debug.Log("ADActivity: debug " + (value ? "on" : "off"));
		}

		public static void SetDisplayType(int type)
		{
			displayType = type;
			Print();
		}

		public static void EnableAD(bool value)
		{
			shown = value;
			Print();
		}

		public static float GetDensity()
		{
			return density;
		}

		static void Print()
		{
			Debug.Log(string.Format("ADActivity: {0} {1}x{2} {3}", displayType == 2 ? "interstitial" : "banner",
				width, height, shown ? "shown" : "hidden"));
		}
	}
}
