using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Bralerio.AppServices.Exception;
using Bralerio.Shared;
using Bralerio.Shared.VMGold.ApplicationUser;
using Bralerio.Windows.Forms.InfragisticsExtended;

namespace Bralerio.Windows.Forms.VMGold
{
	/// <summary>
	/// The mode of a data-entry form. The screens name the three modes in three vocabularies, so
	/// the other names stand for the same values.
	/// </summary>
	public enum Mode
	{
		View,
		New,
		Edit,
		DisplayMode = View,
		AddMode = New,
		UpdateMode = Edit,
		Insert = New,
		Update = Edit
	}

	/// <summary>
	/// The form every data-entry master screen derives from. Its toolbar drives one record cycle
	/// through the screen's overrides: SetPrimaryKeyTable loads the keys, SetCurrentDataRow and
	/// RefreshData show a record, ClearData empties the screen, SaveData and DeleteData write
	/// through the screen's bridge, and SetMode switches between View, New and Edit.
	/// </summary>
	public class BaseDataEntryForm : Form
	{
		/// <summary>
		/// Marks the fields the user has to correct.
		/// </summary>
		protected ErrorProvider errorProvider;
		private System.ComponentModel.IContainer components;
		private ToolStrip tlsRecord;
		private ToolStripButton tsbNew;
		private ToolStripButton tsbEdit;
		private ToolStripButton tsbSave;
		private ToolStripButton tsbDelete;
		private ToolStripButton tsbCancel;
		private ToolStripButton tsbFirst;
		private ToolStripButton tsbPrevious;
		private ToolStripButton tsbNext;
		private ToolStripButton tsbLast;
		private Mode mode;
		private int position;

		/// <summary>
		/// Creates the form and its toolbar
		/// </summary>
		public BaseDataEntryForm()
		{
			InitializeComponent();
			this.SortColumn = "";
		}

		#region Properties
		/// <summary>
		/// The keys of the records, in the order they are browsed.
		/// </summary>
		public DataTable PrimaryKeyTable { get; set; }

		/// <summary>
		/// The key of the record shown; null when there is none.
		/// </summary>
		public object PrimaryKeyValue { get; set; }

		/// <summary>
		/// The record shown, or the new record being entered.
		/// </summary>
		public DataRow CurrentDataRow { get; set; }

		/// <summary>
		/// The column the keys are ordered by; empty for key order.
		/// </summary>
		public string SortColumn { get; set; }

		/// <summary>
		/// The form's mode, as SetMode last set it.
		/// </summary>
		public Mode Mode
		{
			get { return this.mode; }
		}

		/// <summary>
		/// The database the screen's bridge works on.
		/// </summary>
		public DBLibrary DataLibrary { get; set; }

		/// <summary>
		/// The signed-in user.
		/// </summary>
		public User ApplicationUser { get; set; }
		#endregion

		#region Overridables
		/// <summary>
		/// Loads PrimaryKeyTable; the screen fills it through its bridge.
		/// </summary>
		public virtual void SetPrimaryKeyTable()
		{
		}

		/// <summary>
		/// Sets CurrentDataRow; the screen fetches it through its bridge.
		/// </summary>
		/// <param name="isStructureOnly">True for an empty row for a new record, false for the record of PrimaryKeyValue</param>
		public virtual void SetCurrentDataRow(bool isStructureOnly)
		{
		}

		/// <summary>
		/// Shows CurrentDataRow; the screen fills its fields.
		/// </summary>
		public virtual void RefreshData()
		{
		}

		/// <summary>
		/// Empties the screen and drops the current row.
		/// </summary>
		public virtual void ClearData()
		{
			this.CurrentDataRow = null;
		}

		/// <summary>
		/// Keeps the mode and enables only the toolbar buttons that fit it.
		/// </summary>
		/// <param name="newMode">The mode to set</param>
		public virtual void SetMode(Mode newMode)
		{
			this.mode = newMode;
			bool browsing = newMode == Mode.View;
			bool recordShown = browsing && this.PrimaryKeyValue != null;
			this.tsbNew.Enabled = browsing;
			this.tsbEdit.Enabled = recordShown;
			this.tsbDelete.Enabled = recordShown;
			this.tsbFirst.Enabled = recordShown;
			this.tsbPrevious.Enabled = recordShown;
			this.tsbNext.Enabled = recordShown;
			this.tsbLast.Enabled = recordShown;
			this.tsbSave.Enabled = !browsing;
			this.tsbCancel.Enabled = !browsing;
		}

