/*
 * Shows the version-control state of the selected scratch-pad nodes and runs actions on them. Init
 * registers two callbacks that differ only in that PopulateOnSelectionChange first forgets the
 * chosen history row. Populate then picks a view. The multi-file view sorts nodes into four
 * buckets and enables each action whose bucket is non-empty. The single-file view fills the local
 * version, editor list and history grid. Each button handler fetches the selected nodes and calls
 * hkSourceControlSystem or hkDataStore; on success it repopulates, broadcasts
 * "RefreshSourceControlIcons" and reloads a .hkp project when one is affected.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanroRen
{
	//----------------------------------------------------------------------------
	// hkSourceControlEditor
	//----------------------------------------------------------------------------
	public partial class hkSourceControlEditor : hkScratchPadBase
	{
		/// <summary>
		/// Row index of the history row the user last picked, with -1 meaning none. It is written
		/// only by the grid's SelectionChanged handler outside initialization. It is cleared on a
		/// new selection and reapplied by PopulateSingleSelection only while it is still below the
		/// row count.
		/// </summary>
		int m_selectedVersionIdx = -1;

		public hkSourceControlEditor()
		{
			InitializeComponent();

			Init( typeof(hkSourceControlData), scratchPadBar, new Callback(PopulateOnSelectionChange), new Callback(Populate) );
			EnableMultiSelect(true, false, false);
		}

		public void PopulateOnSelectionChange()
		{
			m_selectedVersionIdx = -1;
			Populate();
		}

		// Reference message processing
		public override object OnRefMessage(object sender, hkRefMessage msg)
		{
			// The base handler gets the message first, and a non-null result means it was handled
			// there, so that result is returned unchanged.
			object ret = base.OnRefMessage(sender, msg);
			if (ret != null) return ret;

			switch ( msg.Message )
			{
			case "DataChange":
				// Unlike a selection change, this keeps m_selectedVersionIdx, so the picked
				// history row survives the refresh if it still exists.
				Populate();
				break;
			}
			return null;
		}

		// Our data model of source control options
		hkSourceControlData m_currentSCD;

		/// <summary>
		/// These four lists partition the last node set given to BuildNodeLists and are read by
		/// PopulateMultiSelect to decide which buttons to enable.
		/// </summary>
		List<hkSourceControlData> m_openForAddNodes;
		List<hkSourceControlData> m_openForEditNodes;
		List<hkSourceControlData> m_notOnServerNodes;
		List<hkSourceControlData> m_normalNodes;
		private void BuildNodeLists(List<hkSourceControlData> nodes)
		{
			// The lists are allocated once on first use and cleared on every call, so the counts
			// reflect only the current selection.
			if (m_openForAddNodes == null)
			{
				m_openForAddNodes = new List<hkSourceControlData>();
				m_openForEditNodes = new List<hkSourceControlData>();
				m_notOnServerNodes = new List<hkSourceControlData>();
				m_normalNodes = new List<hkSourceControlData>();
			}
			m_openForAddNodes.Clear();
			m_openForEditNodes.Clear();
			m_notOnServerNodes.Clear();
			m_normalNodes.Clear();

			// Each node lands in exactly one list, tested in priority order: add, then edit, then
			// not on server, else normal. For example, a node that is both OpenedForAdd and not on
			// the server goes only into m_openForAddNodes.
			foreach (hkSourceControlData nd in nodes)
			{
				if (nd.OpenedForAdd)					// Local file marked for add
				{
					m_openForAddNodes.Add(nd);
				}
				else if (nd.OpenedForEdit)				// Local file marked for edit
				{
					m_openForEditNodes.Add(nd);
				}
				else if (!nd.IsOnServer)					// Not on server
				{
					m_notOnServerNodes.Add(nd);
				}
				else
				{									// Normal:  On the server, not marked for add or edit.
					m_normalNodes.Add(nd);
				}
			}
		}

		// This populates the UI with elements of the current source control data
		private void Populate()
		{
			// A multiple selection gets the bucketed button view; otherwise the first selected
			// node drives the detailed single-file view.
			if (IsMultipleSelection())
			{
				PopulateMultiSelect();
			}
			else
			{
				PopulateSingleSelection();
			}
		}

		protected void PopulateMultiSelect()
		{
			// Set while controls are rewritten so the grid's SelectionChanged handler ignores the
			// changes made here.
			m_initializing = true;

			List<hkSourceControlData> sourceControlDataNodes = GetSourceControlDataNodes();

			scratchPadBar.NameTextBox.Text = "Multiple Files Selected";
			scratchPadBar.NameTextBox.Enabled = false;
			scratchPadBar.ParentButton.Enabled = false;
			scratchPadBar.BackButton.Enabled = false;
			scratchPadBar.ForwardButton.Enabled = false;
			scratchPadBar.SelectNextButton.Enabled = false;
			scratchPadBar.ShowAllButton.Enabled = false;
			scratchPadBar.NotesButton.Enabled = false;

			// The per-file controls are hidden because no single history or local version applies
			// to several files.
			editedByListBox.Visible = false;
			checkedOutByLabel.Visible = false;
			versionHistoryDataGrid.Visible = false;
			localVersionLabel.Visible = localVersionNumber.Visible = false;
			syncToVersionButton.Visible = false;

			// Build our lists of nodes by category
			BuildNodeLists(sourceControlDataNodes);

			// Disable some common buttons.
			checkOutButton.Enabled = addButton.Enabled = undoCheckOutButton.Enabled = checkinButton.Enabled = false;

			// Each action starts disabled and is enabled only if some selected node falls in a
			// matching bucket. For example, one normal file plus one unadded file enables Check
			// Out and Add, but not Undo or Check In.
			if (m_normalNodes.Count > 0)							// Check out any of the depot items
			{
				checkOutButton.Enabled = true;
			}
			if (m_notOnServerNodes.Count > 0)						// Add any of the non-depot items
			{
				addButton.Enabled = true;
			}
			if ((m_openForAddNodes.Count > 0) || (m_openForEditNodes.Count > 0))	// Undo add or check out for any file
			{
				// The label and tooltip cover both undo kinds because undoCheckOutButton_Click
				// splits the nodes by IsOnServer and handles each group separately.
				undoCheckOutButton.Text = "Undo Add/Check Out";
				toolTip1.SetToolTip(undoCheckOutButton, "Undo Check Out: Reverts the file, restoring the head version from the depot.\n Undo Add: No longer add file(s) to the depot");
				undoCheckOutButton.Enabled = true;

				checkinButton.Enabled = true;
			}

			m_initializing = false;
		}

		protected void PopulateSingleSelection()
		{
			m_initializing = true;						// This guards against multiple update events

			// Populate figures it out from current selection
			m_currentSCD = GetSourceControlDataNode();

			scratchPadBar.NameTextBox.Text = m_currentSCD.ShortFileName;
			scratchPadBar.NameTextBox.Enabled = false;
			scratchPadBar.ParentButton.Enabled = false;
			scratchPadBar.BackButton.Enabled = false;
			scratchPadBar.ForwardButton.Enabled = false;
			scratchPadBar.SelectNextButton.Enabled = false;
			scratchPadBar.ShowAllButton.Enabled = false;
			scratchPadBar.NotesButton.Enabled = false;

			editedByListBox.Visible = true;
			versionHistoryDataGrid.Visible = true;
			syncToVersionButton.Visible = true;
			checkedOutByLabel.Visible = true;
			localVersionLabel.Visible = true;
			localVersionNumber.Visible = true;

			// A file with no depot history gets placeholder rows and no sync or check-out. Only
			// Add, or Check In plus Undo Add, is offered, depending on OpenedForAdd. The early
			// return skips the history-grid code below.
			if (m_currentSCD.IsOnServer == false)
			{
				// Not on server custom view
				localVersionNumber.Text = "Not applicable";
				versionHistoryDataGrid.Rows.Clear();
				versionHistoryDataGrid.Rows.Add("N/A", "N/A", "N/A", "N/A", "N/A", "File does not exist in depot");

				editedByListBox.Items.Clear();
				editedByListBox.Items.Add("File does not exist in depot");

				syncToHeadButton.Enabled = false;
				syncToVersionButton.Enabled = false;

				checkOutButton.Enabled = false;
				undoCheckOutButton.Enabled = false;

				undoCheckOutButton.Text = "Undo Add";
				toolTip1.SetToolTip(undoCheckOutButton, "No longer add file(s) to the depot");

				if (m_currentSCD.OpenedForAdd == true)
				{
					addButton.Enabled = false;
					checkinButton.Enabled = true;
					undoCheckOutButton.Enabled = true;
				}
				else
				{
					addButton.Enabled = true;
					checkinButton.Enabled = false;
				}

				m_initializing = false;					// Clear out flag so we can populate
				return;
			}

			// Create normal view, file on server
			localVersionNumber.Text = m_currentSCD.LocalVersionNumber.ToString();

			// Build editor list
			editedByListBox.Items.Clear();
			// A null EditedByList leaves the box empty, while an empty list shows the placeholder
			// message instead.
			if (m_currentSCD.EditedByList != null)
			{
				editedByListBox.Items.AddRange(m_currentSCD.EditedByList.ToArray());
				if (editedByListBox.Items.Count == 0)
				{
					editedByListBox.Items.Add("No users are currently editing this file");
				}
			}

			// Build version list
			versionHistoryDataGrid.Rows.Clear();
			if (m_currentSCD.VersionHistory != null)
			{
				// History entries become rows in the order given. Prebranch rows turn gray with "
				// PREBRANCH" appended, and the non-prebranch row equal to LocalVersionNumber turns
				// yellow with "*". For example, a local version of 3 with entries 5, 4, 3 gives
				// cells "5", "4", "3*". The sync handlers rely on these suffixes when they parse
				// column 0.
				foreach (var ver in m_currentSCD.VersionHistory)
				{
					versionHistoryDataGrid.Rows.Add(ver.number, ver.date, ver.user, ver.action, ver.changelist, ver.description);

					if (ver.prebranch)
					{
						//make "pre-branched" versions gray
						versionHistoryDataGrid.Rows[versionHistoryDataGrid.Rows.Count - 1].DefaultCellStyle.ForeColor = Color.Gray;
						versionHistoryDataGrid.Rows[versionHistoryDataGrid.Rows.Count - 1].Cells[0].Value = ver.number + " PREBRANCH";
					}
					if (ver.number == m_currentSCD.LocalVersionNumber && !ver.prebranch)
					{
						//make latest 'local' version yellow
						versionHistoryDataGrid.Rows[versionHistoryDataGrid.Rows.Count - 1].DefaultCellStyle.BackColor = Color.Yellow;
						versionHistoryDataGrid.Rows[versionHistoryDataGrid.Rows.Count - 1].Cells[0].Value = ver.number + "*";
					}
				}

				// Restore the selected version if it is still valid
				if (m_selectedVersionIdx != -1)
				{
					// This runs while m_initializing is set, so moving CurrentCell does not
					// rewrite the remembered index. A stale index, such as 4 with only three rows,
					// is simply ignored.
					if (m_selectedVersionIdx < versionHistoryDataGrid.Rows.Count )
					{
						versionHistoryDataGrid.CurrentCell = versionHistoryDataGrid.Rows[ m_selectedVersionIdx ].Cells[0];
					}
				}
			}

			// Setup sync buttons
			undoCheckOutButton.Text = "Undo Check Out";
			toolTip1.SetToolTip(undoCheckOutButton, "Reverts the file, restoring the head version from the depot.");
			syncToHeadButton.Enabled = true;
			// A restored PREBRANCH row keeps Get Selected Version disabled, as picking it does.
			syncToVersionButton.Enabled = versionHistoryDataGrid.SelectedRows.Count == 0 || !versionHistoryDataGrid.SelectedRows[0].Cells[0].Value.ToString().Contains("PREBRANCH");

			// Setup edit buttons
			if (m_currentSCD.OpenedForEdit == true)
			{
				undoCheckOutButton.Enabled = true;
				checkOutButton.Enabled = false;
				addButton.Enabled = false;
				checkinButton.Enabled = true;
			}
			else
			{
				checkOutButton.Enabled = true;
				undoCheckOutButton.Enabled = false;
				checkinButton.Enabled = false;
				addButton.Enabled = false;
			}


			m_initializing = false;					// Clear out flag so we can populate
		}

		#region -- Annoying Nested Controls --
		private void syncToVersionButton_Click(object sender, EventArgs e)
		{
			// The grid is single-select with full-row selection, so SelectedRows[0] is the one
			// chosen row.
			if (versionHistoryDataGrid.SelectedRows.Count == 0) { return; }

			// The previous cursor is saved so each return path below can put it back.
			Cursor tempCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// This is a button that could potentially change the file. Let's see if we need to do a version check.

			if (versionHistoryDataGrid.SelectedRows[0] == versionHistoryDataGrid.Rows[0])
			{
				// the selected version is the latest
				int latestVersion = hkSourceControlSystem.GetLatestVersionNumber(m_currentSCD);
				// The "*" local-version mark is stripped before parsing. PREBRANCH rows never
				// reach here through the button, because SelectionChanged disables it for them.
				int selectedVersion = int.Parse(versionHistoryDataGrid.SelectedRows[0].Cells[0].Value.ToString().Replace("*", ""));
				// A latestVersion of -1 skips the prompt. For example, if the top row reads 7 but
				// the server reports 9, the user is asked; any answer other than "Latest" falls
				// through to syncing row 7.
				if (selectedVersion != latestVersion && latestVersion != -1)
				{
					// there's a conflict, currently checked out version doesn't match the latest revision
					// ask which version we want to sync to
					string result = hkSourceControlVersionMismatchForm.DoSourceControlVersionMismatchForm();
					if (result == "Latest")
					{
						// sync to latest using code from sync to latest button
						// update history and local rev #
						hkSourceControlSystem.UpdateVersionHistory(m_currentSCD);
						hkSourceControlSystem.UpdateLocalVersionNumber(m_currentSCD);

						// sync to head
						syncToHeadButton_Click(sender, e);
						// The grid is rebuilt from the history refreshed above rather than patched
						// in place, so the new head row appears.
						PopulateSingleSelection();
						Cursor.Current = tempCursor;
						return;
					}
				}
			}

			string selectedVersionStr = versionHistoryDataGrid.SelectedRows[0].Cells[0].Value.ToString().Replace("*","");

			// if this version is already synced to then early-out.
			if (int.Parse(selectedVersionStr) == m_currentSCD.LocalVersionNumber)
			{
				Cursor.Current = tempCursor;
				return;
			}

			// The version is passed as the cleaned cell text. The yellow and "*" marks below move
			// only if the sync reports success.
			bool success = m_currentSCD.SyncFileToVersion(selectedVersionStr);
			if (success == true)
			{
				// check to see if any of the model files have changed
				hkDataStore.CheckAssetChanges(true);

				if (m_currentSCD.ShortFileName.EndsWith(".hkp"))
				{
					Cursor oldCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;
					// A project file is reloaded from its long path after the asset check, so the
					// open project matches the fetched version.
					hkDataStore.LoadProject(m_currentSCD.LongFileName, false);
					Cursor.Current = oldCursor;
				}
				localVersionNumber.Text = m_currentSCD.LocalVersionNumber.ToString();
				// The yellow fill and "*" are cleared from every row, then placed on the selected
				// row. The label shows LocalVersionNumber as read after the sync.
				for (int i = 0; i < versionHistoryDataGrid.Rows.Count; i++)
				{
					versionHistoryDataGrid.Rows[i].DefaultCellStyle.BackColor = Color.White;
					versionHistoryDataGrid.Rows[i].Cells[0].Value = versionHistoryDataGrid.Rows[i].Cells[0].Value.ToString().Replace("*", "");
				}
				versionHistoryDataGrid.SelectedRows[0].DefaultCellStyle.BackColor = Color.Yellow;
				versionHistoryDataGrid.SelectedRows[0].Cells[0].Value = versionHistoryDataGrid.SelectedRows[0].Cells[0].Value.ToString() + "*";
			}
			Cursor.Current = tempCursor;
		}

		private void syncToHeadButton_Click(object sender, EventArgs e)
		{
			Cursor tempCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			List<hkSourceControlData> sourceControlDataNodes = GetSourceControlDataNodes();

			// This works on every selected node, not just the one shown in the grid.
			bool success = hkSourceControlSystem.SyncFilesToHead(sourceControlDataNodes);
			if (success)
			{
				// check to see if any of the model files have changed and then load the project
				hkDataStore.CheckAssetChanges(true);

				// At most one project is reloaded: the first .hkp among the synced nodes.
				foreach (var node in sourceControlDataNodes)
				{
					if (node.ShortFileName.EndsWith(".hkp"))
					{
						Cursor oldCursor = Cursor.Current;
						Cursor.Current = Cursors.WaitCursor;
						hkDataStore.LoadProject(node.LongFileName, false);
						Cursor.Current = oldCursor;
						break;
					}
				}

				// The grid is patched only for a single node, since only that view shows it.
				// PREBRANCH rows are skipped so they keep their suffix and color. For example,
				// with a new local version of 5, row "5" becomes "5*" in yellow and every other
				// row loses its mark.
				if (sourceControlDataNodes.Count == 1)
				{
					localVersionNumber.Text = sourceControlDataNodes[0].LocalVersionNumber.ToString();
					int numRows = versionHistoryDataGrid.Rows.Count;
					for (int i = 0; i < numRows; i++)
					{
						string cellText = versionHistoryDataGrid.Rows[i].Cells[0].Value.ToString();
						if (cellText.Contains("PREBRANCH")) { continue; }

						int ver = int.Parse(cellText.Replace("*", ""));
						if (ver == sourceControlDataNodes[0].LocalVersionNumber)
						{
							versionHistoryDataGrid.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
							versionHistoryDataGrid.Rows[i].Cells[0].Value = ver.ToString() + "*";
						}
						else
						{
							versionHistoryDataGrid.Rows[i].DefaultCellStyle.BackColor = Color.White;
							versionHistoryDataGrid.Rows[i].Cells[0].Value = ver.ToString();
						}
					}
				}
			}
			Cursor.Current = tempCursor;
		}

		private void checkOutButton_Click(object sender, EventArgs e)
		{
			Cursor tempCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			List<hkSourceControlData> sourceControlDataNodes = GetSourceControlDataNodes();

			// On success, Populate reads back the new state and the explorer icons are told to
			// refresh; on failure the view is left untouched.
			bool success = hkSourceControlSystem.CheckOutFile(sourceControlDataNodes);
			if (success)
			{
				Populate();

				// refresh source control icons in explorer window
				hkMessagePump.Send(this, "RefreshSourceControlIcons", false, null, null);
			}

			Cursor.Current = tempCursor;
		}

		private void undoCheckOutButton_Click(object sender, EventArgs e)
		{
			Cursor tempCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			List<hkSourceControlData> sourceControlDataNodes = GetSourceControlDataNodes();

			// Two lists, one for files that need a revert (file opened for edit)
			// and one for files that are only opened for add
			List<hkSourceControlData> notOnServerNodes = new List<hkSourceControlData>();
			List<hkSourceControlData> onServerNodes = new List<hkSourceControlData>();

			// Build the two lists
			foreach (hkSourceControlData sd in sourceControlDataNodes)
			{
				if (!sd.IsOnServer)				// Undo 'add' case
				{
					notOnServerNodes.Add(sd);	// Not on server case
				}
				else							// Undo 'edit'
				{
					onServerNodes.Add(sd);
				}
			}

			bool success = false;
			bool reloadData = false;
			// Success is the OR of both calls, so either one succeeding repopulates the view. Only
			// a successful revert sets reloadData, because only reverted files change content on
			// disk. For example, a failed revert with a successful undo-add refreshes the view but
			// reloads nothing.
			if (onServerNodes.Count > 0)
			{
				success |= hkSourceControlSystem.UndoCheckOutFile(onServerNodes);
				reloadData = success;
			}
			if (notOnServerNodes.Count > 0)
			{
				success |= hkSourceControlSystem.UndoAddFile(notOnServerNodes);
			}
			if (success)
			{
				Populate();
				hkMessagePump.Send(this, "RefreshSourceControlIcons", false, null, null);
			}

			// Assets and any .hkp project are reloaded after Populate, using only the reverted
			// nodes.
			if (reloadData)
			{
				// check to see if any of the model files have changed and then load the project
				hkDataStore.CheckAssetChanges(true);
				foreach (hkSourceControlData sd in onServerNodes)
				{
					if (sd.ShortFileName.EndsWith(".hkp"))
					{
						Cursor oldCursor = Cursor.Current;
						Cursor.Current = Cursors.WaitCursor;
						hkDataStore.LoadProject(sd.LongFileName, false);
						Cursor.Current = oldCursor;
						break;
					}
				}
			}

			Cursor.Current = tempCursor;
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			Cursor tempCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			List<hkSourceControlData> sourceControlDataNodes = GetSourceControlDataNodes();

			// All selected nodes go to AddFile. On success the view and the explorer icons are
			// refreshed, just as after a check-out.
			bool success = hkSourceControlSystem.AddFile(sourceControlDataNodes);
			if (success)
			{
				Populate();

				// refresh source control icons in explorer window
				hkMessagePump.Send(this, "RefreshSourceControlIcons", false, null, null);
			}

			Cursor.Current = tempCursor;
		}

		private void versionHistoryDataGrid_SelectionChanged(object sender, EventArgs e)
		{
			// Selection changes made while a view is being built are ignored, so only user clicks
			// update the remembered row and the sync button.
			if (m_initializing) { return; }
			if (versionHistoryDataGrid.SelectedRows.Count > 0)
			{
				m_selectedVersionIdx = versionHistoryDataGrid.SelectedRows[0].Index;
				// Rows marked PREBRANCH disable Get Selected Version, since their column-0 text
				// cannot be parsed as a version number.
				if (versionHistoryDataGrid.SelectedRows[0].Cells[0].Value.ToString().Contains("PREBRANCH"))
				{
					// We don't want to deal with prebranch versions
					syncToVersionButton.Enabled = false;
				}
				else
				{
					syncToVersionButton.Enabled = true;
				}
			}
		}

		#endregion

		private void checkinButton_Click(object sender, EventArgs e)
		{
			// submit through the custom changelist submit form
			hkSourceControlSubmitForm changelistSubmitForm = new hkSourceControlSubmitForm();
			// The submit dialog receives every selected node. A true result triggers the same
			// repopulate and icon refresh as the other actions.
			bool success = changelistSubmitForm.DoDialog(GetSourceControlDataNodes());

			if (success)
			{
				Populate();

				// refresh source control icons in explorer window
				hkMessagePump.Send(this, "RefreshSourceControlIcons", false, null, null);
			}
		}

		// Our Source Control Option
		protected hkSourceControlData GetSourceControlDataNode() { return m_nodeRef.QuickDeref(0) as hkSourceControlData; }
		protected List<hkSourceControlData> GetSourceControlDataNodes() { return GetNodes<hkSourceControlData>(); }
	}
}
