/*
 * The program's main window: the workspace's files with their version-control marks, and the
 * version-control editor that shows the files selected in the list.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace LanroRen
{
	//----------------------------------------------------------------------------
	// hkMainForm
	//----------------------------------------------------------------------------
	public class hkMainForm : Form
	{
		/// <summary>
		/// FullRowSelect lets a click anywhere in a row select that row. HideSelection false keeps
		/// the selected rows visible while the editor has the focus.
		/// </summary>
		ListView m_fileList = new ListView { View = View.Details, Dock = DockStyle.Left, Width = 270, FullRowSelect = true, HideSelection = false };
		hkSourceControlEditor m_editor = new hkSourceControlEditor { Dock = DockStyle.Fill };

		public hkMainForm()
		{
			Text = "LanroRen";
			ClientSize = new Size(1080, 320);
			m_fileList.Columns.Add("File", 200);
			m_fileList.Columns.Add("State", 60);
			foreach (hkSourceControlData nd in hkSourceControlSystem.GetWorkspaceFiles())
			{
				// The Tag holds the node object itself. The selection handler hands these same
				// objects to the editor, and the mark refresh reads them back from the Tag.
				m_fileList.Items.Add(new ListViewItem(new[] { hkSourceControlSystem.DepotName(nd.LongFileName), Mark(nd) }) { Tag = nd });
			}
			m_fileList.SelectedIndexChanged += (s, e) => m_editor.SetSelection(m_fileList.SelectedItems.Cast<ListViewItem>().Select(i => i.Tag));
			// The Fill-docked editor is added before the Left-docked list because WinForms docks
			// the last-added control first, so the list takes its 270 pixels and the editor fills
			// the rest.
			Controls.Add(m_editor);
			Controls.Add(m_fileList);

			hkMessagePump.Receivers += OnRefMessage;
			// This first look does not send DataChange, so later CheckAssetChanges calls report
			// only changes made after the window opened.
			hkDataStore.CheckAssetChanges(false);
		}

		// The version-control mark of a file in the list
		static string Mark(hkSourceControlData nd)
		{
			// Add wins over edit. "?" marks a file with no depot head, and a file that is in the
			// depot but not opened gets an empty mark.
			return nd.OpenedForAdd ? "add" : nd.OpenedForEdit ? "edit" : !nd.IsOnServer ? "?" : "";
		}

		object OnRefMessage(object sender, hkRefMessage msg)
		{
			if (msg.Message == "RefreshSourceControlIcons")
			{
				foreach (ListViewItem item in m_fileList.Items) { item.SubItems[1].Text = Mark((hkSourceControlData)item.Tag); }
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			hkMessagePump.Receivers -= OnRefMessage;
			base.Dispose(disposing);
		}
	}
}