		/// <summary>
		/// Called by the screen once its bridge stored CurrentDataRow: reloads the keys, shows the
		/// saved record and returns to View mode.
		/// </summary>
		public virtual void SaveData()
		{
			object savedKey = this.CurrentDataRow[this.PrimaryKeyTable.Columns[0].ColumnName];
			this.SetPrimaryKeyTable();
			this.ShowRecord(this.IndexOfKey(savedKey));
			this.SetMode(Mode.View);
		}

		/// <summary>
		/// Called by the screen once its bridge deleted the record: drops its key and shows the
		/// next record, the previous one at the end, or an empty screen when none is left.
		/// </summary>
		/// <param name="primaryKeyValue">The key of the deleted record</param>
		public virtual void DeleteData(object primaryKeyValue)
		{
			int index = this.IndexOfKey(primaryKeyValue);
			if (index >= 0)
				this.PrimaryKeyTable.Rows.RemoveAt(index);
			this.ShowRecord(index);
			this.SetMode(Mode.View);
		}
		#endregion

		#region Error handling
		/// <summary>
		/// Shows an error to the user.
		/// </summary>
		protected void ProcessError(System.Exception exc)
		{
			this.ProcessError(exc, HandlerBahaviourType.Default);
		}

		/// <summary>
		/// Shows an error to the user in a message box.
		/// </summary>
		protected void ProcessError(System.Exception exc, HandlerBahaviourType behaviour)
		{
			UltraMessageBox.Show(exc.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
		}
		#endregion

		#region Private
		/// <summary>
		/// Shows the record at the index of PrimaryKeyTable, kept within the table; empties the
		/// screen when the table has none.
		/// </summary>
		private void ShowRecord(int index)
		{
			int count = this.PrimaryKeyTable == null ? 0 : this.PrimaryKeyTable.Rows.Count;
			if (count == 0)
			{
				this.PrimaryKeyValue = null;
				this.ClearData();
				return;
			}
			this.position = Math.Max(0, Math.Min(index, count - 1));
			this.PrimaryKeyValue = this.PrimaryKeyTable.Rows[this.position][0];
			this.SetCurrentDataRow(false);
			this.RefreshData();
		}

		/// <summary>
		/// The index of a key in PrimaryKeyTable, -1 when it is not there.
		/// </summary>
		private int IndexOfKey(object key)
		{
			for (int i = 0; i < this.PrimaryKeyTable.Rows.Count; i++)
			{
				if (this.PrimaryKeyTable.Rows[i][0].Equals(key))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.tlsRecord = new System.Windows.Forms.ToolStrip();
			this.tsbNew = new System.Windows.Forms.ToolStripButton();
			this.tsbEdit = new System.Windows.Forms.ToolStripButton();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.tsbDelete = new System.Windows.Forms.ToolStripButton();
			this.tsbCancel = new System.Windows.Forms.ToolStripButton();
			this.tsbFirst = new System.Windows.Forms.ToolStripButton();
			this.tsbPrevious = new System.Windows.Forms.ToolStripButton();
			this.tsbNext = new System.Windows.Forms.ToolStripButton();
			this.tsbLast = new System.Windows.Forms.ToolStripButton();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.tlsRecord.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// tlsRecord
			// 
			this.tlsRecord.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tlsRecord.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tlsRecord.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbNew,
			this.tsbEdit,
			this.tsbSave,
			this.tsbDelete,
			this.tsbCancel,
			this.tsbFirst,
			this.tsbPrevious,
			this.tsbNext,
			this.tsbLast});
			this.tlsRecord.Name = "tlsRecord";
			this.tlsRecord.TabIndex = 100;
			// 
			// tsbNew
			// 
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Text = "New";
			this.tsbNew.Click += new System.EventHandler(this.tsbRecord_Click);
			// 
			// tsbEdit
			// 
			this.tsbEdit.Name = "tsbEdit";
			this.tsbEdit.Text = "Edit";
			this.tsbEdit.Click += new System.EventHandler(this.tsbRecord_Click);
			// 
			// tsbSave
			// 
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Text = "Save";
			this.tsbSave.Click += new System.EventHandler(this.tsbRecord_Click);
			// 
			// tsbDelete
			// 
			this.tsbDelete.Name = "tsbDelete";
			this.tsbDelete.Text = "Delete";
			this.tsbDelete.Click += new System.EventHandler(this.tsbRecord_Click);
			// 
			// tsbCancel
			// 
			this.tsbCancel.Name = "tsbCancel";
			this.tsbCancel.Text = "Cancel";
			this.tsbCancel.Click += new System.EventHandler(this.tsbRecord_Click);
			// 
			// tsbFirst
			// 
			this.tsbFirst.Name = "tsbFirst";
			this.tsbFirst.Text = "|<";
			this.tsbFirst.ToolTipText = "First";
			this.tsbFirst.Click += new System.EventHandler(this.tsbRecord_Click);
			// 
			// tsbPrevious
			// 
			this.tsbPrevious.Name = "tsbPrevious";
			this.tsbPrevious.Text = "<";
			this.tsbPrevious.ToolTipText = "Previous";
			this.tsbPrevious.Click += new System.EventHandler(this.tsbRecord_Click);
			// 
			// tsbNext
			// 
			this.tsbNext.Name = "tsbNext";
			this.tsbNext.Text = ">";
			this.tsbNext.ToolTipText = "Next";
			this.tsbNext.Click += new System.EventHandler(this.tsbRecord_Click);
			// 
			// tsbLast
			// 
			this.tsbLast.Name = "tsbLast";
			this.tsbLast.Text = ">|";
			this.tsbLast.ToolTipText = "Last";
			this.tsbLast.Click += new System.EventHandler(this.tsbRecord_Click);
			// 
			// BaseDataEntryForm
			// 
			this.Controls.Add(this.tlsRecord);
			this.Name = "BaseDataEntryForm";
			this.Load += new System.EventHandler(this.BaseDataEntryForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.tlsRecord.ResumeLayout(false);
			this.tlsRecord.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Events
		/// <summary>
		/// Grows the form by the toolbar's height, loads the keys and shows the first record in View mode.
		/// </summary>
		private void BaseDataEntryForm_Load(object sender, EventArgs e)
		{
			try
			{
				this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + this.tlsRecord.Height);
				this.SetPrimaryKeyTable();
				this.ShowRecord(0);
				this.SetMode(Mode.View);
			}
			catch (SystemException exc)
			{
				this.ProcessError(exc);
			}
		}

		/// <summary>
		/// Runs the step of the record cycle the clicked toolbar button stands for.
		/// </summary>
		private void tsbRecord_Click(object sender, EventArgs e)
		{
			try
			{
				if (sender == this.tsbNew)
				{
					this.ClearData();
					this.SetCurrentDataRow(true);
					this.SetMode(Mode.New);
				}
				else if (sender == this.tsbEdit)
					this.SetMode(Mode.Edit);
				else if (sender == this.tsbSave)
					this.SaveData();
				else if (sender == this.tsbDelete)
					this.DeleteData(this.PrimaryKeyValue);
				else if (sender == this.tsbCancel)
				{
					// Back to the record shown before New or Edit, read again from the database.
					this.ShowRecord(this.position);
					this.SetMode(Mode.View);
				}
				else if (sender == this.tsbFirst)
					this.ShowRecord(0);
				else if (sender == this.tsbPrevious)
					this.ShowRecord(this.position - 1);
				else if (sender == this.tsbNext)
					this.ShowRecord(this.position + 1);
				else if (sender == this.tsbLast)
					this.ShowRecord(this.PrimaryKeyTable.Rows.Count - 1);
			}
			catch (SystemException exc)
			{
				this.ProcessError(exc);
			}
		}
		#endregion
	}
}
