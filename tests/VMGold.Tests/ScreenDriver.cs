using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Bralerio.Shared;
using Bralerio.Shared.VMGold.ApplicationUser;
using Bralerio.Windows.Forms.InfragisticsExtended;
using Bralerio.Windows.Forms.VMGold;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VMGold.Tests
{
	/// <summary>
	/// Drives one screen as a user would: shown with the database and user the start gives it, its
	/// toolbar clicked, its message boxes answered by clicking their buttons.
	/// </summary>
	public sealed class ScreenDriver : IDisposable
	{
		/// <summary>
		/// The tests' own database, named by the test project's App.config.
		/// </summary>
		public static readonly DBLibrary Database = new DBLibrary(ConfigurationManager.ConnectionStrings["VMGold"].ConnectionString);
		public const string UserID = "tester";

		private readonly Queue<DialogResult> answers = new Queue<DialogResult>();
		private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		/// <summary>
		/// The message boxes answered as the test asked, then those nobody expected.
		/// </summary>
		public readonly List<string> Prompts = new List<string>();
		public readonly List<string> Unexpected = new List<string>();

		public ScreenDriver(string screen, string sortColumn = "")
		{
			Form = (BaseDataEntryForm)Activator.CreateInstance(typeof(BaseDataEntryForm).Assembly.GetType("Bralerio.Windows.Forms.VMGold." + screen));
			Form.DataLibrary = Database;
			Form.ApplicationUser = new User(UserID);
			Form.SortColumn = sortColumn;
			timer.Interval = 20;
			timer.Tick += AnswerMessageBox;
			timer.Start();
			Form.Show();
			Application.DoEvents();
		}

		public BaseDataEntryForm Form { get; }

		/// <summary>
		/// Empties every master's table and restarts its keys.
		/// </summary>
		public static void ResetDatabase()
		{
			Database.ExecuteNonQuery("TRUNCATE Category, Department, Designation, Rating, SalesChannelGroup RESTART IDENTITY");
		}

		public static DataRow[] Rows(string table)
		{
			return Database.GetDataTable("SELECT * FROM " + table + " ORDER BY 1").Rows.Cast<DataRow>().ToArray();
		}

		/// <summary>
		/// Runs a test's body on a UI thread of its own, against an empty database.
		/// </summary>
		public static void Run(Action body)
		{
			ResetDatabase();
			System.Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try { body(); }
				catch (System.Exception exc) { failure = exc; }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if (!thread.Join(TimeSpan.FromSeconds(90)))
				throw new TimeoutException("The screen did not answer.");
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
		}

		public void Click(string button)
		{
			ToolStripItem item = ToolbarButton(button);
			Assert.True(item.Enabled, button + " is disabled");
			item.PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// The answers the next message boxes get, in order.
		/// </summary>
		public void Answer(params DialogResult[] replies)
		{
			foreach (DialogResult reply in replies)
				answers.Enqueue(reply);
		}

		public void Type(string field, string text)
		{
			Field(field).Text = text;
		}

		public string Text(string field)
		{
			return Field(field).Text;
		}

		/// <summary>
		/// The text of the field's error marker.
		/// </summary>
		public string Error(string field)
		{
			FieldInfo provider = typeof(BaseDataEntryForm).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance);
			return ((ErrorProvider)provider.GetValue(Form)).GetError(Field(field));
		}

		public bool Enabled(string button)
		{
			return ToolbarButton(button).Enabled;
		}

		public void Dispose()
		{
			timer.Dispose();
			Form.Close();
			Form.Dispose();
			Assert.Empty(Unexpected);
		}

		private ToolStripItem ToolbarButton(string name)
		{
			return Form.Controls.OfType<ToolStrip>().Single().Items["tsb" + name];
		}

		private Control Field(string name)
		{
			return Form.Controls.Find(name, true).Single();
		}

		private void AnswerMessageBox(object sender, EventArgs e)
		{
			UltraMessageBox box = Application.OpenForms.OfType<UltraMessageBox>().FirstOrDefault();
			if (box == null)
				return;
			string text = box.Controls.Find("lblText", true).Single().Text;
			if (answers.Count == 0)
			{
				Unexpected.Add(text);
				((Button)box.AcceptButton).PerformClick();
				return;
			}
			Prompts.Add(text);
			((Button)box.Controls.Find("btn" + answers.Dequeue(), true).Single()).PerformClick();
		}
	}
}
