/*
 * Changes the logged-in user's password in a modal dialog. The save handler loads the user row for
 * Helpers.actUser.UserID. It checks the typed old password against the stored cPassword and the
 * two new entries against each other, then rewrites the row through User.Update. Name and user
 * name are sent back unchanged, and an empty check-code box keeps the stored cPermCode.
 */
namespace CashFlow
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using CashFlow.BusinessLogic;

	/// <summary>
	/// A bejelentkezett felhasználó (Helpers.actUser) jelszavának cseréje: a régi jelszó és az új
	/// kétszer; mellette a számlaellenőrzési kód (cPermCode), üresen hagyva a régi marad.
	/// </summary>
	public class frmPasswordChange : System.Windows.Forms.Form
	{
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private CashFlow.Windows.Controls.McTextBox txtOldPassword;
		private CashFlow.Windows.Controls.McTextBox txtPassword;
		private CashFlow.Windows.Controls.McTextBox txtPasswordAgain;
		private CashFlow.Windows.Controls.McTextBox txtPermCode;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		public frmPasswordChange()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// A jelszó csak akkor változik, ha a régi jelszó a tárolttal, az új a megismételttel egyezik.
		/// Különben figyelmeztet, és az ablak nyitva marad.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Set to None first so that each early return leaves the dialog open. Only the
				// final assignment of OK closes it.
				this.DialogResult = DialogResult.None;
				if(!Helpers.CheckData(this)) return;

				User login = new User();
				Guid userID = new Guid(Helpers.actUser.UserID);
				DataSet set = login.SelectByID(userID);
				// If the user row is missing, the handler returns silently and nothing changes.
				if(set.Tables.Count == 0 || set.Tables[0].Rows.Count == 0) return;
				DataRow row = set.Tables[0].Rows[0];

				// String.Equals compares ordinally, so this check is case-sensitive.
				if(!txtOldPassword.Text.Equals(row["cPassword"].ToString()))
				{
					MessageBox.Show("A régi jelszó nem megfelelő.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtOldPassword.Select();
					return;
				}
				if(!txtPassword.Text.Equals(txtPasswordAgain.Text))
				{
					MessageBox.Show("A megadott jelszavak nem egyeznek meg.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtPassword.Select();
					return;
				}

				// For example, an empty txtPermCode resends the stored cPermCode, while any typed
				// code replaces it.
				login.Update(userID, row["cName"].ToString(), row["cUserName"].ToString(), txtPassword.Text,
					txtPermCode.Text.Length > 0 ? txtPermCode.Text : row["cPermCode"].ToString());
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Enter triggers Save through AcceptButton, and Esc closes the dialog through
		/// CancelButton. Only the check-code box allows empty input, unlike the three password
		/// boxes.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoBarLite = new CashFlow.Windows.Controls.InfoBarLite();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtOldPassword = new CashFlow.Windows.Controls.McTextBox();
			this.txtPassword = new CashFlow.Windows.Controls.McTextBox();
			this.txtPasswordAgain = new CashFlow.Windows.Controls.McTextBox();
			this.txtPermCode = new CashFlow.Windows.Controls.McTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBarLite
			// 
			this.infoBarLite.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.infoBarLite.BackStyle = CashFlow.Windows.Controls.BackStyle.None;
			this.infoBarLite.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite.Name = "infoBarLite";
			this.infoBarLite.Size = new System.Drawing.Size(352, 48);
			this.infoBarLite.TabIndex = 0;
			this.infoBarLite.TabStop = false;
			this.infoBarLite.Text1 = "Jelszó változtatás";
			this.infoBarLite.Text2 = "Adja meg a régi jelszavát, majd kétszer az újat";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.Text = "Régi jelszó :";
			// 
			// txtOldPassword
			// 
			this.txtOldPassword.AllowNull = false;
			this.txtOldPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOldPassword.Location = new System.Drawing.Point(144, 64);
			this.txtOldPassword.Name = "txtOldPassword";
			this.txtOldPassword.NullErrorMessage = "A jelszó megadása kötelező";
			this.txtOldPassword.PasswordChar = '*';
			this.txtOldPassword.Size = new System.Drawing.Size(176, 20);
			this.txtOldPassword.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.Text = "Új jelszó :";
			// 
			// txtPassword
			// 
			this.txtPassword.AllowNull = false;
			this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword.Location = new System.Drawing.Point(144, 96);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.NullErrorMessage = "A jelszó megadása kötelező";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(176, 20);
			this.txtPassword.TabIndex = 2;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 16);
			this.label3.Text = "Új jelszó ismétlése :";
			// 
			// txtPasswordAgain
			// 
			this.txtPasswordAgain.AllowNull = false;
			this.txtPasswordAgain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPasswordAgain.Location = new System.Drawing.Point(144, 128);
			this.txtPasswordAgain.Name = "txtPasswordAgain";
			this.txtPasswordAgain.NullErrorMessage = "A jelszó megadása kötelező";
			this.txtPasswordAgain.PasswordChar = '*';
			this.txtPasswordAgain.Size = new System.Drawing.Size(176, 20);
			this.txtPasswordAgain.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 160);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 16);
			this.label4.Text = "Ellenőrzési kód :";
			// 
			// txtPermCode
			// 
			this.txtPermCode.AllowNull = true;
			this.txtPermCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPermCode.Location = new System.Drawing.Point(144, 160);
			this.txtPermCode.MaxLength = 25;
			this.txtPermCode.Name = "txtPermCode";
			this.txtPermCode.PasswordChar = '*';
			this.txtPermCode.Size = new System.Drawing.Size(176, 20);
			this.txtPermCode.TabIndex = 4;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(352, 48);
			this.panel1.TabIndex = 5;
			// 
			// btnSave
			// 
			this.btnSave.DefaultScheme = true;
			this.btnSave.Location = new System.Drawing.Point(185, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Mentés";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(265, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Mégse";
			// 
			// frmPasswordChange
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 248);
			this.Controls.Add(this.txtOldPassword);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.txtPasswordAgain);
			this.Controls.Add(this.txtPermCode);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPasswordChange";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Jelszó változtatás";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
