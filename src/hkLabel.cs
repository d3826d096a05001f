/*
 * A Label drawn with a one-pixel border in BorderColor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LanroRen.CustomControls
{
	//----------------------------------------------------------------------------
	// hkLabel
	//----------------------------------------------------------------------------
	public class hkLabel : Label
	{
		public Color BorderColor { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// The border is drawn after base.OnPaint so the label's own painting cannot cover it,
			// and it follows ClientRectangle, the inner edge of the client area.
			ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
		}
	}
}
