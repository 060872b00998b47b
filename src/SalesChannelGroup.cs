/*
 * A data-entry form for sales channel group records, with a code box (at most 4 characters,
 * upper-cased) and a description box (at most 30). It overrides the base form's hooks.
 * SetPrimaryKeyTable creates the bridge and loads the key table, and SetCurrentDataRow fetches a
 * blank or existing row. RefreshData copies that row into the boxes, and SaveData validates the
 * boxes, writes them back to the row and saves through the bridge. ideMasterBridge gets a value
 * only in InitializeDEBridge, so SetPrimaryKeyTable must run before the row, save and delete
 * methods use it. Errors whose source is "Code" or "Description" are shown beside the matching
 * box, and other errors go to ProcessError.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Bralerio.AppServices.Exception;
using Bralerio.AppServices.BridgeFactory.VMGold;
using Bralerio.AppServices.IBridge.VMGold;
using Bralerio.Shared.VMGold;
using Bralerio.Shared.VMGold.ApplicationUser;
using Bralerio.Windows.Forms.InfragisticsExtended;
using Exception = Bralerio.AppServices.Exception.Exception;


namespace Bralerio.Windows.Forms.VMGold
{
	/// <summary>
	/// Summary description for SalesChannelGroup.
	/// </summary>
	public class SalesChannelGroup: BaseDataEntryForm
	{

		private Infragistics.Win.Misc.UltraGroupBox ugbSalesChanGroup;
		private Infragistics.Win.Misc.UltraLabel ulblSalesChanGroupDesc;
		private Infragistics.Win.Misc.UltraLabel ulblSalesChanGroupCode;
		private UltraTextBoxEx utxtSalesChanGroupDesc;
		private UltraTextBoxEx utxtSalesChanGroupCode;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Bridge for sales channel group master data. It is null until SetPrimaryKeyTable runs and
		/// becomes null again when the form closes.
		/// </summary>
		private IDEMasterBridge ideMasterBridge = null;
		public SalesChannelGroup()
		{
			try
			{
				InitializeComponent();
			}
			catch (System.Exception e)
			{
				ProcessError(e);
			}		

		}
		
		/// <summary>
		/// Builds a factory over the base form's DataLibrary and asks it for the SalesChannelGroup
		/// bridge. Failures propagate to SetPrimaryKeyTable, which passes SystemExceptions to
		/// ProcessError.
		/// </summary>
		private void InitializeDEBridge()
		{
			DEMasterBridgeFactory deMastBridgeFactory = null;
			try
			{
				deMastBridgeFactory = new DEMasterBridgeFactory(DataLibrary);
				ideMasterBridge = deMastBridgeFactory.GetDEMasterBridge(DEMasters.SalesChannelGroup);
			}
			catch
			{
				throw;
			}
			finally
			{
				deMastBridgeFactory = null;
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

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.ugbSalesChanGroup = new Infragistics.Win.Misc.UltraGroupBox();
			this.utxtSalesChanGroupDesc = new Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx();
			this.ulblSalesChanGroupDesc = new Infragistics.Win.Misc.UltraLabel();
			this.utxtSalesChanGroupCode = new Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx();
			this.ulblSalesChanGroupCode = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ugbSalesChanGroup)).BeginInit();
			this.ugbSalesChanGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.utxtSalesChanGroupDesc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utxtSalesChanGroupCode)).BeginInit();
			this.SuspendLayout();
			// 
			// ugbSalesChanGroup
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(126)), ((System.Byte)(126)), ((System.Byte)(126)));
			this.ugbSalesChanGroup.Appearance = appearance1;
			this.ugbSalesChanGroup.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedCompact;
			this.ugbSalesChanGroup.Controls.Add(this.utxtSalesChanGroupDesc);
			this.ugbSalesChanGroup.Controls.Add(this.ulblSalesChanGroupDesc);
			this.ugbSalesChanGroup.Controls.Add(this.utxtSalesChanGroupCode);
			this.ugbSalesChanGroup.Controls.Add(this.ulblSalesChanGroupCode);
			this.ugbSalesChanGroup.Location = new System.Drawing.Point(8, 10);
			this.ugbSalesChanGroup.Name = "ugbSalesChanGroup";
			this.ugbSalesChanGroup.Size = new System.Drawing.Size(328, 78);
			this.ugbSalesChanGroup.TabIndex = 1;
			// 
			// utxtSalesChanGroupDesc
			// 
			appearance2.BackColorDisabled = System.Drawing.SystemColors.Window;
			appearance2.ForeColorDisabled = System.Drawing.SystemColors.ControlDarkDark;
			this.utxtSalesChanGroupDesc.Appearance = appearance2;
			this.utxtSalesChanGroupDesc.Location = new System.Drawing.Point(120, 43);
			this.utxtSalesChanGroupDesc.MaxLength = 30;
			this.utxtSalesChanGroupDesc.Name = "utxtSalesChanGroupDesc";
			this.utxtSalesChanGroupDesc.Size = new System.Drawing.Size(184, 22);
			this.utxtSalesChanGroupDesc.TabIndex = 2;
			this.utxtSalesChanGroupDesc.ValueChanged += new System.EventHandler(this.utxtSalesChanGroupDesc_ValueChanged);
			// 
			// ulblSalesChanGroupDesc
			// 
			appearance3.BackColor = System.Drawing.Color.Transparent;
			this.ulblSalesChanGroupDesc.Appearance = appearance3;
			this.ulblSalesChanGroupDesc.AutoSize = true;
			this.ulblSalesChanGroupDesc.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ulblSalesChanGroupDesc.Location = new System.Drawing.Point(11, 46);
			this.ulblSalesChanGroupDesc.Name = "ulblSalesChanGroupDesc";
			this.ulblSalesChanGroupDesc.Size = new System.Drawing.Size(100, 15);
			this.ulblSalesChanGroupDesc.TabIndex = 1;
			this.ulblSalesChanGroupDesc.Text = "Group &Description";
			this.ulblSalesChanGroupDesc.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			// 
			// utxtSalesChanGroupCode
			// 
			appearance4.BackColorDisabled = System.Drawing.SystemColors.Window;
			appearance4.ForeColorDisabled = System.Drawing.SystemColors.ControlDarkDark;
			this.utxtSalesChanGroupCode.Appearance = appearance4;
			this.utxtSalesChanGroupCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.utxtSalesChanGroupCode.Location = new System.Drawing.Point(120, 14);
			this.utxtSalesChanGroupCode.MaxLength = 4;
			this.utxtSalesChanGroupCode.Name = "utxtSalesChanGroupCode";
			this.utxtSalesChanGroupCode.Size = new System.Drawing.Size(56, 22);
			this.utxtSalesChanGroupCode.TabIndex = 1;
			this.utxtSalesChanGroupCode.ValueChanged += new System.EventHandler(this.utxtSalesChanGroupCode_ValueChanged);
			// 
			// ulblSalesChanGroupCode
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			this.ulblSalesChanGroupCode.Appearance = appearance5;
			this.ulblSalesChanGroupCode.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ulblSalesChanGroupCode.Location = new System.Drawing.Point(11, 17);
			this.ulblSalesChanGroupCode.Name = "ulblSalesChanGroupCode";
			this.ulblSalesChanGroupCode.Size = new System.Drawing.Size(146, 15);
			this.ulblSalesChanGroupCode.TabIndex = 1;
			this.ulblSalesChanGroupCode.Text = "Group &Code";
			this.ulblSalesChanGroupCode.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			// 
			// SalesChannelGroup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(346, 95);
			this.Controls.Add(this.ugbSalesChanGroup);
			this.Name = "SalesChannelGroup";
			this.Text = "Sales Channel Group";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SalesChannelGroup_Closing);
			((System.ComponentModel.ISupportInitialize)(this.ugbSalesChanGroup)).EndInit();
			this.ugbSalesChanGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.utxtSalesChanGroupDesc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utxtSalesChanGroupCode)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override void SetMode(Mode newMode)
		{
			try
			{
				base.SetMode (newMode);

				// Only the description's error mark is cleared here. A mark on the code box stays
				// until RefreshData, SaveData or that box's ValueChanged clears it.
				errorProvider.SetError(this.utxtSalesChanGroupDesc,"");
				
				// New and Edit make both boxes editable and put focus on the code box, and View
				// locks both. Any other mode leaves the boxes as they were.
				switch(newMode)
				{
					case Mode.New:
					case Mode.Edit:
						this.utxtSalesChanGroupCode.Enabled = true;

					    this.utxtSalesChanGroupDesc.Enabled = true;
						this.utxtSalesChanGroupCode.Focus();
						break;
					
					case Mode.View:
						this.utxtSalesChanGroupCode.Enabled = false;

						this.utxtSalesChanGroupDesc.Enabled = false;
						break;

				}
			}
			catch(System.SystemException e)
			{
				ProcessError(e);
			}
		}

		public override void SetPrimaryKeyTable()
		{
			try
			{
				// The bridge is created before the key table is fetched, because the fetch on the
				// next lines needs it.
				InitializeDEBridge();
								
				base.SetPrimaryKeyTable ();
				PrimaryKeyTable = ideMasterBridge.GetMasterKeyData(SortColumn);

			}
			catch(SystemException e)
			{
				ProcessError(e);
			}
		}

		public override void SetCurrentDataRow(bool isStructureOnly)
		{
			try
			{
				base.SetCurrentDataRow(isStructureOnly);
				// True asks the bridge for a row with no key, and false fetches the row identified
				// by the base form's PrimaryKeyValue.
				if (isStructureOnly)
				{
					CurrentDataRow = ideMasterBridge.GetMasterRow();
				}
				else
				{
					CurrentDataRow = ideMasterBridge.GetMasterRow(PrimaryKeyValue);
				}
			}
			catch(System.SystemException e)
			{
				ProcessError(e);
			}
		}

		public override void RefreshData()
		{
			try
			{
				base.RefreshData ();

				// A DBNull column shows as empty text. These column names must match the ones
				// PopulateCurrentData writes.
				utxtSalesChanGroupCode.Text		= CurrentDataRow["SaleChanGrouCode"] == System.DBNull.Value ? "" : Convert.ToString(CurrentDataRow["SaleChanGrouCode"]);
				utxtSalesChanGroupDesc.Text		= CurrentDataRow["SaleChanGrouDesc"] == System.DBNull.Value ? "" : Convert.ToString(CurrentDataRow["SaleChanGrouDesc"]);
				errorProvider.SetError(this.utxtSalesChanGroupCode, "");
				errorProvider.SetError(this.utxtSalesChanGroupDesc, "");
			}
			catch(System.SystemException e)
			{
				ProcessError(e);
			}
		}

		public override void SaveData()
		{
			ErrorCollection errColl = null;
			const string CODE		= "Code";
			const string DESCRIPTION= "Description";

			try
			{

				errColl = new ErrorCollection();
			
				errorProvider.SetError(this.utxtSalesChanGroupCode, "");
				errorProvider.SetError(this.utxtSalesChanGroupDesc, "");


				//BEGIN VALIDATION
				if(utxtSalesChanGroupCode.Text.Trim().Length==0)
				{
					errColl.Add(new Error(ErrorTypes.Application,SeverityTypes.Exclamation,0,CODE,"Enter valid Sales Channel Group Code."));
				}

				if(utxtSalesChanGroupDesc.Text.Trim().Length==0)
				{
					errColl.Add(new Error(ErrorTypes.Application,SeverityTypes.Exclamation,0,DESCRIPTION,"Enter valid Sales Channel Group Description."));
				}
				
				
				if(errColl.Filter(ErrorTypes.Application).Count>=1)
				{
					// Throwing the collection sends validation errors to the same catch branch
					// that handles application errors raised by SaveMaster.
					throw new Exception(errColl);
				}
				//END VALIDATION

				PopulateCurrentData();

				// base.SaveData runs only when SaveMaster returns true. A false result leaves the
				// form unchanged, with no message shown here.
				if (ideMasterBridge.SaveMaster(CurrentDataRow))
				{
					base.SaveData ();
				}
			}
			catch (Exception exc)
			{
				// i counts every error, including those with an unmatched source, so focus goes
				// only to the box named by the first error. For example, errors [Code,
				// Description] mark both boxes and focus Code, while a first error with another
				// source focuses no box.
				if (exc.Errors.Filter(ErrorTypes.Application).Count > 0)
				{
					int i = 0;
					foreach(Error err in exc.Errors.Filter(ErrorTypes.Application))
					{
						switch (err.ErrorSource.Trim())
						{
							case CODE:
								errorProvider.SetError(utxtSalesChanGroupCode, err.ErrorMessage);
								if (i == 0)
								{
									utxtSalesChanGroupCode.Focus();
								}
								break;

							case DESCRIPTION:
								errorProvider.SetError(utxtSalesChanGroupDesc,err.ErrorMessage);
								if(i==0)
								{
									utxtSalesChanGroupDesc.Focus();
								}

								break;
						}
						i++;
					}
				}
				else
				{
					ProcessError(exc);
				}
			}
			catch(System.Exception e)
			{
				ProcessError (e);
			}
		}

		public override void ClearData()
		{
			try 
			{
				// The base form is cleared first, then both boxes are emptied.
				base.ClearData ();
				utxtSalesChanGroupCode.Text		= "";
				utxtSalesChanGroupDesc.Text		= "";
			}
			catch(System.SystemException e)
			{
				ProcessError(e);
			}
		}

		public override void DeleteData(object primaryKeyValue)
		{
			int i = 0;
			try
			{

				// The default button is No, so pressing Enter cancels, and choosing No returns
				// before the bridge is called.
				if(UltraMessageBox.Show("Are you sure you want to delete " + utxtSalesChanGroupCode.Text + "'s record?\n   ", "DELETE Record", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					return;
				}

				// The key is converted to int, so a non-numeric key throws a FormatException,
				// which the SystemException catch below passes to ProcessError.
				ideMasterBridge.DeleteMaster(Convert.ToInt32(primaryKeyValue));

				base.DeleteData (primaryKeyValue);
			}
			catch(Exception exc)
			{
				if (exc.Errors.Filter(ErrorTypes.Application).Count > 0)
				{
					i = 0;

					foreach(Error err in exc.Errors.Filter(ErrorTypes.Application))
					{
						switch (err.ErrorSource.Trim())
						{
							case "Code":

								errorProvider.SetError(utxtSalesChanGroupCode, err.ErrorMessage);
								if (i == 0)
								{
									utxtSalesChanGroupCode.Focus();
								}
								break;

							case "Description":

								errorProvider.SetError(utxtSalesChanGroupDesc,err.ErrorMessage);
								if(i==0)
								{
									utxtSalesChanGroupDesc.Focus();
								}

								break;
						}
						i++;
					}

				}
				else
				{
					// The program's own exceptions with no application errors are rethrown to the
					// caller. They are not shown here, and the throw resets the stack trace.
					throw exc;
				}
			}

			catch(System.SystemException e)
			{
				ProcessError(e);
			}
		}

		private void PopulateCurrentData()
		{
			try
			{
				// Values are trimmed before storing, matching the trimmed checks in SaveData. Any
				// exception here goes back to SaveData's handlers.
				CurrentDataRow["SaleChanGrouCode"]			= utxtSalesChanGroupCode.Value.ToString().Trim();
				CurrentDataRow["SaleChanGrouDesc"]			= utxtSalesChanGroupDesc.Value.ToString().Trim();
			}
			catch
			{
				throw;
			}
		}

		private void utxtSalesChanGroupCode_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Editing the box removes the mark left by the last save or delete.
				errorProvider.SetError(this.utxtSalesChanGroupCode, "");
			}
			catch(System.Exception excp)
			{
				ProcessError(excp);
			}
		}

		private void utxtSalesChanGroupDesc_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				errorProvider.SetError(this.utxtSalesChanGroupDesc, "");
			}
			catch(System.Exception excp)
			{
				ProcessError(excp);
			}
		}

		private void SalesChannelGroup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// After the form closes, the row, save and delete methods need SetPrimaryKeyTable
				// to run again before they can use the bridge.
				ideMasterBridge = null;
			}						
			catch(System.SystemException exc)
			{
				ProcessError(exc);
			}
		}
	}
}
