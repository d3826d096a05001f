/*
 * The bar at the top of a scratch pad: its title, the name of the shown node and the
 * navigation buttons.
 */
using System.Windows.Forms;

namespace LanroRen
{
	//----------------------------------------------------------------------------
	// hkScratchPadBar
	//----------------------------------------------------------------------------
	public class hkScratchPadBar : UserControl
	{
		Label m_title = new Label { Left = 4, Top = 14, Width = 150 };
		/// <summary>
		/// The bar attaches no handlers, so the owner wires the buttons and fills the name box.
		/// </summary>
		public TextBox NameTextBox { get; } = new TextBox { Left = 160, Top = 11, Width = 240 };
		public Button ParentButton { get; } = new Button { Text = "Parent" };
		public Button BackButton { get; } = new Button { Text = "Back" };
		public Button ForwardButton { get; } = new Button { Text = "Forward" };
		public Button SelectNextButton { get; } = new Button { Text = "Next" };
		public Button ShowAllButton { get; } = new Button { Text = "All" };
		public Button NotesButton { get; } = new Button { Text = "Notes" };

		/// <summary>
		/// The property reads and writes the label's text directly, so the title is held only by
		/// the label.
		/// </summary>
		public string TitleString { get { return m_title.Text; } set { m_title.Text = value; } }

		public hkScratchPadBar()
		{
			Controls.AddRange(new Control[] { m_title, NameTextBox });
			// Buttons start right of the name box, which ends at 400. Each step is 64 pixels, a
			// width of 60 plus a 4-pixel gap, so the sixth button spans 730 to 790.
			int x = 410;
			foreach (Button b in new[] { ParentButton, BackButton, ForwardButton, SelectNextButton, ShowAllButton, NotesButton })
			{
				b.SetBounds(x, 10, 60, 23);
				Controls.Add(b);
				x += 64;
			}
		}
	}
}
