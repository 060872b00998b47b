// Stand-in for Infragistics.Win.Misc.UltraGroupBox (commercial, not served by any registry here):
// a WinForms Panel that paints its Appearance's colours in the chosen border style.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// How the group box draws its border.
	/// </summary>
	public enum GroupBoxBorderStyle
	{
		RoundedSolid,
		BoxElement,
		RoundedCompact
	}

	/// <summary>
	/// A container with a coloured border around its controls.
	/// </summary>
	public class UltraGroupBox : Panel, ISupportInitialize
	{
		private Appearance appearance = new Appearance();
		private GroupBoxBorderStyle borderStyle = GroupBoxBorderStyle.RoundedSolid;

		/// <summary>
		/// The background and border colours.
		/// </summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				value.ApplyBackColor(this);
				this.Invalidate();
			}
		}

		/// <summary>
		/// The border's shape.
		/// </summary>
		public new GroupBoxBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.Invalidate(); }
		}

		/// <summary>
		/// Whether the application's style library may restyle the box; there is none here.
		/// </summary>
		public bool UseAppStyling { get; set; }

		/// <summary>
		/// Starts the designer's initialization.
		/// </summary>
		public void BeginInit() { }

		/// <summary>
		/// Ends the designer's initialization.
		/// </summary>
		public void EndInit() { }

		/// <summary>
		/// Paints the border: square for BoxElement, with rounded corners otherwise.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle bounds = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
			Color color = this.appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : this.appearance.BorderColor;
			using (Pen pen = new Pen(color))
			{
				if (this.borderStyle == GroupBoxBorderStyle.BoxElement)
				{
					e.Graphics.DrawRectangle(pen, bounds);
					return;
				}
				int diameter = this.borderStyle == GroupBoxBorderStyle.RoundedCompact ? 6 : 10;
				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddArc(bounds.Left, bounds.Top, diameter, diameter, 180, 90);
					path.AddArc(bounds.Right - diameter, bounds.Top, diameter, diameter, 270, 90);
					path.AddArc(bounds.Right - diameter, bounds.Bottom - diameter, diameter, diameter, 0, 90);
					path.AddArc(bounds.Left, bounds.Bottom - diameter, diameter, diameter, 90, 90);
					path.CloseFigure();
					e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					e.Graphics.DrawPath(pen, path);
				}
			}
		}
	}
}
