using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Bralerio.Windows.Forms.InfragisticsExtended;
using Bralerio.Windows.Forms.VMGold;
using Xunit;

namespace VMGold.Tests
{
	/// <summary>
	/// The program's start: VMGold.exe &lt;screen&gt;.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void AnUnknownScreenPrintsTheFiveNamesAndFails()
		{
			TextWriter error = Console.Error;
			StringWriter printed = new StringWriter();
			Console.SetError(printed);
			try
			{
				Assert.NotEqual(0, Program.Main(new[] { "PriceMaster" }));
			}
			finally
			{
				Console.SetError(error);
			}
			foreach (string screen in new[] { "CategoryMaster", "DepartmentMaster", "DesignationMaster", "RatingMaster", "SalesChannelGroup" })
				Assert.Contains(screen, printed.ToString());
		}

		[Fact]
		public void AScreenOpensOnItsFirstStoredRecord()
		{
			ScreenDriver.Run(() =>
			{
				ScreenDriver.Database.ExecuteNonQuery("INSERT INTO Rating (RatiCode, Description) VALUES (@p0, @p1), (@p2, @p3)", "A", "EXCELLENT", "B", "GOOD");
				string shown = null;
				EventHandler close = (sender, e) =>
				{
					// An error shown on loading is answered too, so that the run ends.
					foreach (UltraMessageBox box in Application.OpenForms.OfType<UltraMessageBox>().ToArray())
						((Button)box.AcceptButton).PerformClick();
					BaseDataEntryForm screen = Application.OpenForms.OfType<BaseDataEntryForm>().FirstOrDefault();
					if (screen == null)
						return;
					// Once the screen has loaded, the first idle reads what it shows and ends the run;
					// ExitThread ends it even when a load error left a nested loop running.
					shown = shown ?? screen.Controls.Find("utxtRatingID", true).Single().Text + " " + screen.Controls.Find("utxtRatingDescription", true).Single().Text;
					Application.ExitThread();
				};
				Application.Idle += close;
				try
				{
					Assert.Equal(0, Program.Main(new[] { "RatingMaster" }));
				}
				finally
				{
					Application.Idle -= close;
				}
				Assert.Equal("A EXCELLENT", shown);
			});
		}
	}
}
