/*
 * Edits a single-field Category record within the shared data-entry form framework, moving a
 * description between one text box and a data row. SetPrimaryKeyTable builds the Category bridge
 * and loads the key list. SetCurrentDataRow, SaveData and DeleteData all use that same
 * idemasterBridge field, so SetPrimaryKeyTable must run before them. SaveData checks the trimmed
 * text, copies it into CurrentDataRow and passes the row to the bridge. Validation failures come
 * back as OData errors and are shown beside the text box, and closing the form drops the bridge
 * reference.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Bralerio.AppServices.Exception;
using Bralerio.AppServices.IBridge.VMGold ;
using Bralerio.AppServices.BridgeFactory.VMGold ;
using Bralerio.Shared.VMGold ;
using Bralerio.Shared ;
using Bralerio.Windows.Forms.InfragisticsExtended ;

namespace  Bralerio.Windows.Forms.VMGold
{

	/// <summary>
	/// Most overrides call the base implementation before their own work. SaveData and DeleteData
	/// call it only after their bridge call has succeeded. SystemException failures go to
	/// ProcessError instead of reaching the caller.
	/// </summary>
	public class CategoryMaster : BaseDataEntryForm
	{
        #region "Constructors"
		/// <summary>
		/// Creates the form and its controls
		/// </summary>
		public CategoryMaster()
		{
			try
			{
				InitializeComponent();
			}
			catch ( System.Exception exc)
			{
				this.ProcessError(exc);
			}
		}
        #endregion
		#region Dynamically Initiated Controls
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		/// <summary>
		/// MaxLength is set to 25 in InitializeComponent, so a description can never be longer than
		/// 25 characters.
		/// </summary>
		private Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx ulDescrpttxt;
        private Infragistics.Win.Misc.UltraLabel ulDescrptlbl;
		#endregion
		#region Private

		/// <summary>
		/// Null until InitializeBridge runs inside SetPrimaryKeyTable, and set back to null on
		/// Closing; a data method called outside that window throws a NullReferenceException, which
		/// its handler passes to ProcessError.
		/// </summary>
		private Bralerio.AppServices.IBridge.VMGold.IDEMasterBridge idemasterBridge;
		#endregion

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


	

		#region Custom Methods
        /// <summary>
        /// Initializes the bridge
        /// </summary>
		private void InitializeBridge()
		{
			DEMasterBridgeFactory factory =  null ;
			try
			{
				// The factory is built from the base form's DataLibrary and asked for the Category
				// variant; only the returned bridge is kept.
				factory = new DEMasterBridgeFactory( this.DataLibrary ) ;
				this.idemasterBridge = factory.GetDEMasterBridge( DEMasters.Category)  ;
			}
			catch 
			{
				// Rethrows with the original stack, so SetPrimaryKeyTable's handler receives the
				// failure and neither base.SetPrimaryKeyTable nor the key load runs.
				throw;
			}
			finally
			{
                factory = null;
			}
		}
       
		#endregion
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ulDescrpttxt = new Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx();
            this.ulDescrptlbl = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulDescrpttxt)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.ultraGroupBox1.Appearance = appearance1;
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
            this.ultraGroupBox1.Controls.Add(this.ulDescrpttxt);
            this.ultraGroupBox1.Controls.Add(this.ulDescrptlbl);
            this.ultraGroupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ultraGroupBox1.Location = new System.Drawing.Point(8, 10);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(371, 48);
            this.ultraGroupBox1.TabIndex = 42;
            // 
            // ulDescrpttxt
            // 
            appearance2.BackColorDisabled = System.Drawing.SystemColors.Window;
            appearance2.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.ulDescrpttxt.Appearance = appearance2;
            this.ulDescrpttxt.Location = new System.Drawing.Point(80, 14);
            this.ulDescrpttxt.MaxLength = 25;
            this.ulDescrpttxt.Name = "ulDescrpttxt";
            this.ulDescrpttxt.ShowOverflowIndicator = true;
            this.ulDescrpttxt.Size = new System.Drawing.Size(267, 22);
            this.ulDescrpttxt.TabIndex = 37;
            this.ulDescrpttxt.TextChanged += new System.EventHandler(this.ulDescrpttxt_TextChanged);
            // 
            // ulDescrptlbl
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ulDescrptlbl.Appearance = appearance3;
            this.ulDescrptlbl.AutoSize = true;
            this.ulDescrptlbl.Location = new System.Drawing.Point(12, 18);
            this.ulDescrptlbl.Name = "ulDescrptlbl";
            this.ulDescrptlbl.Size = new System.Drawing.Size(60, 15);
            this.ulDescrptlbl.TabIndex = 4;
            this.ulDescrptlbl.Text = "Description";
            this.ulDescrptlbl.UseFlatMode = Infragistics.Win.DefaultableBoolean.False;
            // 
            // CategoryMaster
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(387, 72);
            this.Controls.Add(this.ultraGroupBox1);
            this.Name = "CategoryMaster";
            this.Text = "CatagoryMaster";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CategoryMaster_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ulDescrpttxt)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

         
		#region Public Methods
        /// <summary>
        /// Clears the Data
        /// </summary>
		public override void ClearData()
		{
			try
			{
				base.ClearData();
				// Clearing both the text and the error message leaves a blank field with no
				// warning for the next entry.
				this.ulDescrpttxt.Text="";
                this.errorProvider.SetError(this.ulDescrpttxt, "");
			}
			catch( SystemException exc )
			{
				this.ProcessError(exc);
			}
		}


		/// <summary>
		/// Sets the Primary key table object with control fetching and filling the table.
		/// </summary>
		public override void SetPrimaryKeyTable()
		{
			try
			{
                // The bridge has to exist before the key table is requested two lines below.
                this.InitializeBridge();
				base.SetPrimaryKeyTable();
                this.PrimaryKeyTable = this.idemasterBridge.GetMasterKeyData(this.SortColumn); 
            }
			catch(SystemException exc )
			{
				this.ProcessError(exc);
			}
		}

		/// <summary>
		/// Sets the Appropriate DataRow object. This being overriden sets the datarow object for that particular control
		/// </summary>
		/// <param name="isStructureOnly">bool object determining the type of datarow object requested(Null with Structure/Null with no structure)</param>
		public override void SetCurrentDataRow(bool isStructureOnly)        
		{
			try
			{
				base.SetCurrentDataRow (isStructureOnly);
				// True uses the GetMasterRow overload that takes no key; false loads the row for
				// the base form's current PrimaryKeyValue.
				this.CurrentDataRow = isStructureOnly ? this.idemasterBridge.GetMasterRow() : this.idemasterBridge.GetMasterRow(this.PrimaryKeyValue);
			}
			catch(SystemException exc)
			{
				this.ProcessError(exc);
			}
		}

		/// <summary>
		/// Refreshes the record that is currently pointed by the current datarow object
		/// </summary>
		public override void RefreshData()
		{
			try
			{
				base.RefreshData();
				// A DBNull description becomes an empty string through ToString, and a missing
				// column throws ArgumentException, which goes to ProcessError.
				this.ulDescrpttxt.Text=this.CurrentDataRow["Description"].ToString();
			}
			catch(SystemException exc )
			{
				this.ProcessError(exc);
			}
		}

		/// <summary>
		/// Sets The mode of the page. This is over-ridden to change the enable/disable property of the page
		/// controls depending on the mode requested.
		/// </summary>
		/// <param name="newMode">The new mode that is requested for the form to set with</param>
		public override void SetMode(Mode newMode)
		{
			try
			{
				base.SetMode (newMode);
				// View disables the group box and with it the text box inside; New and Edit enable
				// it and focus the description. Any other mode gets only the base behaviour.
				switch (newMode)
				{
					case Mode.View :
						this.ResetErrors();
						this.ultraGroupBox1.Enabled=false;
						break;
					case Mode.New :
						this.ResetErrors();
						this.ultraGroupBox1.Enabled=true;
						this.ulDescrpttxt.Focus();
						break;
					case Mode.Edit :
						this.ResetErrors();
						this.ultraGroupBox1.Enabled=true;
						this.ulDescrpttxt.Focus();
						break;
				}
					
			}
			catch(SystemException exc )
			{
				this.ProcessError(exc);
			}
		}


		/// <summary>
		/// Deletes the Data
		/// </summary>
		/// <param name="primaryKeyValue">Primary key value of the record to be deleted</param>
		public override void DeleteData(object primaryKeyValue)
		{
			try 
			{
                // Button2 makes No the default button, so pressing Enter declines, and a No
                // returns before anything is deleted. The prompt quotes the description currently
                // on screen.
                if (UltraMessageBox.Show("Are you sure you want to delete '"+this.ulDescrpttxt.Text + "' record?" + "\n" + "Deleting Category will delete all information associated with this." , "DELETE Record", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) 
					return ;
				// Convert.ToInt32 turns a boxed integer or numeric string such as "12" into 12,
				// while a non-numeric key throws FormatException before any delete.
				// base.DeleteData runs only after this call returns.
				this.idemasterBridge.DeleteMaster(Convert.ToInt32(primaryKeyValue));
				base.DeleteData (primaryKeyValue);
			}
			catch (SystemException exc )
			{
				this.ProcessError(exc);
			}
		}
		#endregion

		#region Custom Protected

		/// <summary>
		/// Populates the Current datarow with the controls value
		/// </summary>
		private void PopulateCurrentData()
		{
			try
			{
                // Saved trimmed, so "  Rings " is stored as "Rings", which matches the trimmed
                // emptiness check in SaveData.
                this.CurrentDataRow["Description"] = this.ulDescrpttxt.Text.Trim();
                
			}
			catch
			{
				throw;
			}
		}
		#endregion

		#region Public
		/// <summary>
		/// Saved the Data
		/// </summary>
		public override void SaveData()
		{
			// Clears the previous message first, so only errors from this attempt are displayed.
			this.ResetErrors();
			ErrorCollection errors;
			bool returnStatus;
            try
            {
                errors = new ErrorCollection();
                // Text made only of spaces counts as empty: "   " trims to "" and fails here.
                if (this.ulDescrpttxt.Text.Trim() == "")
                {
                    errors.Add(new Error(ErrorTypes.OData, SeverityTypes.Critical, 0, "Description", "Enter valid Category name."));
                    // Throwing the framework exception sends this local check through the same
                    // catch block as OData errors raised by SaveMaster.
                    throw new Bralerio.AppServices.Exception.Exception(errors);
                }
                else
                {
                    this.errorProvider.SetError(this.ulDescrpttxt, "");
                }
                this.PopulateCurrentData();
                returnStatus = this.idemasterBridge.SaveMaster(this.CurrentDataRow);
                // base.SaveData runs only when the bridge reports success; a false return ends the
                // method with no further action.
                if (returnStatus)
                    base.SaveData();
            }
            catch (Bralerio.AppServices.Exception.Exception exc)
            {
                // Only OData errors are shown against the field; any other framework error goes to
                // ProcessError.
                if (exc.Errors.Filter(ErrorTypes.OData).Count > 0)
                {
                    int i = 0;
                    foreach (Error thisError in exc.Errors.Filter(ErrorTypes.OData))
                    {
                        switch (thisError.ErrorSource.Trim())
                        {
                            case "Description":
                                // i counts every OData error, not only matched ones, so focus
                                // moves here only when the Description error comes first in the
                                // filtered list. Sources are trimmed before matching, and other
                                // sources are ignored.
                                this.errorProvider.SetError(this.ulDescrpttxt, thisError.ErrorMessage); if (i == 0) this.ulDescrpttxt.Focus(); break;
                        }
                        i++;
                    }
                }
                else
                {
                    this.ProcessError(exc);
                }
            }
            catch ( SystemException exc)
			{
				this.ProcessError(exc);
			}
		}
        /// <summary>
        /// Resets the Error.
        /// </summary>
		private void ResetErrors()
		{
			try
			{
				this.errorProvider.SetError(this.ulDescrpttxt, "");	
			}
			catch 
			{
				throw;
			}
		}
		#endregion

		#region Events
		private void ulDescrpttxt_TextChanged(object sender, EventArgs e)
		{
			try
			{
				// Typing any character clears the message, but emptying the box leaves an existing
				// message in place.
				if (this.ulDescrpttxt.Text.Length !=0)
				{
					this.errorProvider.SetError(this.ulDescrpttxt, "");
				}

			}
			catch ( System.Exception exc)
			{
					this.ProcessError(exc);
			}
		}
        /// <summary>
        /// Closing event to release the instance of bridge
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Cancel eventargs</param>
        private void CategoryMaster_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // After this, a data method that needs the bridge fails until SetPrimaryKeyTable
                // builds a new one.
                this.idemasterBridge = null;
            }
            catch (System.Exception exc)
            {
                this.ProcessError(exc);
            }

        }       
		#endregion
	}
}
