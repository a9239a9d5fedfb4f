// Stand-in for the Unity engine's Application, Screen, Time, SystemInfo and WWW. The settable
// values play the device's part.
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsPlayer,
		OSXPlayer,
		LinuxPlayer,
		Android,
		IPhonePlayer,
	}

	public static class Application
	{
		static string m_PersistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

		/// <summary>
		/// This is settable so a test can pretend to be Android. Unity's Application.platform is
		/// read-only and reports the real device.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer :
			OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(m_PersistentDataPath); return m_PersistentDataPath; }
			set { m_PersistentDataPath = value; }
		}

		// no browser or mail client here
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1f;

		// one frame at 60 frames a second
		public static float deltaTime
		{
			get { return timeScale / 60f; }
		}
	}

	public enum DeviceType
	{
		Unknown,
		Handheld,
		Console,
		Desktop,
	}

	public static class SystemInfo
	{
		/// <summary>
		/// These are fixed values, where Unity reports the actual device.
		/// </summary>
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string deviceModel { get { return "unknown"; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string graphicsDeviceName { get { return "unknown"; } }
		public static string graphicsDeviceVendor { get { return "unknown"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
	}

	public class WWW
	{
		// a space becomes '+'
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
