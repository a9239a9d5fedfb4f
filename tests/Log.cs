using System;
using System.IO;
using Xunit;

// the stand-in engine's settings are static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Log
{
	// what the code writes on the console while it runs
	public static string Capture(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(old);
		}
		return writer.ToString();
	}

	public static string NewFolder()
	{
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(path);
		return path;
	}
}
