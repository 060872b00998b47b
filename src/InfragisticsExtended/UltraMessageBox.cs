using System.Drawing;
using System.Windows.Forms;

namespace Bralerio.Windows.Forms.InfragisticsExtended
{
	/// <summary>
	/// The program's modal message box: a text, an icon and the buttons the user answers with.
	/// </summary>
	public class UltraMessageBox : Form
	{
		private PictureBox picIcon;
		private Label lblText;
		private FlowLayoutPanel pnlButtons;

		private UltraMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			InitializeComponent();
			this.Text = caption;
			this.lblText.Text = text;
			if (IconOf(icon) != null)
				this.picIcon.Image = IconOf(icon).ToBitmap();
			DialogResult[] answers = buttons == MessageBoxButtons.YesNo ? new DialogResult[] { DialogResult.Yes, DialogResult.No } : new DialogResult[] { DialogResult.OK };
			// The panel flows right to left, so the last answer is added first.
			for (int i = answers.Length - 1; i >= 0; i--)
			{
				Button button = new Button();
				button.Name = "btn" + answers[i];
				button.Text = answers[i].ToString();
				button.DialogResult = answers[i];
				this.pnlButtons.Controls.Add(button);
			}
			Button defaultAnswer = (Button)this.pnlButtons.Controls["btn" + answers[defaultButton == MessageBoxDefaultButton.Button2 && answers.Length > 1 ? 1 : 0]];
			this.AcceptButton = defaultAnswer;
			this.ActiveControl = defaultAnswer;
			this.ClientSize = new Size(System.Math.Max(this.lblText.PreferredSize.Width + 80, 100 * answers.Length + 40), this.lblText.PreferredSize.Height + 80);
		}

		/// <summary>
		/// Shows the message and waits for the user's answer.
		/// </summary>
		/// <param name="text">The message</param>
		/// <param name="caption">The title</param>
		/// <param name="buttons">The answers offered: Yes and No, or OK</param>
		/// <param name="icon">The icon beside the message</param>
		/// <param name="defaultButton">The answer Enter gives</param>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			using (UltraMessageBox messageBox = new UltraMessageBox(text, caption, buttons, icon, defaultButton))
			{
				return messageBox.ShowDialog();
			}
		}

		private static Icon IconOf(MessageBoxIcon icon)
		{
			switch (icon)
			{
				case MessageBoxIcon.Question: return SystemIcons.Question;
				case MessageBoxIcon.Error: return SystemIcons.Error;
				case MessageBoxIcon.Warning: return SystemIcons.Warning;
				case MessageBoxIcon.Information: return SystemIcons.Information;
				default: return null;
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblText = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// picIcon
			// 
			this.picIcon.Location = new System.Drawing.Point(12, 12);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(32, 32);
			this.picIcon.TabStop = false;
			// 
			// lblText
			// 
			this.lblText.AutoSize = true;
			this.lblText.Location = new System.Drawing.Point(56, 14);
			this.lblText.MaximumSize = new System.Drawing.Size(420, 0);
			this.lblText.Name = "lblText";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
			this.pnlButtons.Size = new System.Drawing.Size(240, 36);
			// 
			// UltraMessageBox
			// 
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.pnlButtons);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UltraMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
