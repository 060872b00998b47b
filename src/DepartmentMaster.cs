/*
 * Edits a Department record, a single name field, through the same data-entry form hooks, using
 * the Department bridge. SetPrimaryKeyTable creates the bridge and loads the keys.
 * SetCurrentDataRow, SaveData and DeleteData then work through that bridge, so SetPrimaryKeyTable
 * must be called first. On save, the trimmed name and the application user's ID are written into
 * CurrentDataRow before SaveMaster. A blank name is raised as an OData error with source DeptName
 * and shown beside the text box. Deleting asks for three confirmations, and the bridge reference
 * is released on Closing and on Dispose.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Bralerio.Shared;
using Bralerio.AppServices.Exception;
using Bralerio.AppServices.BridgeFactory.VMGold ;
using Bralerio.AppServices.IBridge.VMGold ;
using Bralerio.Shared.VMGold ;
using Bralerio.Windows.Forms.InfragisticsExtended ;



namespace Bralerio.Windows.Forms.VMGold
{
    /// <summary>
    /// Overrides call the base form first, with three exceptions. SetPrimaryKeyTable builds the
    /// bridge before calling the base. SaveData and DeleteData call the base only after their
    /// bridge call succeeds.
    /// </summary>
    public class DepartmentMaster : BaseDataEntryForm
    {
        private Infragistics.Win.Misc.UltraGroupBox ugroupbox2;
        private Infragistics.Win.Misc.UltraLabel ulblDepartment;
        /// <summary>
        /// Limited to 25 characters by MaxLength in InitializeComponent.
        /// </summary>
        private Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx utxtDepartment;
        #region "Constructors"
        /// <summary>
        /// Constructor
        /// </summary>
        public DepartmentMaster()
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

        #region Private
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Assigned by InitializeDEBridge during SetPrimaryKeyTable, and reset to null by
        /// DepartmentMaster_Closing and by Dispose(true).
        /// </summary>
        private Bralerio.AppServices.IBridge.VMGold.IDEMasterBridge idemasterBridge = null;
        #endregion

        #region Private Functions
        /// <summary>
        /// Initializes the department master bridge
        /// </summary>
        private void InitializeDEBridge()
        {
            DEMasterBridgeFactory factory = null;
            try
            {
                // Builds the factory from the base form's DataLibrary and keeps only the
                // Department bridge it returns.
                factory = new DEMasterBridgeFactory(this.DataLibrary);
                this.idemasterBridge = factory.GetDEMasterBridge(DEMasters.Department);
            }
            catch
            {
                // Rethrows with the original stack, so SetPrimaryKeyTable reports the failure and
                // skips both the base call and the key load.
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
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the disposing path releases the bridge, next to the designer components.
                this.idemasterBridge = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.ugroupbox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.utxtDepartment = new Bralerio.Windows.Forms.InfragisticsExtended.UltraTextBoxEx();
            this.ulblDepartment = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.ugroupbox2)).BeginInit();
            this.ugroupbox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utxtDepartment)).BeginInit();
            this.SuspendLayout();
            // 
            // ugroupbox2
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(126)))), ((int)(((byte)(126)))));
            this.ugroupbox2.Appearance = appearance1;
            this.ugroupbox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolid;
            this.ugroupbox2.Controls.Add(this.utxtDepartment);
            this.ugroupbox2.Controls.Add(this.ulblDepartment);
            this.ugroupbox2.Location = new System.Drawing.Point(8, 10);
            this.ugroupbox2.Name = "ugroupbox2";
            this.ugroupbox2.Size = new System.Drawing.Size(370, 50);
            this.ugroupbox2.TabIndex = 0;
            this.ugroupbox2.UseAppStyling = false;
            // 
            // utxtDepartment
            // 
            appearance2.BackColorDisabled = System.Drawing.SystemColors.Window;
            appearance2.ForeColorDisabled = System.Drawing.SystemColors.ControlDarkDark;
            this.utxtDepartment.Appearance = appearance2;
            this.utxtDepartment.Location = new System.Drawing.Point(83, 14);
            this.utxtDepartment.MaxLength = 25;
            this.utxtDepartment.Name = "utxtDepartment";
            this.utxtDepartment.Size = new System.Drawing.Size(267, 22);
            this.utxtDepartment.TabIndex = 1;
            this.utxtDepartment.TextChanged += new System.EventHandler(this.utxtDepartment_TextChanged);
            // 
            // ulblDepartment
            // 
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.ulblDepartment.Appearance = appearance3;
            this.ulblDepartment.AutoSize = true;
            this.ulblDepartment.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ulblDepartment.Location = new System.Drawing.Point(12, 18);
            this.ulblDepartment.Name = "ulblDepartment";
            this.ulblDepartment.Size = new System.Drawing.Size(65, 15);
            this.ulblDepartment.TabIndex = 32;
            this.ulblDepartment.Text = "&Department ";
            this.ulblDepartment.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
            // 
            // DepartmentMaster
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(386, 72);
            this.Controls.Add(this.ugroupbox2);
            this.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DepartmentMaster";
            this.Text = "Department";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DepartmentMaster_Closing);
            this.Load += new System.EventHandler(this.DepartmentMaster_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ugroupbox2)).EndInit();
            this.ugroupbox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utxtDepartment)).EndInit();
            this.ResumeLayout(false);

        }
        #region Events
        private void DepartmentMaster_Load(object sender, EventArgs e)
        {
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Sets The mode of the page. This is over-ridden to change the enable/disable property of the page
        /// controls depending on the mode requested.
        /// </summary>
        /// <param name="newMode">The new mode that is requested for the form to set with</param>
        public override void SetMode(Mode newMode)
        {
            try
            {
                base.SetMode(newMode);
             
                // View disables the group box and the name box inside it; New and Edit enable it
                // and place the cursor in the name. Other modes receive only the base behaviour.
                switch (newMode)
                {
                    case Mode.View:
                        this.ResetErrors();
                        this.ugroupbox2.Enabled = false;
                        break;
                    case Mode.New:
                        this.ResetErrors();
                        this.ugroupbox2.Enabled = true;
                        this.utxtDepartment.Focus();
                        break;
                    case Mode.Edit:
                        this.ResetErrors();
                        this.ugroupbox2.Enabled = true;
                        this.utxtDepartment.Focus();
                        break;
                }

            }
            catch (SystemException exc)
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
                // DBLibrary.IsNull is given the DeptName value and the string type, and
                // Convert.ToString turns a null result into an empty string before it is shown.
                this.utxtDepartment.Text = Convert.ToString(DBLibrary.IsNull(this.CurrentDataRow["DeptName"], typeof(string)));
            }
            catch (SystemException exc)
            {
                this.ProcessError(exc);
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// Saved the Data
        /// </summary>
        public override void SaveData()
        {
            // Clears any earlier message, so only problems from this attempt remain visible.
            this.ResetErrors();
            ErrorCollection errors;
            bool returnStatus;
            try
            {
                errors = new ErrorCollection();
                // Whitespace-only input fails: "  " trims to "" and produces the DeptName error.
                if (this.utxtDepartment.Text.Trim() == "")
                {
                    // The source string "DeptName" is what the catch block below matches to find
                    // the text box, so the two must stay in step.
                    errors.Add(new Error(ErrorTypes.OData, SeverityTypes.Critical, 0, "DeptName", "Enter valid Department name."));
                    // Throwing sends this local failure through the same OData handling as errors
                    // returned by SaveMaster.
                    throw new Bralerio.AppServices.Exception.Exception(errors);
                }
                else
                {
                    this.errorProvider.SetError(this.utxtDepartment, "");
                }
                // Copies the trimmed name and user ID into CurrentDataRow before it is handed to
                // the bridge.
                this.PopulateCurrentData();
                returnStatus = this.idemasterBridge.SaveMaster(this.CurrentDataRow);
                // base.SaveData runs only when SaveMaster returns true; a false result leaves the
                // form unchanged and shows nothing.
                if (returnStatus)
                    base.SaveData();
            }
            catch (Bralerio.AppServices.Exception.Exception exc)
            {
              // OData errors are shown on the field, and every other framework error goes to
              // ProcessError.
              if (exc.Errors.Filter(ErrorTypes.OData).Count > 0)
                {
                    int i = 0;
                    foreach (Error thisError in exc.Errors.Filter(ErrorTypes.OData))
                    {
                        switch (thisError.ErrorSource.Trim())
                        {
                            case "DeptName":
                                // i counts all OData errors, so the name box gets focus only when
                                // its error is first in the filtered list. Sources are trimmed
                                // before matching, and unmatched sources are skipped.
                                this.errorProvider.SetError(this.utxtDepartment, thisError.ErrorMessage); if (i == 0) this.utxtDepartment.Focus(); break;
                              
                        }
                        i++;
                    }
                }
                else
                {
                    this.ProcessError(exc);
                }
            }
            catch (SystemException exc)
            {
                this.ProcessError(exc);
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// Resets the error provider that indicates the error during validation of data.
        /// </summary>
        private void ResetErrors()
        {
            try
            {
                this.errorProvider.SetError(this.utxtDepartment, "");
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Deletes the Data
        /// </summary>
        /// <param name="primaryKeyValue">Primary key value of the record to be deleted</param>
        public override void DeleteData(object primaryKeyValue)
        {
            try
            {
                // All three Yes/No prompts must be answered Yes. Each defaults to No through
                // Button2, and a No at any step returns before the bridge is called.
                if (UltraMessageBox.Show("Are you sure you want to delete '" + this.utxtDepartment.Text + "' record?", "DELETE Record", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

                if (UltraMessageBox.Show("Are you sure you want to delete all of the records in the '" + this.utxtDepartment.Text + "'?", "DELETE Record", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

                // The last prompt tells the user that the department's related contact-person
                // details are deleted with it and can't be rolled back.
                if (UltraMessageBox.Show("Once the selected Department and its related Contact person's " + "\n" + "details are deleted, the same can not be rolled back.", "DELETE Record", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return;

                // Convert.ToInt32 accepts a boxed integer or numeric string, so "5" becomes 5; a
                // non-numeric key throws FormatException, which the handler below reports.
                this.idemasterBridge.DeleteMaster(Convert.ToInt32(primaryKeyValue));
                // The base delete runs only after the bridge delete returns without an exception.
                base.DeleteData(primaryKeyValue);
            }
            catch (SystemException exc)
            {
                this.ProcessError(exc);
            }
        }
        /// <summary>
        /// Clears the Data
        /// </summary>
        public override void ClearData()
        {
            try
            {
                base.ClearData();
                this.utxtDepartment.Text = "";
            }
            catch (SystemException exc)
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
                // The bridge is created here because every later data call depends on it, starting
                // with the key load below.
                this.InitializeDEBridge();
                base.SetPrimaryKeyTable();
                // The key list is requested in the base form's current SortColumn order.
                this.PrimaryKeyTable = this.idemasterBridge.GetMasterKeyData(this.SortColumn);
            }
            catch (SystemException exc)
            {
                this.ProcessError(exc);
            }
        }
        #endregion
        #region Private Method
        /// <summary>
        /// Populates the datarow object with the value entered in the controls
        /// </summary>
        private void PopulateCurrentData()
        {
            try
            {
                this.CurrentDataRow["DeptName"] = this.utxtDepartment.Text.Trim();
                // UserID is taken from the base form's ApplicationUser, so each saved row carries
                // that user's ID along with the name.
                this.CurrentDataRow["UserID"] = this.ApplicationUser.UserID;
            }
            catch (SystemException exc)
            {
                this.ProcessError(exc);
            }
        }
        #endregion
        /// <summary>
        /// Sets the Appropriate DataRow object. This being overriden sets the datarow object for that particular control
        /// </summary>
        /// <param name="isStructureOnly">bool object determining the type of datarow object requested(Null with Structure/Null with no structure)</param>
        public override void SetCurrentDataRow(bool isStructureOnly)
        {
            try
            {
                base.SetCurrentDataRow(isStructureOnly);
                // True takes a row from the keyless GetMasterRow overload; false loads the row
                // identified by the base form's PrimaryKeyValue.
                this.CurrentDataRow = isStructureOnly ? this.idemasterBridge.GetMasterRow() : this.idemasterBridge.GetMasterRow(this.PrimaryKeyValue);
            }
            catch (SystemException exc)
            {
                this.ProcessError(exc);
            }
        }


        #region Events
        private void utxtDepartment_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // In View mode the message is left as it is. Otherwise any non-null editor Value
                // clears it; the check is against null, not against empty text.
                if (this.Mode != Mode.View)
                {
                    if (this.utxtDepartment.Value != null)
                    {
                        this.errorProvider.SetError(this.utxtDepartment, "");
                    }
                }


            }
            catch (SystemException exc)
            {
                this.ProcessError(exc);
            }
        }

        private void DepartmentMaster_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Once released, the data methods cannot reach the bridge until SetPrimaryKeyTable
                // creates a new one.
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
