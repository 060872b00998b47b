using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Bralerio.Windows.Forms.InfragisticsExtended;
using Bralerio.AppServices.Exception;
using Bralerio.AppServices.BridgeFactory.VMGold;
using Bralerio.AppServices.IBridge.VMGold;
using Bralerio.Shared;
using Bralerio.Shared.VMGold;

namespace Bralerio.Windows.Forms.VMGold
{
	/// <summary>
	/// Summary description for DesignationMaster.
	/// </summary>
	public class DesignationMaster : BaseDataEntryForm	
	{
		private UltraLabel ulblDesignation;
		private UltraTextBoxEx utxtDesignation;
		private UltraGroupBox ugroupbox2;
		
		////private variable
		private Bralerio.AppServices.IBridge.VMGold.IDEMasterBridge idemasterBridge = null;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public DesignationMaster()
		{
			try
			{
				// Any failure while building the controls goes to ProcessError rather than
				// propagating, so the constructor itself does not throw.
				InitializeComponent();
			}
			catch(System.Exception ex)
			{
				ProcessError(ex, HandlerBahaviourType.Default);
			}
		}

		/// <summary>
		/// Function to initialize the instance of BLDEBridge
		/// </summary>
		private void InitializeDEBridge()
		{
			// The factory is needed only to obtain the Designation bridge; its reference is
			// dropped in the finally block once the bridge is held.
			Bralerio.AppServices.BridgeFactory.VMGold.DEMasterBridgeFactory objDEMasterBridgeFactory = null;

			try 
			{
				//// bridgefactory
				objDEMasterBridgeFactory = new DEMasterBridgeFactory(base.DataLibrary);
			
				////Master bridge
				idemasterBridge = objDEMasterBridgeFactory.GetDEMasterBridge(DEMasters.Designation);
		
			
			
			} 
			catch 
			{
				// A bare rethrow keeps the stack trace, so SetPrimaryKeyTable's catch reports the
				// original failure.
				throw;
			}
			finally
			{
				objDEMasterBridgeFactory = null;
			}

		}

	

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


		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			this.ugroupbox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.utxtDesignation = new Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx();
			this.ulblDesignation = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ugroupbox2)).BeginInit();
			this.ugroupbox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.utxtDesignation)).BeginInit();
			this.SuspendLayout();
			// 
			// ugroupbox2
			// 
			appearance7.BackColor = System.Drawing.Color.White;
			appearance7.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(126)), ((System.Byte)(126)), ((System.Byte)(126)));
			this.ugroupbox2.Appearance = appearance7;
			this.ugroupbox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
			this.ugroupbox2.Controls.Add(this.utxtDesignation);
			this.ugroupbox2.Controls.Add(this.ulblDesignation);
			this.ugroupbox2.Location = new System.Drawing.Point(8, 10);
			this.ugroupbox2.Name = "ugroupbox2";
			this.ugroupbox2.Size = new System.Drawing.Size(371, 47);
			this.ugroupbox2.TabIndex = 0;
			// 
			// utxtDesignation
			// 
			appearance37.BackColorDisabled = System.Drawing.SystemColors.Window;
			appearance37.ForeColorDisabled = System.Drawing.SystemColors.ControlDarkDark;
			this.utxtDesignation.Appearance = appearance37;
			this.utxtDesignation.Location = new System.Drawing.Point(81, 14);
			this.utxtDesignation.MaxLength = 25;
			this.utxtDesignation.Name = "utxtDesignation";
			this.utxtDesignation.Size = new System.Drawing.Size(267, 22);
			this.utxtDesignation.TabIndex = 1;
			this.utxtDesignation.TextChanged += new System.EventHandler(this.utxtDesignation_TextChanged);
			// 
			// ulblDesignation
			// 
			appearance8.BackColor = System.Drawing.Color.Transparent;
			this.ulblDesignation.Appearance = appearance8;
			this.ulblDesignation.AutoSize = true;
			this.ulblDesignation.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ulblDesignation.Location = new System.Drawing.Point(12, 18);
			this.ulblDesignation.Name = "ulblDesignation";
			this.ulblDesignation.Size = new System.Drawing.Size(63, 15);
			this.ulblDesignation.TabIndex = 31;
			this.ulblDesignation.Text = "&Designation";
			this.ulblDesignation.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			// 
			// DesignationMaster
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(389, 61);
			this.Controls.Add(this.ugroupbox2);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "DesignationMaster";
			this.Text = "Designation";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DesignationMaster_Closing);
			((System.ComponentModel.ISupportInitialize)(this.ugroupbox2)).EndInit();
			this.ugroupbox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.utxtDesignation)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		
		/// <summary>
		/// Function to clear the value stored in current dataset
		/// </summary>
		public override void  ClearData()
		{
			try
			{
				base.ClearData();
			
				utxtDesignation.Text = "";				

				errorProvider.SetError(utxtDesignation, "");

			}
			catch(SystemException ex)
			{
				base.ProcessError(ex, HandlerBahaviourType.Default);
			}
		}

		/// <summary>
		/// SetPrimaryKeyTable
		/// </summary>
		public override void  SetPrimaryKeyTable()
		{
			try
			{
				// This is the only place the bridge is created, so SetPrimaryKeyTable must run
				// before SetCurrentDataRow, DeleteData or SaveData, which all call idemasterBridge
				// without a null check.
				InitializeDEBridge();

				base.SetPrimaryKeyTable();
				
				// The base call runs first, so this key table, fetched in base.SortColumn order,
				// replaces whatever the base method set.
				base.PrimaryKeyTable = idemasterBridge.GetMasterKeyData(base.SortColumn);

			}
			catch(SystemException ex)
			{
				base.ProcessError(ex, HandlerBahaviourType.Default);
			}
		}

		/// <summary>
		/// SetCurrentDataRow
		/// </summary>
		/// <param name="isStructureOnly"></param>
		public override void  SetCurrentDataRow(bool isStructureOnly)
		{
			try
			{
				base.SetCurrentDataRow(isStructureOnly);
				
				
				// A structure-only request gets an empty row from the bridge for inserting;
				// otherwise the row for base.PrimaryKeyValue is fetched for viewing or editing.
				if (isStructureOnly == true)
					base.CurrentDataRow = idemasterBridge.GetMasterRow();
				else
					base.CurrentDataRow = idemasterBridge.GetMasterRow(base.PrimaryKeyValue);

			}
			catch(SystemException ex)
			{
				base.ProcessError(ex, HandlerBahaviourType.Default);
			}
		}
		#region RefershData
		public override void RefreshData()
		{
			try
			{
				base.RefreshData();

				// DesiName is the same column PopulateCurrentData writes, so a loaded value
				// round-trips back on save.
				utxtDesignation.Text = Convert.ToString(DBLibrary.IsNull(base.CurrentDataRow["DesiName"], typeof(string)));



			}
			catch(SystemException ex)
			{
				base.ProcessError(ex, HandlerBahaviourType.Default);
			}
		}
		#endregion
		

		/// <summary>
		/// Function to set the mode of data entry
		/// </summary>
		public override void SetMode(Mode newMode)
		{
			try
			{
			
				base.SetMode(newMode);

				// View disables the whole group box so the text box is read-only, while Insert and
				// Update enable it and focus it; any other mode leaves the enabled state as it
				// was.
				switch(newMode)
				{ 
					case Mode.View:
						ResetErrors();
						ugroupbox2.Enabled = false;
						break;
					case Mode.Insert:
						ResetErrors();
						ugroupbox2.Enabled = true;
						utxtDesignation.Focus ();
						break;
					case Mode.Update:
						ResetErrors();
						ugroupbox2.Enabled = true;
						utxtDesignation.Focus ();
						break;
				}
			}
			catch(SystemException ex)
			{
				base.ProcessError(ex, HandlerBahaviourType.Default);
			}
		}
		
		public override void DeleteData(object primaryKeyValue)
		{
			try
			{
				// Three confirmations run in turn, each defaulting to No (Button2); a No to any of
				// them returns before anything is deleted.
				if(UltraMessageBox.Show("Are you sure you want to delete '" + utxtDesignation.Text + "' record?","DELETE Record", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.No)
					return;
				if(UltraMessageBox.Show("Contact person's record related to the Designation '" + utxtDesignation.Text + "' will be deleted." +
									"\n\nDo you want to continue?" +
									 "\nab"
									,"DELETE Record", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.No)
					return;
				if(UltraMessageBox.Show("Once the selected Designation and its related Contact person's details are deleted, the same cannot be rolled back. " +
									"\n\nStill do you want to continue?" +
									 "\nab"
									,"DELETE Record", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.No)
					return;
					
				// The key must convert to an int, e.g. "12" or 12 gives 12; a failed conversion is
				// a SystemException and lands in the catch below, so base.DeleteData runs only
				// after the bridge delete returns without throwing.
				idemasterBridge.DeleteMaster(Convert.ToInt32(primaryKeyValue));
				
				base.DeleteData(primaryKeyValue);
				
			}
			catch(SystemException ex)
			{
				base.ProcessError(ex, HandlerBahaviourType.Default);
			}
		}

		
		/// <summary>
		///  Function to populate the current datarow with data from the screen
		/// </summary>
		private void PopulateCurrentData()
		{
			try
			{
				// The name is trimmed, so "  Manager " is stored as "Manager", and ModiBy is
				// stamped with the current user on every save.
				base.CurrentDataRow["DesiName"] = utxtDesignation.Text.Trim();
				base.CurrentDataRow["ModiBy"] = base.ApplicationUser.UserID;
				
			}
			catch
			{
				throw;
			}
		
		}
		#region SaveData
		/// <summary>
		/// Function to call bridge to save data
		/// </summary>
		public override void SaveData()
		{

			
			// Old error icons are cleared before validation, so only errors from this attempt stay
			// visible.
			ResetErrors();
			
			try
			{ 
				ErrorCollection myErrors = new ErrorCollection();
	
				// Blank or whitespace-only input raises a validation error with source "DesiName",
				// which the first catch below shows on the text box instead of saving.
				if(utxtDesignation.Text.Trim() == "")
				{
					myErrors.Add(new Error(ErrorTypes.Validation, SeverityTypes.Error, 0, "DesiName", "Enter valid Designation name."));
					throw new Bralerio.AppServices.Exception.Exception(myErrors);
				}

				errorProvider.SetError(utxtDesignation, "");

				PopulateCurrentData();

				// base.SaveData runs only when the bridge reports success; a false result ends the
				// save with no further step.
				if(idemasterBridge.SaveMaster(base.CurrentDataRow))
				{
					base.SaveData();
				}

			}
			catch(Bralerio.AppServices.Exception.Exception savingException)
			{
				// Validation errors are shown beside their control; any other kind of error goes
				// to ProcessError instead.
				if(savingException.Errors.Filter(ErrorTypes.Validation).Count > 0) 
				{
					// rcount counts every validation error visited, so focus moves to the text box
					// only when DesiName is the first error; with errors [X, DesiName] the icon is
					// set but focus stays put.
					int rcount=0;
					foreach(Error myError in savingException.Errors.Filter(ErrorTypes.Validation))
					{
						switch(myError.ErrorSource.Trim())
						{
							case "DesiName":
								errorProvider.SetError(utxtDesignation, myError.ErrorMessage);
								if(rcount == 0)
								{
									utxtDesignation.Focus ();

								}
								break;
						}
						rcount=rcount+1;
					}
				}
				else
					base.ProcessError(savingException, HandlerBahaviourType.Default);
			}
			catch(SystemException ex)
			{
				base.ProcessError(ex, HandlerBahaviourType.Default);
			}
		}

		#endregion

		/// <summary>
		/// Function to reset the error icons in the data entry form.
		/// </summary>
		private void ResetErrors()
		{
			try
			{
				errorProvider.SetError(utxtDesignation, "");
			}
			catch
			{
				throw;
			}

		}

		private void utxtDesignation_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Typing any character clears the error icon, but emptying the box does not bring
				// it back; only SaveData sets it again.
				if(utxtDesignation.Text.Length != 0)
				{
					errorProvider.SetError(utxtDesignation, "");
				}
			}
			catch(SystemException ex)
			{
				base.ProcessError(ex, HandlerBahaviourType.Default);
			}
		}

		private void DesignationMaster_Closing(object sender, CancelEventArgs e)
		{

			try
			{
				// The bridge reference is dropped when the form closes; a later SetPrimaryKeyTable
				// call would create a new one.
				idemasterBridge = null;
				
			}
			catch(System.Exception ex)
			{
				base.ProcessError(ex, HandlerBahaviourType.Default);
			}	
		}
	}
}
