/*
 * The program's data: the loaded .hkp project and the workspace's asset files as last seen.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace LanroRen
{
	//----------------------------------------------------------------------------
	// hkDataStore
	//----------------------------------------------------------------------------
	public static class hkDataStore
	{
		static Dictionary<string, string> m_seenAssets = new Dictionary<string, string>();
		public static string ProjectPath { get; private set; }
		public static string ProjectData { get; private set; }

		// Compares the workspace's files with the last look; a change is told as "DataChange"
		public static bool CheckAssetChanges(bool sendDataChange)
		{
			Dictionary<string, string> assets = Directory.GetFiles(hkSourceControlSystem.WorkspaceFolder, "*", SearchOption.AllDirectories)
				.Select(f => new FileInfo(f)).ToDictionary(fi => fi.FullName, fi => fi.Length + ":" + fi.LastWriteTimeUtc.Ticks);
			bool changed = assets.Count != m_seenAssets.Count || assets.Except(m_seenAssets).Any();
			m_seenAssets = assets;
			if (changed && sendDataChange) { hkMessagePump.Send(null, "DataChange", false, null, null); }
			return changed;
		}

		public static void LoadProject(string path, bool sendDataChange)
		{
			ProjectPath = path;
			ProjectData = File.ReadAllText(path);
			if (sendDataChange) { hkMessagePump.Send(null, "DataChange", false, null, null); }
		}
	}
}
