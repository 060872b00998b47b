using Infragistics.Win.UltraWinEditors;

namespace Bralerio.Windows.Forms.InfragisticsExtended
{
	/// <summary>
	/// The program's text editor on the data-entry screens.
	/// </summary>
	public class UltraTextBoxEx : UltraTextEditor
	{
	}
}
