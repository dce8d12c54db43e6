// Stand-in for the Android memory-info plugin: getMemInfo reads this machine's memory figures
// (from /proc/meminfo where there is one, else from the runtime), in KB as the plugin gives them.
using System;
using System.IO;

public class meminfo
{
	public struct meminf
	{
		public int memtotal;
		public int memfree;
	}

	public static meminf minf;

	public static bool getMemInfo()
	{
		if (File.Exists("/proc/meminfo"))
		{
			foreach (string lLine in File.ReadAllLines("/proc/meminfo"))
			{
				string[] lParts = lLine.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
				if (lParts.Length < 2) continue;
				if (lParts[0] == "MemTotal") minf.memtotal = (int)(long.Parse(lParts[1]));
				if (lParts[0] == "MemFree") minf.memfree = (int)(long.Parse(lParts[1]));
			}
			return true;
		}
		long lTotal = GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 1024;
		minf.memtotal = (int)lTotal;
		minf.memfree = (int)(lTotal - GC.GetTotalMemory(false) / 1024);
		return true;
	}
}
