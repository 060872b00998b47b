// Stand-in for Infragistics.Win.Appearance (commercial, not served by any registry here):
// only the members the VMGold screens use, applied by the stand-in controls beside it.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The colours a control takes, enabled and disabled.
	/// </summary>
	public class Appearance
	{
		/// <summary>
		/// Background colour; Color.Empty leaves the control's own.
		/// </summary>
		public Color BackColor { get; set; }

		/// <summary>
		/// Colour of the control's border.
		/// </summary>
		public Color BorderColor { get; set; }

		/// <summary>
		/// Background colour while the control is disabled.
		/// </summary>
		public Color BackColorDisabled { get; set; }

		/// <summary>
		/// Text colour while the control is disabled.
		/// </summary>
		public Color ForeColorDisabled { get; set; }

		/// <summary>
		/// Gives a control the background colour, when one is set.
		/// </summary>
		internal void ApplyBackColor(Control control)
		{
			if (!this.BackColor.IsEmpty)
				control.BackColor = this.BackColor;
		}
	}

	/// <summary>
	/// A boolean that can also be left to its default.
	/// </summary>
	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}
}
