// Stand-in for Infragistics.Win.UltraWinEditors.UltraTextEditor (commercial, not served by any
// registry here): a WinForms TextBox whose Value follows its text, raising ValueChanged.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A single-line text editor.
	/// </summary>
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private Appearance appearance = new Appearance();

		/// <summary>
		/// Raised when the value changes, whether typed or set in code.
		/// </summary>
		public event EventHandler ValueChanged;

		/// <summary>
		/// The colours used while the editor is disabled.
		/// </summary>
		public Appearance Appearance
		{
			get { return this.appearance; }
			set { this.appearance = value; this.ApplyAppearance(); }
		}

		/// <summary>
		/// Whether text wider than the box is marked; the text box scrolls it instead here.
		/// </summary>
		public bool ShowOverflowIndicator { get; set; }

		/// <summary>
		/// The editor's value: its text.
		/// </summary>
		[Browsable(false)]
		public object Value
		{
			get { return this.Text; }
			set { this.Text = Convert.ToString(value); }
		}

		/// <summary>
		/// Starts the designer's initialization.
		/// </summary>
		public void BeginInit() { }

		/// <summary>
		/// Ends the designer's initialization.
		/// </summary>
		public void EndInit() { }

		/// <summary>
		/// Raises TextChanged, then ValueChanged.
		/// </summary>
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (this.ValueChanged != null)
				this.ValueChanged(this, e);
		}

		/// <summary>
		/// Switches to the disabled colours, or back, when the editor or its container is disabled.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			this.ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			bool disabled = !this.Enabled;
			this.BackColor = disabled && !this.appearance.BackColorDisabled.IsEmpty ? this.appearance.BackColorDisabled : SystemColors.Window;
			this.ForeColor = disabled && !this.appearance.ForeColorDisabled.IsEmpty ? this.appearance.ForeColorDisabled : SystemColors.WindowText;
		}
	}
}
