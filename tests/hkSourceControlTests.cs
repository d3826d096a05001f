/*
 * Runs the editor's views and actions through the program as it is started: a copy of the
 * sample depot, the main window, its file list and the editor's own buttons. Modal dialogs are
 * answered from a timer.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using NUnit.Framework;
using LanroRen.Stubs;

namespace LanroRen.Tests
{
	//----------------------------------------------------------------------------
	// hkSourceControlTests
	//----------------------------------------------------------------------------
	[TestFixture, Apartment(ApartmentState.STA)]
	public class hkSourceControlTests
	{
		string m_root;
		hkMainForm m_form;
		hkSourceControlEditor m_editor;

		[SetUp]
		public void Start()
		{
			// Each test gets its own copy of the sample under a fresh temp folder, so one test's
			// actions cannot reach the next.
			m_root = Path.Combine(Path.GetTempPath(), "lanroren-" + Guid.NewGuid().ToString("N"));
			CopyFolder(Path.Combine(TestContext.CurrentContext.TestDirectory, "../../../../stubs/sample"), m_root);
			// hkSourceControlSystem is static, so it must be connected to the copy before the form
			// is built, because the form's constructor lists the workspace files.
			hkSourceControlSystem.Connect(Depot(""), Workspace(""), "dev");
			m_form = new hkMainForm();
			// Showing the form makes child Visible values meaningful, since a child reports false
			// while its parent window is hidden.
			m_form.Show();
			m_editor = Field<hkSourceControlEditor>(m_form, "m_editor");
		}

		[TearDown]
		public void Stop()
		{
			// Disposing the form takes it off the message pump before its folder is deleted.
			m_form.Dispose();
			Directory.Delete(m_root, true);
		}

		//---------------------------------------------------------------------------- helpers

		static void CopyFolder(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string f in Directory.GetFiles(from)) { File.Copy(f, Path.Combine(to, Path.GetFileName(f))); }
			foreach (string d in Directory.GetDirectories(from)) { CopyFolder(d, Path.Combine(to, Path.GetFileName(d))); }
		}

		string Depot(string file) { return Path.Combine(m_root, "depot", file); }
		string Workspace(string file) { return Path.Combine(m_root, "workspace", file); }

		static T Field<T>(object o, string name)
		{
			// The loop walks up the base types because GetField with NonPublic does not return
			// private fields declared on a base class.
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
				if (fi != null) { return (T)fi.GetValue(o); }
			}
			throw new MissingFieldException(name);
		}

		T Editor<T>(string name) { return Field<T>(m_editor, name); }
		DataGridView Grid { get { return Editor<DataGridView>("versionHistoryDataGrid"); } }
		/// <summary>
		/// Every cell must hold a value, because ToString on a null Value throws.
		/// </summary>
		string[] Cells(int column) { return Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray(); }
		string[] EditedBy { get { return Editor<ListBox>("editedByListBox").Items.Cast<object>().Select(o => o.ToString()).ToArray(); } }
		string LocalVersion { get { return Editor<Label>("localVersionNumber").Text; } }

		ListView FileList { get { return Field<ListView>(m_form, "m_fileList"); } }
		/// <summary>
		/// Rows are matched on the depot name with '/' separators, e.g. "models/rock.obj". First
		/// throws when no row matches.
		/// </summary>
		ListViewItem Item(string file) { return FileList.Items.Cast<ListViewItem>().First(i => i.Text == file); }
		string Mark(string file) { return Item(file).SubItems[1].Text; }

		// Selects the named files in the main window's list one after another, as a user does
		void Select(params string[] files)
		{
			// Each Selected = true raises SelectedIndexChanged, so the editor sees the selection
			// grow one file at a time. Clearing first makes the selection exactly the named files.
			FileList.SelectedItems.Clear();
			foreach (string file in files) { Item(file).Selected = true; }
			// Lets queued window messages run before the test reads the editor.
			Application.DoEvents();
		}

		void PickRow(int row) { Grid.CurrentCell = Grid.Rows[row].Cells[0]; }

		/// <summary>
		/// When a handler opens a modal dialog, PerformClick blocks until that dialog closes, so
		/// Answer must be armed before the click.
		/// </summary>
		void Click(string button) { Editor<Button>(button).PerformClick(); }

		// Answers the modal dialogs that the next click opens, one step for each form found by name.
		// A step runs after its tick, so the timer goes on ticking inside a dialog that it opens.
		void Answer(params KeyValuePair<string, Action<Form>>[] steps)
		{
			Queue<KeyValuePair<string, Action<Form>>> queue = new Queue<KeyValuePair<string, Action<Form>>>(steps);
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// The timer disposes itself once every step has run.
				if (queue.Count == 0) { timer.Dispose(); return; }
				// LastOrDefault picks the most recently opened match, which is the topmost one
				// when the same name is open twice.
				Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Name == queue.Peek().Key || o.GetType().Name == queue.Peek().Key);
				// The step is posted rather than run inside Tick, so a step that closes or opens a
				// dialog does not hold up the handler. Later ticks then run inside that dialog's
				// modal loop.
				if (f != null) { Action<Form> step = queue.Dequeue().Value; f.BeginInvoke(step, f); }
			};
			timer.Start();
		}

		static KeyValuePair<string, Action<Form>> On(string form, Action<Form> step) { return new KeyValuePair<string, Action<Form>>(form, step); }
		static void Press(Form f, string button) { Field<Button>(f, button).PerformClick(); }

		// Submits a new version of a file as another user, so the depot's head moves past the view
		void SubmitAsAlice(string file, string content)
		{
			// Alice gets her own workspace folder, and so her own client row in have.txt. She
			// shares only the depot with "dev".
			string aliceWorkspace = Path.Combine(m_root, "alice");
			hkDepotServer alice = new hkDepotServer(Depot(""), aliceWorkspace, "alice");
			// Edit refuses a file the workspace does not have, so Alice syncs the head first.
			alice.Sync(file, alice.Head(file));
			alice.Edit(file);
			File.WriteAllText(alice.LocalPath(file), content);
			// The new version is head plus one, e.g. 4 for scene.hkp, while the grid opened
			// earlier still lists 3, 2 and 1.
			Assert.That(alice.Submit(new List<string> { file }, "Alice's change"), Is.GreaterThan(0));
		}

		//---------------------------------------------------------------------------- views and actions

		[Test]
		public void SingleFileViewShowsVersionEditorsAndHistory()
		{
			Select("scene.hkp");
			Assert.That(Editor<hkScratchPadBar>("scratchPadBar").NameTextBox.Text, Is.EqualTo("scene.hkp"));
			// scene.hkp is expected at local version 2 of head 3. Rows run newest first, and the
			// local row carries "*" and a yellow background.
			Assert.That(LocalVersion, Is.EqualTo("2"));
			Assert.That(EditedBy, Is.EqualTo(new[] { "No users are currently editing this file" }));
			Assert.That(Cells(0), Is.EqualTo(new[] { "3", "2*", "1" }));
			Assert.That(Cells(4), Is.EqualTo(new[] { "9", "6", "4" }));
			Assert.That(Cells(5)[0], Is.EqualTo("Add the rock field"));
			Assert.That(Grid.Rows[1].DefaultCellStyle.BackColor, Is.EqualTo(Color.Yellow));

			Select("notes.txt");
			// A file with no depot history shows one "N/A" row and the not-in-depot text instead
			// of a list of editors.
			Assert.That(Cells(0), Is.EqualTo(new[] { "N/A" }));
			Assert.That(EditedBy, Is.EqualTo(new[] { "File does not exist in depot" }));
			Assert.That(Editor<Button>("addButton").Enabled, Is.True);
		}

		[Test]
		public void MultiFileViewEnablesActionsByBucket()
		{
			// notes.txt is only local and scene.hkp is in the depot, so Check Out and Add are both
			// enabled. Undo and Check In stay off because neither file is opened.
			Select("notes.txt", "scene.hkp");
			Assert.That(Editor<hkScratchPadBar>("scratchPadBar").NameTextBox.Text, Is.EqualTo("Multiple Files Selected"));
			Assert.That(Grid.Visible, Is.False);
			Assert.That(Editor<Button>("checkOutButton").Enabled, Is.True);
			Assert.That(Editor<Button>("addButton").Enabled, Is.True);
			Assert.That(Editor<Button>("undoCheckOutButton").Enabled, Is.False);
			Assert.That(Editor<Button>("checkinButton").Enabled, Is.False);
		}

		[Test]
		public void GetLatestSyncsToHeadAndReloadsTheProject()
		{
			Select("scene.hkp");
			Click("syncToHeadButton");
			// The expected content is read from the depot copy of version 3, so the test holds
			// whatever the sample contains.
			string head = File.ReadAllText(Depot("scene.hkp/3"));
			Assert.That(File.ReadAllText(Workspace("scene.hkp")), Is.EqualTo(head));
			Assert.That(LocalVersion, Is.EqualTo("3"));
			Assert.That(Cells(0), Is.EqualTo(new[] { "3*", "2", "1" }));
			// Syncing a .hkp file is expected to reload hkDataStore's project from the new
			// content.
			Assert.That(hkDataStore.ProjectData, Is.EqualTo(head));
		}

		[Test]
		public void GetSelectedVersionSyncsThePickedRow()
		{
			Select("scene.hkp");
			// With three rows listed newest first, row 2 is version 1.
			PickRow(2);
			Click("syncToVersionButton");
			Assert.That(File.ReadAllText(Workspace("scene.hkp")), Is.EqualTo(File.ReadAllText(Depot("scene.hkp/1"))));
			Assert.That(LocalVersion, Is.EqualTo("1"));
			Assert.That(Cells(0), Is.EqualTo(new[] { "3", "2", "1*" }));
		}

		[Test]
		public void NewerHeadAsksAndLatestSyncsToIt()
		{
			Select("scene.hkp");
			// Alice's submit makes head 4 while the grid still lists 3, 2, 1. The editor is
			// expected to notice this and ask through the mismatch dialog.
			SubmitAsAlice("scene.hkp", "scene v4");
			PickRow(0);
			Answer(On("hkSourceControlRevisionMismatchForm", f => Press(f, "latestButton")));
			Click("syncToVersionButton");
			Assert.That(File.ReadAllText(Workspace("scene.hkp")), Is.EqualTo("scene v4"));
			// Answering "latest" syncs to 4, and the grid reloads with four rows.
			Assert.That(Cells(0), Is.EqualTo(new[] { "4*", "3", "2", "1" }));
		}

		[Test]
		public void CheckOutOpensForEditAndRefreshesMarks()
		{
			Select("scene.hkp");
			Click("checkOutButton");
			Assert.That(Mark("scene.hkp"), Is.EqualTo("edit"));
			Assert.That(EditedBy, Is.EqualTo(new[] { "dev" }));
			Assert.That(Editor<Button>("undoCheckOutButton").Enabled, Is.True);
		}

		[Test]
		public void UndoRevertsEditsAndDropsAdds()
		{
			Select("scene.hkp");
			Click("checkOutButton");
			// This local change must be thrown away by the undo, which brings the head content
			// back.
			File.WriteAllText(Workspace("scene.hkp"), "local change");
			Select("notes.txt");
			Click("addButton");

			// One undo on a mixed selection reverts the edit to head and only forgets the add.
			// notes.txt keeps its local file and goes back to "?".
			Select("notes.txt", "scene.hkp");
			Click("undoCheckOutButton");
			string head = File.ReadAllText(Depot("scene.hkp/3"));
			Assert.That(File.ReadAllText(Workspace("scene.hkp")), Is.EqualTo(head));
			Assert.That(hkDataStore.ProjectData, Is.EqualTo(head));
			Assert.That(Mark("scene.hkp"), Is.EqualTo(""));
			Assert.That(Mark("notes.txt"), Is.EqualTo("?"));
		}

		[Test]
		public void AddOpensTheFileForAdd()
		{
			Select("notes.txt");
			Click("addButton");
			Assert.That(Mark("notes.txt"), Is.EqualTo("add"));
			Assert.That(Editor<Button>("checkinButton").Enabled, Is.True);
			Assert.That(Editor<Button>("addButton").Enabled, Is.False);
		}

		[Test]
		public void CheckInSubmitsOneChangelist()
		{
			Select("models/rock.obj");
			Click("checkOutButton");
			Select("notes.txt");
			Click("addButton");

			Select("notes.txt", "models/rock.obj");
			// The description must not be blank, or the depot refuses the submit.
			Answer(On("hkSourceControlSubmitForm", f => { Field<TextBox>(f, "descriptionTextBox").Text = "Rock and notes"; Press(f, "submitButton"); }));
			Click("checkinButton");
			Assert.That(Mark("notes.txt"), Is.EqualTo(""));
			Assert.That(Mark("models/rock.obj"), Is.EqualTo(""));

			Select("models/rock.obj");
			// rock.obj's head was 2, so the submit makes version 3 and the workspace has it.
			// Changelist 10 is one past the highest changelist anywhere in the depot.
			Assert.That(Cells(0)[0], Is.EqualTo("3*"));
			Assert.That(Cells(4)[0], Is.EqualTo("10"));
			Assert.That(Cells(5)[0], Is.EqualTo("Rock and notes"));
			// Alice's open-for-edit record on rock.obj stays, because a submit drops only the
			// submitting user's record.
			Assert.That(EditedBy, Is.EqualTo(new[] { "alice" }));
			Select("notes.txt");
			// New file notes.txt starts at version 1 in the same changelist 10.
			Assert.That(Cells(0), Is.EqualTo(new[] { "1*" }));
			Assert.That(Cells(4), Is.EqualTo(new[] { "10" }));
		}

		[Test]
		public void DataChangeKeepsThePickedRowAndANewSelectionForgetsIt()
		{
			Select("scene.hkp");
			PickRow(2);
			// The cell is changed by hand so the test can tell whether DataChange rebuilds the
			// rows from the node.
			Grid.Rows[0].Cells[5].Value = "stale";
			// The write changes the file's size or write time, so CheckAssetChanges reports a
			// change and sends DataChange.
			File.WriteAllText(Workspace("notes.txt"), "changed on disk");
			Assert.That(hkDataStore.CheckAssetChanges(true), Is.True);
			Assert.That(Cells(5)[0], Is.EqualTo("Add the rock field"));
			Assert.That(Grid.CurrentCell.RowIndex, Is.EqualTo(2));

			// Selecting another file and coming back counts as a new selection, which resets the
			// picked version to -1.
			Select("notes.txt");
			Select("scene.hkp");
			Assert.That(Editor<int>("m_selectedVersionIdx"), Is.EqualTo(-1));
		}

		//---------------------------------------------------------------------------- rules

		[Test]
		public void PrebranchRowsAreGrayAndCannotBeSynced()
		{
			Select("textures/grass.txt");
			// grass.txt's own versions 2 and 1 come first, then its prebranch rows. The prebranch
			// 3 is skipped by Head, so the head is 2.
			Assert.That(Cells(0), Is.EqualTo(new[] { "2*", "1", "3 PREBRANCH", "2 PREBRANCH", "1 PREBRANCH" }));
			Assert.That(Grid.Rows[2].DefaultCellStyle.ForeColor, Is.EqualTo(Color.Gray));
			PickRow(3);
			// A prebranch row cannot be synced, and a DataChange must not re-enable the button
			// while that row is picked.
			Assert.That(Editor<Button>("syncToVersionButton").Enabled, Is.False);
			File.WriteAllText(Workspace("notes.txt"), "changed on disk");
			hkDataStore.CheckAssetChanges(true);
			Assert.That(Editor<Button>("syncToVersionButton").Enabled, Is.False);
			PickRow(1);
			Assert.That(Editor<Button>("syncToVersionButton").Enabled, Is.True);

			Select("models/rock.obj");
			Assert.That(EditedBy, Is.EqualTo(new[] { "alice" }));
		}

		[Test]
		public void SelectedAnswerAndTheLocalRowSyncOnlyWhatWasPicked()
		{
			Select("scene.hkp");
			SubmitAsAlice("scene.hkp", "scene v4");
			PickRow(0);
			// Answering "selected" syncs the picked version 3, not the new head 4, and the grid
			// keeps only versions 1 to 3.
			Answer(On("hkSourceControlRevisionMismatchForm", f => Press(f, "selectedButton")));
			Click("syncToVersionButton");
			Assert.That(File.ReadAllText(Workspace("scene.hkp")), Is.EqualTo(File.ReadAllText(Depot("scene.hkp/3"))));
			Assert.That(LocalVersion, Is.EqualTo("3"));
			Assert.That(Cells(0), Is.EqualTo(new[] { "3*", "2", "1" }));

			File.WriteAllText(Workspace("scene.hkp"), "untouched");
			PickRow(0);
			Answer(On("hkSourceControlRevisionMismatchForm", f => Press(f, "selectedButton")));
			Click("syncToVersionButton");
			// Version 3 is already the local version, so syncing the picked local row is expected
			// to leave the local change in place.
			Assert.That(File.ReadAllText(Workspace("scene.hkp")), Is.EqualTo("untouched"));
		}

		[Test]
		public void EmptyDescriptionIsRefusedAndTheDialogStaysOpen()
		{
			Select("notes.txt");
			Click("addButton");
			bool stayedOpen = false;
			// The three steps come in order: submit with an empty description, close the refusal
			// box, then find the submit dialog still open and cancel it.
			Answer(On("hkSourceControlSubmitForm", f => Press(f, "submitButton")),
				On("MessageBoxForm", f => f.Close()),
				On("hkSourceControlSubmitForm", f => { stayedOpen = true; Press(f, "cancelButton"); }));
			Click("checkinButton");
			Assert.That(stayedOpen, Is.True);
			Assert.That(Mark("notes.txt"), Is.EqualTo("add"));
			// No depot folder for notes.txt shows nothing was submitted.
			Assert.That(Directory.Exists(Depot("notes.txt")), Is.False);
		}

		[Test]
		public void GetLatestOnSeveralFilesSyncsThoseInTheDepot()
		{
			Select("scene.hkp", "notes.txt");
			Click("syncToHeadButton");
			Assert.That(File.ReadAllText(Workspace("scene.hkp")), Is.EqualTo(File.ReadAllText(Depot("scene.hkp/3"))));
			// notes.txt has no depot head, so only scene.hkp is synced, and the loaded project is
			// expected to be scene.hkp.
			Assert.That(hkDataStore.ProjectPath, Is.EqualTo(Workspace("scene.hkp")));
		}
	}
}
