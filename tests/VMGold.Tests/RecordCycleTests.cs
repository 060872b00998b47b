/*
 * Runs each of the five master screens through ScreenDriver, with an emptied database and a UI
 * thread of its own, and checks the table after toolbar actions. The Masters table describes each
 * screen, and the helpers Enter, Add and AssertStored read from it, so Fields, Columns, Values and
 * Edited must line up index by index. Delete tests queue message-box answers before clicking,
 * because the driver's timer answers boxes in queue order. Other tests cover refused blank fields,
 * browsing order, the record shown after each delete, and Cancel.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VMGold.Tests
{
	/// <summary>
	/// The record cycle on each master screen, checked in the database.
	/// </summary>
	public class RecordCycleTests
	{
		/// <summary>
		/// Stamp names the column that must hold ScreenDriver.UserID, or is null where none is
		/// checked; Prompts is how many message boxes one Delete raises.
		/// </summary>
		private sealed class Master
		{
			public string Table, Stamp;
			public int Prompts;
			public string[] Fields, Columns, Values, Edited;
		}

		/// <summary>
		/// Each key is the screen's class name, which ScreenDriver looks up in the VMGold forms
		/// namespace.
		/// </summary>
		private static readonly Dictionary<string, Master> Masters = new Dictionary<string, Master>
		{
			["CategoryMaster"] = new Master { Table = "Category", Prompts = 1, Fields = new[] { "ulDescrpttxt" }, Columns = new[] { "Description" }, Values = new[] { "Gold" }, Edited = new[] { "Platinum" } },
			["DepartmentMaster"] = new Master { Table = "Department", Stamp = "UserID", Prompts = 3, Fields = new[] { "utxtDepartment" }, Columns = new[] { "DeptName" }, Values = new[] { "Sales" }, Edited = new[] { "Marketing" } },
			["DesignationMaster"] = new Master { Table = "Designation", Stamp = "ModiBy", Prompts = 3, Fields = new[] { "utxtDesignation" }, Columns = new[] { "DesiName" }, Values = new[] { "Manager" }, Edited = new[] { "Director" } },
			["RatingMaster"] = new Master { Table = "Rating", Stamp = "ModiBy", Prompts = 1, Fields = new[] { "utxtRatingID", "utxtRatingDescription" }, Columns = new[] { "RatiCode", "Description" }, Values = new[] { "A", "EXCELLENT" }, Edited = new[] { "B", "GOOD" } },
			["SalesChannelGroup"] = new Master { Table = "SalesChannelGroup", Prompts = 1, Fields = new[] { "utxtSalesChanGroupCode", "utxtSalesChanGroupDesc" }, Columns = new[] { "SaleChanGrouCode", "SaleChanGrouDesc" }, Values = new[] { "DIR", "Direct" }, Edited = new[] { "AGT", "Agents" } },
		};

		public static IEnumerable<object[]> Screens
		{
			// Each key becomes a one-argument row, so every theory runs once per screen.
			get { return Masters.Keys.Select(screen => new object[] { screen }); }
		}

		private static void Enter(ScreenDriver screen, Master master, string[] values)
		{
			// Loops over values, not Fields, so values must never be longer than Fields.
			for (int i = 0; i < values.Length; i++)
				screen.Type(master.Fields[i], values[i]);
		}

		private static void Add(ScreenDriver screen, Master master)
		{
			screen.Click("New");
			Enter(screen, master, master.Values);
			screen.Click("Save");
		}

		private static void AssertStored(Master master, string[] values)
		{
			// Assert.Single requires exactly one stored row, so this only fits tests that hold at
			// most one record.
			DataRow row = Assert.Single(ScreenDriver.Rows(master.Table));
			for (int i = 0; i < values.Length; i++)
				Assert.Equal(values[i], row[master.Columns[i]]);
			if (master.Stamp != null)
				Assert.Equal(ScreenDriver.UserID, row[master.Stamp]);
		}

		private static DialogResult[] YesThenNoAtLast(int prompts)
		{
			// For 3 prompts this gives Yes, Yes, No; for 1 it gives only No, so the final
			// confirmation is always the one refused.
			return Enumerable.Repeat(DialogResult.Yes, prompts - 1).Concat(new[] { DialogResult.No }).ToArray();
		}

		[Theory]
		[MemberData(nameof(Screens))]
		public void AddEditAndDeleteARecord(string screenName)
		{
			Master master = Masters[screenName];
			ScreenDriver.Run(() =>
			{
				using (ScreenDriver screen = new ScreenDriver(screenName))
				{
					Add(screen, master);
					AssertStored(master, master.Values);

					screen.Click("Edit");
					Enter(screen, master, master.Edited);
					screen.Click("Save");
					AssertStored(master, master.Edited);

					// The answers go in before the click, since Click pumps events and the timer
					// answers boxes during it. Checking the count afterwards shows that each
					// queued answer was used.
					screen.Answer(Enumerable.Repeat(DialogResult.Yes, master.Prompts).ToArray());
					screen.Click("Delete");
					Assert.Equal(master.Prompts, screen.Prompts.Count);
					Assert.Empty(ScreenDriver.Rows(master.Table));
				}
			});
		}

		[Theory]
		[InlineData("CategoryMaster", new[] { "Enter valid Category name." })]
		[InlineData("DepartmentMaster", new[] { "Enter valid Department name." })]
		[InlineData("DesignationMaster", new[] { "Enter valid Designation name." })]
		[InlineData("RatingMaster", new[] { "Enter valid Rating Code.", "Enter valid Description." })]
		[InlineData("SalesChannelGroup", new[] { "Enter valid Sales Channel Group Code.", "Enter valid Sales Channel Group Description." })]
		public void BlankFieldsAreRefusedWithTheirMessage(string screenName, string[] messages)
		{
			Master master = Masters[screenName];
			ScreenDriver.Run(() =>
			{
				using (ScreenDriver screen = new ScreenDriver(screenName))
				{
					screen.Click("New");
					// Two spaces stand for a blank entry. Errors are read in Fields order to match
					// the expected messages.
					Enter(screen, master, master.Fields.Select(field => "  ").ToArray());
					screen.Click("Save");
					Assert.Equal(messages, master.Fields.Select(screen.Error));
					Assert.Empty(ScreenDriver.Rows(master.Table));
					// Save still being enabled shows that the refusal left the screen in entry
					// mode.
					Assert.True(screen.Enabled("Save"));

					// Typing into a flagged field clears its marker.
					Enter(screen, master, master.Values);
					Assert.All(master.Fields, field => Assert.Equal("", screen.Error(field)));
				}
			});
		}

		[Theory]
		[MemberData(nameof(Screens))]
		public void ADeleteAnsweredNoKeepsTheRow(string screenName)
		{
			Master master = Masters[screenName];
			ScreenDriver.Run(() =>
			{
				using (ScreenDriver screen = new ScreenDriver(screenName))
				{
					Add(screen, master);

					// Every prompt but the last is answered Yes, so the row must survive and stay
					// on screen.
					screen.Answer(YesThenNoAtLast(master.Prompts));
					screen.Click("Delete");
					Assert.Equal(master.Prompts, screen.Prompts.Count);
					AssertStored(master, master.Values);
					Assert.Equal(master.Values[0], screen.Text(master.Fields[0]));
				}
			});
		}

		[Theory]
		[InlineData("", new[] { "Manager", "Clerk", "Director" })]
		[InlineData("DesiName", new[] { "Clerk", "Director", "Manager" })]
		public void BrowsingWalksTheRecordsInSortOrder(string sortColumn, string[] order)
		{
			ScreenDriver.Run(() =>
			{
				ScreenDriver.Database.ExecuteNonQuery("INSERT INTO Designation (DesiName) VALUES (@p0), (@p1), (@p2)", "Manager", "Clerk", "Director");
				using (ScreenDriver screen = new ScreenDriver("DesignationMaster", sortColumn))
				{
					// Starting text plus six clicks gives seven values. With no sort column,
					// Manager, Clerk, Director: Next twice reaches Director, a third Next stays
					// there, then Previous gives Clerk, First Manager, Last Director.
					List<string> shown = new List<string> { screen.Text("utxtDesignation") };
					foreach (string button in new[] { "Next", "Next", "Next", "Previous", "First", "Last" })
					{
						screen.Click(button);
						shown.Add(screen.Text("utxtDesignation"));
					}
					Assert.Equal(new[] { order[0], order[1], order[2], order[2], order[1], order[0], order[2] }, shown);
				}
			});
		}

		[Fact]
		public void ADeleteShowsTheNextRecordThenThePreviousThenNone()
		{
			ScreenDriver.Run(() =>
			{
				ScreenDriver.Database.ExecuteNonQuery("INSERT INTO Category (Description) VALUES (@p0), (@p1), (@p2)", "Gold", "Silver", "Bronze");
				using (ScreenDriver screen = new ScreenDriver("CategoryMaster"))
				{
					// Next moves from Gold to Silver, so the first delete removes a middle record
					// and the screen shows the one after it, Bronze. Deleting Bronze, the last,
					// shows the previous one, Gold. Deleting Gold empties the screen. Each
					// Category delete raises one prompt, hence three answers.
					screen.Click("Next");
					screen.Answer(DialogResult.Yes, DialogResult.Yes, DialogResult.Yes);
					screen.Click("Delete");
					Assert.Equal("Bronze", screen.Text("ulDescrpttxt"));
					screen.Click("Delete");
					Assert.Equal("Gold", screen.Text("ulDescrpttxt"));
					screen.Click("Delete");
					Assert.Equal("", screen.Text("ulDescrpttxt"));
					Assert.False(screen.Enabled("Delete"));
					Assert.Empty(ScreenDriver.Rows("Category"));
				}
			});
		}

		[Fact]
		public void CancelLeavesTheTableAsItWas()
		{
			ScreenDriver.Run(() =>
			{
				ScreenDriver.Database.ExecuteNonQuery("INSERT INTO Category (Description) VALUES (@p0)", "Gold");
				using (ScreenDriver screen = new ScreenDriver("CategoryMaster"))
				{
					// Cancel is tried after New and again after Edit; both must bring back the
					// stored Gold and leave one row.
					screen.Click("New");
					screen.Type("ulDescrpttxt", "Silver");
					screen.Click("Cancel");
					Assert.Equal("Gold", screen.Text("ulDescrpttxt"));

					screen.Click("Edit");
					screen.Type("ulDescrpttxt", "Silver");
					screen.Click("Cancel");
					Assert.Equal("Gold", screen.Text("ulDescrpttxt"));
					Assert.Equal("Gold", Assert.Single(ScreenDriver.Rows("Category"))["Description"]);
				}
			});
		}
	}
}
