/*
 * The version-control data node of one workspace file, filled by hkSourceControlSystem.
 */
using System.IO;
using System.Collections.Generic;

namespace LanroRen
{
	//----------------------------------------------------------------------------
	// hkVersionInfo: one row of a file's depot history
	//----------------------------------------------------------------------------
	public class hkVersionInfo
	{
		public int number;
		public string date;
		public string user;
		public string action;
		public string changelist;
		public string description;
		/// <summary>
		/// True for a row inherited from before a branch. hkDepotServer.Head skips such rows, so
		/// they never count toward the head version.
		/// </summary>
		public bool prebranch;
	}

	//----------------------------------------------------------------------------
	// hkSourceControlData
	//----------------------------------------------------------------------------
	public class hkSourceControlData
	{
		public hkSourceControlData(string longFileName)
		{
			LongFileName = longFileName;
			// Only the last path segment is kept, so same-named files in different folders look
			// alike wherever ShortFileName is shown.
			ShortFileName = Path.GetFileName(longFileName);
		}

		public string ShortFileName { get; private set; }
		public string LongFileName { get; private set; }
		/// <summary>
		/// hkSourceControlSystem.UpdateStatus sets these from the depot's head and opened records.
		/// The two Opened flags count only the current user's records, while EditedByList names
		/// every user with the file open for edit.
		/// </summary>
		public bool IsOnServer { get; set; }
		public bool OpenedForAdd { get; set; }
		public bool OpenedForEdit { get; set; }
		public int LocalVersionNumber { get; set; }
		public List<string> EditedByList { get; set; }
		public List<hkVersionInfo> VersionHistory { get; set; }

		/// <summary>
		/// Sync returns false when version is not an integer or the depot holds no such version.
		/// </summary>
		public bool SyncFileToVersion(string version) { return hkSourceControlSystem.SyncFileToVersion(this, version); }
	}
}
