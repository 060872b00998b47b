// Stand-in for Infragistics.Win.Misc.UltraLabel (commercial, not served by any registry here):
// a WinForms Label that takes its Appearance's background and a flat or standard look.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// A caption beside an editor.
	/// </summary>
	public class UltraLabel : Label
	{
		private Appearance appearance = new Appearance();
		private DefaultableBoolean useFlatMode = DefaultableBoolean.Default;

		/// <summary>
		/// The background colour.
		/// </summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				value.ApplyBackColor(this);
			}
		}

		/// <summary>
		/// True draws the label flat; False and Default the standard way.
		/// </summary>
		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set
			{
				this.useFlatMode = value;
				this.FlatStyle = value == DefaultableBoolean.True ? FlatStyle.Flat : FlatStyle.Standard;
			}
		}
	}
}
