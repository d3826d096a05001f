/*
 * The program's link to the version-control depot: fills hkSourceControlData nodes from it and
 * runs the editor's actions on them. Each action leaves its nodes' state as the depot now has
 * it; only a submit reads the history again.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using LanroRen.Stubs;

namespace LanroRen
{
	//----------------------------------------------------------------------------
	// hkSourceControlSystem
	//----------------------------------------------------------------------------
	public static class hkSourceControlSystem
	{
		static hkDepotServer m_depot;
		public static string WorkspaceFolder { get; private set; }

		public static void Connect(string depotFolder, string workspaceFolder, string user)
		{
			WorkspaceFolder = Path.GetFullPath(workspaceFolder);
			Directory.CreateDirectory(WorkspaceFolder);
			m_depot = new hkDepotServer(Path.GetFullPath(depotFolder), WorkspaceFolder, user);
		}

		// The workspace's files and the depot's files mapped to it, one node each
		public static List<hkSourceControlData> GetWorkspaceFiles()
		{
			SortedSet<string> files = new SortedSet<string>(m_depot.Files(), StringComparer.Ordinal);
			files.UnionWith(Directory.GetFiles(WorkspaceFolder, "*", SearchOption.AllDirectories).Select(DepotName));
			return files.Select(f => { hkSourceControlData nd = new hkSourceControlData(m_depot.LocalPath(f)); UpdateStatus(nd); UpdateVersionHistory(nd); return nd; }).ToList();
		}

		public static string DepotName(string longFileName)
		{
			return longFileName.Substring(WorkspaceFolder.Length + 1).Replace('\\', '/');
		}

		// The depot's head version, -1 when the depot has none
		public static int GetLatestVersionNumber(hkSourceControlData node)
		{
			int head = m_depot.Head(DepotName(node.LongFileName));
			return head > 0 ? head : -1;
		}

		public static void UpdateVersionHistory(hkSourceControlData node)
		{
			node.VersionHistory = m_depot.History(DepotName(node.LongFileName)).Select(r => new hkVersionInfo {
				number = int.Parse(r[0]), date = r[1], user = r[2], action = r[3], changelist = r[4], description = r[5], prebranch = r[6] == "1" }).ToList();
		}

		public static void UpdateLocalVersionNumber(hkSourceControlData node)
		{
			node.LocalVersionNumber = m_depot.Have(DepotName(node.LongFileName));
		}

		//---------------------------------------------------------------------------- actions

		public static bool SyncFilesToHead(List<hkSourceControlData> nodes) { return RunOnNodes(nodes, f => m_depot.Sync(f, m_depot.Head(f))); }
		public static bool CheckOutFile(List<hkSourceControlData> nodes) { return RunOnNodes(nodes, m_depot.Edit); }
		public static bool UndoCheckOutFile(List<hkSourceControlData> nodes) { return RunOnNodes(nodes, m_depot.Revert); }
		public static bool UndoAddFile(List<hkSourceControlData> nodes) { return RunOnNodes(nodes, m_depot.Revert); }
		public static bool AddFile(List<hkSourceControlData> nodes) { return RunOnNodes(nodes, m_depot.Add); }

		public static bool SyncFileToVersion(hkSourceControlData node, string version)
		{
			int number;
			return RunOnNodes(new List<hkSourceControlData> { node }, f => int.TryParse(version, out number) && m_depot.Sync(f, number));
		}

		// Submits the nodes as one new changelist
		public static bool SubmitFiles(List<hkSourceControlData> nodes, string description)
		{
			int changelist = m_depot.Submit(nodes.Select(nd => DepotName(nd.LongFileName)).ToList(), description);
			nodes.ForEach(UpdateStatus);
			nodes.ForEach(UpdateVersionHistory);
			return changelist > 0;
		}

		// Runs the action on every node; true when any of them succeeded. The history is left as it
		// was read, as the editor refreshes it itself before a sync to a newer head.
		static bool RunOnNodes(List<hkSourceControlData> nodes, Func<string, bool> action)
		{
			bool success = false;
			foreach (hkSourceControlData nd in nodes)
			{
				success |= action(DepotName(nd.LongFileName));
				UpdateStatus(nd);
			}
			return success;
		}

		static void UpdateStatus(hkSourceControlData node)
		{
			string file = DepotName(node.LongFileName);
			List<string[]> opened = m_depot.Opened(file);
			node.IsOnServer = m_depot.Head(file) > 0;
			node.OpenedForAdd = opened.Any(o => o[0] == m_depot.User && o[1] == "add");
			node.OpenedForEdit = opened.Any(o => o[0] == m_depot.User && o[1] == "edit");
			node.EditedByList = opened.Where(o => o[1] == "edit").Select(o => o[0]).ToList();
			UpdateLocalVersionNumber(node);
		}
	}
}
