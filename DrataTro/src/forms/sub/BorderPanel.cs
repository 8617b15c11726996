/*
 * Panel that draws a rectangular border in a chosen colour and width on top of its normal
 * painting. Setting either property invalidates the panel, so the border is repainted at once.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DrataTro.forms.sub
{
	class BorderPanel:Panel
	{
		#region instance variable
		//Private Instance Variables
		private Color mybordercolor;
		private int borderwidth;
		#endregion

		#region Constructor
		/// <summary>
		/// Defaults to a 1-pixel black border.
		/// </summary>
		public BorderPanel():base()
		{
			//Initialize Default Settings
			borderwidth = 1;
			mybordercolor = Color.Black;
		}

		public BorderPanel(Color bordercolor, int borderwidth)
		  : base()
		{
			//Initialize user defined settings
			this.borderwidth = borderwidth;
			mybordercolor = bordercolor;
		}
		#endregion

		#region Public Properties
		public Color Bordercolor
		{
			set { mybordercolor = value; Invalidate(); }
			get { return mybordercolor; }
		}

		public int BorderWidth
		{
			set { borderwidth = value; Invalidate(); }
			get { return borderwidth; }
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			//Init
			base.OnPaint(e);
			Graphics g = e.Graphics;

			//Draw Border
			Pen p = new Pen(mybordercolor, borderwidth);
			// The pen is centred on the outline, so the rectangle is shifted by half the width and
			// shrunk by the full width to keep the stroke inside the panel. For example, width 4
			// on a 100x50 panel draws at (2,2) with size 96x46, and the stroke covers 0 to 100.
			g.DrawRectangle(p, borderwidth / 2, borderwidth / 2,
			  this.Width - borderwidth,
			  this.Height - borderwidth);
			p.Dispose();
		}//On Paint
	}
}
