/*
 * STAND-IN for the version-control server, which cannot be had here. It keeps a depot of
 * numbered file versions in plain files under one folder:
 *   <depot>/<file>/history	one line a version, oldest first: number, date, user, action,
 *				changelist, description, prebranch (1/0), tab-separated
 *   <depot>/<file>/<n>		the content of version n
 *   <depot>/opened.txt		file, user, action ("edit" or "add") of each opened file
 *   <depot>/have.txt		client, file, version that the client's workspace has
 * File names are paths relative to the workspace, with '/'. Refused requests return false.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace LanroRen.Stubs
{
	//----------------------------------------------------------------------------
	// hkDepotServer
	//----------------------------------------------------------------------------
	public class hkDepotServer
	{
		string m_depot;
		string m_workspace;
		string m_client;
		public string User { get; private set; }

		public hkDepotServer(string depotFolder, string workspaceFolder, string user)
		{
			m_depot = depotFolder;
			m_workspace = workspaceFolder;
			m_client = Path.GetFileName(workspaceFolder);
			User = user;
			Directory.CreateDirectory(m_depot);
		}

		public string LocalPath(string file) { return Path.Combine(m_workspace, file.Replace('/', Path.DirectorySeparatorChar)); }

		//---------------------------------------------------------------------------- queries

		public List<string> Files()
		{
			return Directory.GetFiles(m_depot, "history", SearchOption.AllDirectories)
				.Select(h => Path.GetDirectoryName(h).Substring(m_depot.Length + 1).Replace('\\', '/')).ToList();
		}

		// Newest first
		public List<string[]> History(string file)
		{
			List<string[]> rows = Read(Path.Combine(FileFolder(file), "history"));
			rows.Reverse();
			return rows;
		}

		// Highest version of the file's own (not prebranch) history, 0 when the depot has none
		public int Head(string file)
		{
			return History(file).Where(r => r[6] != "1").Select(r => int.Parse(r[0])).DefaultIfEmpty(0).Max();
		}

		public int Have(string file)
		{
			string[] row = Read(HaveTable).FirstOrDefault(r => r[0] == m_client && r[1] == file);
			return row == null ? 0 : int.Parse(row[2]);
		}

		// { user, action } of each opened record of the file
		public List<string[]> Opened(string file)
		{
			return Read(OpenedTable).Where(r => r[0] == file).Select(r => new[] { r[1], r[2] }).ToList();
		}

		//---------------------------------------------------------------------------- commands

		public bool Sync(string file, int version)
		{
			string content = Path.Combine(FileFolder(file), version.ToString());
			if (version <= 0 || !File.Exists(content)) { return false; }
			Directory.CreateDirectory(Path.GetDirectoryName(LocalPath(file)));
			File.Copy(content, LocalPath(file), true);
			File.SetLastWriteTime(LocalPath(file), DateTime.Now);
			SetHave(file, version);
			return true;
		}

		public bool Edit(string file)
		{
			if (Head(file) == 0 || Have(file) == 0 || MyAction(file) != null) { return false; }
			Append(OpenedTable, file, User, "edit");
			return true;
		}

		public bool Add(string file)
		{
			if (History(file).Count > 0 || MyAction(file) != null || !File.Exists(LocalPath(file))) { return false; }
			Append(OpenedTable, file, User, "add");
			return true;
		}

		// An edit gets the head content back; an add is only forgotten
		public bool Revert(string file)
		{
			string action = MyAction(file);
			if (action == null) { return false; }
			if (action == "edit" && !Sync(file, Head(file))) { return false; }
			DropOpened(file);
			return true;
		}

		// All files as one new changelist; returns its number, or -1 when refused
		public int Submit(List<string> files, string description)
		{
			if (string.IsNullOrWhiteSpace(description) || files.Count == 0) { return -1; }
			if (files.Any(f => MyAction(f) == null || !File.Exists(LocalPath(f)))) { return -1; }

			int changelist = Files().SelectMany(f => History(f)).Select(r => int.Parse(r[4])).DefaultIfEmpty(0).Max() + 1;
			string flat = string.Join(" ", description.Split(new[] { '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
			foreach (string f in files)
			{
				int version = Head(f) + 1;
				Directory.CreateDirectory(FileFolder(f));
				File.Copy(LocalPath(f), Path.Combine(FileFolder(f), version.ToString()), true);
				Append(Path.Combine(FileFolder(f), "history"), version.ToString(), DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
					User, MyAction(f), changelist.ToString(), flat, "0");
				SetHave(f, version);
				DropOpened(f);
			}
			return changelist;
		}

		//---------------------------------------------------------------------------- tables

		string FileFolder(string file) { return Path.Combine(m_depot, file.Replace('/', Path.DirectorySeparatorChar)); }
		string OpenedTable { get { return Path.Combine(m_depot, "opened.txt"); } }
		string HaveTable { get { return Path.Combine(m_depot, "have.txt"); } }

		string MyAction(string file)
		{
			return Opened(file).Where(o => o[0] == User).Select(o => o[1]).FirstOrDefault();
		}

		void DropOpened(string file)
		{
			Write(OpenedTable, Read(OpenedTable).Where(r => !(r[0] == file && r[1] == User)));
		}

		void SetHave(string file, int version)
		{
			Write(HaveTable, Read(HaveTable).Where(r => !(r[0] == m_client && r[1] == file))
				.Concat(new[] { new[] { m_client, file, version.ToString() } }));
		}

		static List<string[]> Read(string table)
		{
			if (!File.Exists(table)) { return new List<string[]>(); }
			return File.ReadAllLines(table).Where(l => l.Length > 0).Select(l => l.Split('\t')).ToList();
		}

		static void Write(string table, IEnumerable<string[]> rows)
		{
			File.WriteAllLines(table, rows.Select(r => string.Join("\t", r)).ToList());
		}

		static void Append(string table, params string[] row)
		{
			File.AppendAllText(table, string.Join("\t", row) + Environment.NewLine);
		}
	}
}
