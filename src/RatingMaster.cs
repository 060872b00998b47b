/*
 * Runs a data-entry form for rating records, each holding a code and a description, on top of
 * BaseDataEntryForm, which calls the overridden hooks. SetPrimaryKeyTable creates the rating
 * master bridge and loads the key table. SetCurrentDataRow then fetches either an empty row or the
 * row for PrimaryKeyValue, and RefreshData copies that row into the two text boxes. SaveData
 * validates the boxes, writes them back into CurrentDataRow and saves through the bridge, while
 * DeleteData asks for confirmation and then deletes by integer key. Validation failures are marked
 * on the matching control through errorProvider, and other failures go to ProcessError.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Bralerio.AppServices.Exception;
using Bralerio.AppServices.BridgeFactory.VMGold;
using Bralerio.AppServices.IBridge.VMGold;
using Bralerio.Shared.VMGold;
namespace Bralerio.Windows.Forms.VMGold
{
	/// <summary>
	/// Summary description for RatingMaster.
	/// </summary>
	public	class RatingMaster : BaseDataEntryForm 
	{
		private Infragistics.Win.Misc.UltraLabel ulblRatingID;
		private Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx utxtRatingID;
		private Infragistics.Win.Misc.UltraLabel ulblDescription;
		private Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx utxtRatingDescription;
		private Infragistics.Win.Misc.UltraGroupBox ugroupbox2;

		/// <summary>
		/// Assigned only by InitializeDEBridge, which only SetPrimaryKeyTable calls, so
		/// SetPrimaryKeyTable must run before SetCurrentDataRow, SaveData or DeleteData use the
		/// bridge. Dispose and Closing set it back to null.
		/// </summary>
		private Bralerio.AppServices.IBridge.VMGold.IDEMasterBridge idemasterBridge;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RatingMaster()
		{
			//
			// Required for Windows Form Designer support
			//

			try
			{
				InitializeComponent();
			}
			catch(System.Exception exc)
			{
				ProcessError(exc);
			}
		}

		//------To Initialize Rating Bridge
		private void InitializeDEBridge()
		{
		
			DEMasterBridgeFactory objFactory=null;
			try
			{
				// The factory is built on the base form's DataLibrary and is released in finally
				// either way. Failures are rethrown to SetPrimaryKeyTable, which passes them to
				// ProcessError.
				objFactory=new DEMasterBridgeFactory(this.DataLibrary);//--To get factory of dataentrymaster
				idemasterBridge=objFactory.GetDEMasterBridge(DEMasters.Rating);//--To get master bridge for rating
			}
			catch
			{
				throw;
			}
			finally
			{
				objFactory=null;
			}

		}

		protected override void Dispose( bool disposing )
		{
			// The bridge is cleared only when disposing and components is non-null; base.Dispose
			// runs in every case.
			if(disposing)
				if( components != null)
				{
					idemasterBridge=null;
					components.Dispose();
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
			this.ugroupbox2 = new Infragistics.Win.Misc.UltraGroupBox();
			this.utxtRatingDescription = new Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx();
			this.utxtRatingID = new Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx();
			this.ulblRatingID = new Infragistics.Win.Misc.UltraLabel();
			this.ulblDescription = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ugroupbox2)).BeginInit();
			this.ugroupbox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.utxtRatingDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.utxtRatingID)).BeginInit();
			this.SuspendLayout();
			// 
			// ugroupbox2
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(126)), ((System.Byte)(126)), ((System.Byte)(126)));
			this.ugroupbox2.Appearance = appearance1;
			this.ugroupbox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.BoxElement;
			this.ugroupbox2.Controls.Add(this.utxtRatingDescription);
			this.ugroupbox2.Controls.Add(this.utxtRatingID);
			this.ugroupbox2.Controls.Add(this.ulblRatingID);
			this.ugroupbox2.Controls.Add(this.ulblDescription);
			this.ugroupbox2.Location = new System.Drawing.Point(8, 10);
			this.ugroupbox2.Name = "ugroupbox2";
			this.ugroupbox2.Size = new System.Drawing.Size(298, 75);
			this.ugroupbox2.TabIndex = 35;
			// 
			// utxtRatingDescription
			// 
			appearance2.BackColorDisabled = System.Drawing.SystemColors.Window;
			appearance2.ForeColorDisabled = System.Drawing.SystemColors.ControlDarkDark;
			this.utxtRatingDescription.Appearance = appearance2;
			this.utxtRatingDescription.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.utxtRatingDescription.Location = new System.Drawing.Point(83, 42);
			this.utxtRatingDescription.MaxLength = 25;
			this.utxtRatingDescription.Name = "utxtRatingDescription";
			this.utxtRatingDescription.Size = new System.Drawing.Size(199, 22);
			this.utxtRatingDescription.TabIndex = 3;
			this.utxtRatingDescription.TextChanged += new System.EventHandler(this.utxtRatingDescription_TextChanged);
			// 
			// utxtRatingID
			// 
			appearance3.BackColorDisabled = System.Drawing.SystemColors.Window;
			appearance3.ForeColorDisabled = System.Drawing.SystemColors.ControlDarkDark;
			this.utxtRatingID.Appearance = appearance3;
			this.utxtRatingID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.utxtRatingID.Location = new System.Drawing.Point(83, 14);
			this.utxtRatingID.MaxLength = 5;
			this.utxtRatingID.Name = "utxtRatingID";
			this.utxtRatingID.Size = new System.Drawing.Size(67, 22);
			this.utxtRatingID.TabIndex = 1;
			this.utxtRatingID.TextChanged += new System.EventHandler(this.utxtRatingID_TextChanged);
			// 
			// ulblRatingID
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			this.ulblRatingID.Appearance = appearance4;
			this.ulblRatingID.AutoSize = true;
			this.ulblRatingID.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ulblRatingID.Location = new System.Drawing.Point(12, 18);
			this.ulblRatingID.Name = "ulblRatingID";
			this.ulblRatingID.Size = new System.Drawing.Size(65, 15);
			this.ulblRatingID.TabIndex = 0;
			this.ulblRatingID.Text = "Rating &Code";
			this.ulblRatingID.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			// 
			// ulblDescription
			// 
			appearance5.BackColor = System.Drawing.Color.Transparent;
			this.ulblDescription.Appearance = appearance5;
			this.ulblDescription.AutoSize = true;
			this.ulblDescription.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ulblDescription.Location = new System.Drawing.Point(12, 46);
			this.ulblDescription.Name = "ulblDescription";
			this.ulblDescription.Size = new System.Drawing.Size(61, 15);
			this.ulblDescription.TabIndex = 2;
			this.ulblDescription.Text = "&Description";
			this.ulblDescription.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			// 
			// RatingMaster
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 96);
			this.Controls.Add(this.ugroupbox2);
			this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "RatingMaster";
			this.Text = "Rating Master";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RatingMaster_Closing);
			((System.ComponentModel.ISupportInitialize)(this.ugroupbox2)).EndInit();
			this.ugroupbox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.utxtRatingDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.utxtRatingID)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Overriden Methods
		//-----To clear data
		public override void ClearData()
		{
			try
			{
				base.ClearData ();
				
				// The two boxes are blanked after the base form has cleared its own state.
				this.utxtRatingID.Text="";
				this.utxtRatingDescription.Text="";
				
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}

		}//--End of ClearData Methond

		//------To Set Primary Key Table
		public override void SetPrimaryKeyTable()
		{
			try
			{
				//--Initialize DE bridge
				InitializeDEBridge();
				// Each call creates a new bridge that replaces any earlier one, and that bridge is
				// then used to load the key table for the current SortColumn.
				base.SetPrimaryKeyTable();
				base.PrimaryKeyTable=idemasterBridge.GetMasterKeyData(base.SortColumn);
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}

		//----To Set Current datarow
		//-------Populate CurrentDataRow form either passed dataRow 
		public override void SetCurrentDataRow(bool isStructureOnly)
		{
			try
			{
				base.SetCurrentDataRow(isStructureOnly);
				// True asks the bridge for a row with no key, as needed when adding a record;
				// false loads the stored row for PrimaryKeyValue.
				if(isStructureOnly)
				{
					base.CurrentDataRow = idemasterBridge.GetMasterRow();
				}
				else
				{
					base.CurrentDataRow = idemasterBridge.GetMasterRow(base.PrimaryKeyValue);
				}
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}

		public override void RefreshData()
		{
			try
			{
				base.RefreshData();

				// Each column goes through DBLibrary.IsNull before the string conversion, so a
				// missing value should not reach Convert.ToString unchanged.
				this.utxtRatingID.Text=Convert.ToString(Bralerio.Shared.DBLibrary.IsNull(base.CurrentDataRow["ratiCode"],typeof(String)));
				this.utxtRatingDescription.Text=Convert.ToString(Bralerio.Shared.DBLibrary.IsNull(base.CurrentDataRow["Description"],typeof(String)));
				
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}

		public override void SetMode(Mode newMode)
		{
			try
			{
				base.SetMode(newMode);
				// Display mode disables the whole group box so both fields are read-only, while
				// Update and Add enable it and focus the code box. Any other mode leaves the
				// enabled state as it was, though base.SetMode still runs.
				switch(newMode)
				{
					case Mode.DisplayMode:
						ResetErrors();
						this.ugroupbox2.Enabled=false;
						break;

					case Mode.UpdateMode:
						ResetErrors();
						this.ugroupbox2.Enabled=true;
						this.utxtRatingID.Focus();
						break;

					case Mode.AddMode:
						ResetErrors();
						this.ugroupbox2.Enabled=true;
						this.utxtRatingID.Focus();
						break;
				}
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}

		public override void DeleteData(object primaryKeyValue)
		{
			try
			{
				// Button2 (No) is the default, so pressing Enter cancels, and a No answer returns
				// before anything is deleted.
				if(Bralerio.Windows.Forms.InfragisticsExtended.UltraMessageBox.Show("Are you sure you want to delete '"+utxtRatingID.Text +"' record?\nDeleting Rating will delete all information associated with this Rating.", 
					"DELETE Record", 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2) == DialogResult.No )
				{
					return;
				}

				//--To Delete Master
				idemasterBridge.DeleteMaster(Convert.ToInt32(primaryKeyValue));
				
				// The base form's delete handling runs only after the bridge delete returns
				// without an exception.
				base.DeleteData(primaryKeyValue);
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}
		#endregion

		//----------To populate all the edited controls wih CurrentDataRow
		private void PopulateCurrentData()
		{
			try
			{
				// The values are trimmed before storing, and ModiBy is stamped with the current
				// user's ID on every save.
				CurrentDataRow["RatiCode"]=this.utxtRatingID.Text.Trim();
				CurrentDataRow["Description"]=this.utxtRatingDescription.Text.Trim();
				CurrentDataRow["ModiBy"]=base.ApplicationUser.UserID;
				
			}
			catch
			{
				throw;
			}
		}//----End of the PopulateCurrentData

		public override void SaveData()
		{
			Bralerio.AppServices.Exception.ErrorCollection errorCol;
			try
			{
				//----Initializing New ErrorColl param----
				errorCol=new ErrorCollection();

				// Markers left by an earlier save attempt are removed before the fields are
				// checked again.
				ResetErrors();
				//--Checking ID
				if(this.utxtRatingID.Text.Trim()=="")
				{
					// The source strings "ratiCode" and "ratiDesc" must match the case labels in
					// the catch block below, or no control gets marked.
					errorCol.Add(new Error(ErrorTypes.Validation,SeverityTypes.Master,0,"ratiCode","Enter valid Rating Code."));
				}

				//--Checking Description
				if(this.utxtRatingDescription.Text.Trim()=="")
				{
					errorCol.Add(new Error(ErrorTypes.Validation,SeverityTypes.Master,0,"ratiDesc","Enter valid Description."));
				}

				// Throwing here sends local validation errors through the same catch block that
				// handles validation errors raised by the bridge.
				if(errorCol.Filter(ErrorTypes.Validation).Count > 0)
				{
					//-----If Any Errors throw-----
					throw new Bralerio.AppServices.Exception.Exception(errorCol);
				}

				PopulateCurrentData();

				//--Saving Master
				if(idemasterBridge.SaveMaster(CurrentDataRow)==true)
				{
					base.SaveData();
				}
			}
			catch(Bralerio.AppServices.Exception.Exception exp)
			{
				if(exp.Errors.Filter(ErrorTypes.Validation).Count > 0)
				{
					// Only the first error gets focus. If both boxes are empty, the code box is
					// marked and focused at errorNumber 0, and the description is marked but not
					// focused. A source matching neither case still increments the count.
					int errorNumber=0;
					foreach(Error err in exp.Errors.Filter(ErrorTypes.Validation))
					{
						switch(err.ErrorSource.Trim()) 
						{
							case "ratiCode":
								errorProvider.SetError(this.utxtRatingID,err.ErrorMessage);
								if(errorNumber == 0)
								{
									this.utxtRatingID.Focus();
								}
								break;
							case "ratiDesc":
								errorProvider.SetError(this.utxtRatingDescription,err.ErrorMessage);
								if (errorNumber == 0)
								{
									this.utxtRatingDescription.Focus();
								}
								break;
						}
						errorNumber+=1;
					}
				}
				else
				{
					// Application exceptions that carry no validation errors are reported instead
					// of being mapped to controls.
					ProcessError(exp);
				}
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}
		
		/// <summary>
		/// Setting an empty string clears the marker. SetMode and SaveData call this before
		/// changing state.
		/// </summary>
		private void ResetErrors()
		{
			try
			{
				errorProvider.SetError(this.utxtRatingID,"");
				errorProvider.SetError(this.utxtRatingDescription,"");
				
			}
			catch{throw;}
		}

		/// <summary>
		/// Both branches clear the code box's marker, so the result does not depend on the text
		/// length.
		/// </summary>
		private void txtRatingID_Validated(object sender, System.EventArgs e)
		{
			try
			{
				if(this.utxtRatingID.Text.Length==0)
				{
					this.errorProvider.SetError(utxtRatingID, "");
				}
				else
				{
					this.errorProvider.SetError(utxtRatingID, "");
				}
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}

		private void txtRatingDescription_Validated(object sender, System.EventArgs e)
		{
			try
			{
				if(this.utxtRatingDescription.Text.Length==0)
				{
					this.errorProvider.SetError(utxtRatingDescription, "");
				}
				else
				{
					this.errorProvider.SetError(utxtRatingDescription, "");
				}
			
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}

		private void utxtRatingID_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The marker is cleared as the user edits, except in Display mode or while Value
				// is null.
				if((Mode != Mode.DisplayMode) && (utxtRatingID.Value != null))
				{
					this.errorProvider.SetError(utxtRatingID, "");
				}
			
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}

		private void utxtRatingDescription_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if((Mode != Mode.DisplayMode) && (utxtRatingDescription.Value != null))
				{
					this.errorProvider.SetError(utxtRatingDescription, "");
				}
			
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}

		private void RatingMaster_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// The bridge reference is dropped when the form closes.
				idemasterBridge=null;
			}
			catch(SystemException exc)
			{
				ProcessError(exc);
			}
		}

	

}//--End of Class

}//--End of namespace
