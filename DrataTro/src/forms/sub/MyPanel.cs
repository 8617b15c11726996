using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrataTro.forms.sub
{
	/// <summary>
	/// Summary description for MyPanel.
	/// </summary>
	public class MyPanel : UserControl
	{

		#region instance variable
		//Private Instance Variables
      private Color mybordercolor;
      /// <summary>
      /// Width in pixels of the border drawn in OnPaint; it defaults to 1.
      /// </summary>
      private int borderwidth;
      #endregion
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public MyPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

         //Initialize Default Settings
         borderwidth = 1;
         mybordercolor = Color.Black;
      }


      /// <summary>
      /// Calls InitializeComponent too, so this constructor gets the same designer font and size as
      /// the default one.
      /// </summary>
      public MyPanel(Color bordercolor, int borderwidth) : base()
      {
         //Initialize user defined settings
         InitializeComponent();
         this.borderwidth = borderwidth;
         mybordercolor = bordercolor;
      }


		#region Public Properties
		public Color Bordercolor
		{
			set{this.mybordercolor = value; Invalidate();}
			get{return mybordercolor;}
		}
		
		public int BorderWidth
		{
			set{borderwidth = value; Invalidate();}
			get{return borderwidth;}
		}
		#endregion


		/// <summary>
		/// Draws over whatever base.OnPaint painted, so the border always stays on top of the
		/// background.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			//Init
			base.OnPaint (e);
			Graphics g = e.Graphics;

			//Draw Border
			Pen p = new Pen(mybordercolor, borderwidth);
			// The offset is integer division, so odd widths round down; with width 3 the rectangle
			// starts at 1,1 and is 3 pixels smaller than the control.
			g.DrawRectangle(p, borderwidth/2, borderwidth/2,
			  this.Width - borderwidth,
			  this.Height - borderwidth);
			p.Dispose();
		}//On Paint


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         this.SuspendLayout();
			// 
			// MyPanel
			// 
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.SystemColors.Control;
         this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Name = "MyPanel";
         this.Size = new System.Drawing.Size(101, 26);
         this.ResumeLayout(false);
      }
      #endregion

   }
}
