/*
 * A login form that checks the entered name and password and, on success, fills the shared
 * Helpers.actUser with the user's identity and rights. The button handler first runs
 * Helpers.CheckData on the required fields, then calls Login. Login queries by name and password,
 * then loads the full user record by ID to read the cash-point right and group. Only a successful
 * login sets DialogResult to OK. A failed one keeps the form open.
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
	/// Bejelentkezés: a felhasználó neve és jelszava alapján kitölti a Helpers.actUser-t.
	/// </summary>
	public class frmLogin : System.Windows.Forms.Form
	{
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite;
		private CashFlow.Windows.Controls.McTextBox txtLoginName;
		private CashFlow.Windows.Controls.McTextBox txtPassword;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnLogin;
		private PinkieControls.ButtonXP btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmLogin()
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

		#region public bool Login(string LoginName, string Password)
		/// <summary>
		/// Megkeresi a felhasználót a nevével és jelszavával; ha megvan, kitölti a Helpers.actUser-t
		/// (a csoportot és a pénztár jogot is, ahogy a [User] sora adja) és igazat ad.
		/// </summary>
		public bool Login(string LoginName, string Password)
		{
			try
			{
				User user = new User();
				DataSet set = user.SelectUser(LoginName, Password);

				// No matching row returns false without touching Helpers.actUser, so any values it
				// already holds stay.
				if (set.Tables.Count == 0 || set.Tables[0].Rows.Count == 0)
					return false;

				DataRow row = set.Tables[0].Rows[0];
				// uID must be Guid text; anything else throws FormatException, which reaches the
				// click handler.
				Guid id = new Guid(row["uID"].ToString());
				// A second lookup by ID is needed because the cash-point flag and group reference
				// are read from this row; only its first row is used.
				DataRow rowUser = user.SelectByID(id).Tables[0].Rows[0];

				Helpers.actUser.UserID = id.ToString();
				Helpers.actUser.UserLogin = row["cName"].ToString();
				Helpers.actUser.UserName = row["cUserName"].ToString();
				// Boolean.Parse accepts only "True"/"False" text, so an empty or DBNull column
				// throws here.
				Helpers.actUser.UserIsAdmin = Boolean.Parse(row["bIsAdmin"].ToString());
				Helpers.actUser.UserIsSAdmin = Boolean.Parse(row["bIsSpeditorAdmin"].ToString());
				Helpers.actUser.CashPointAccess = Boolean.Parse(rowUser["bIsCashPointAccess"].ToString());
				// An empty group reference, such as a DBNull column, is stored as Guid.Empty.
				if (rowUser["uUserGroupRef"].ToString().Length > 0)
					Helpers.actUser.UserGroupID = new Guid(rowUser["uUserGroupRef"].ToString());
				else
					Helpers.actUser.UserGroupID = Guid.Empty;

				return true;
			}
			catch (Exception exp)
			{
				throw exp;
			}
		}
		#endregion

		/// <summary>
		/// Hibás név vagy jelszó esetén üzen, és az ablak nyitva marad. A gombnak nincs
		/// DialogResult-ja: Mono-n a gomb DialogResult-ja a kattintás kezelője előtt bezárná az
		/// ablakot, ezért csak a sikeres belépés állítja be.
		/// </summary>
		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(!Helpers.CheckData(this))
					return;
				if(!this.Login(txtLoginName.Text, txtPassword.Text))
				{
					MessageBox.Show("Hibás bejelentkezési név vagy jelszó!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// The password is cleared and focused so the user retypes it, while the login
					// name is kept.
					txtPassword.Text = "";
					txtPassword.Select();
					return;
				}
				// Setting DialogResult closes the modal form with OK.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// Any exception from validation or Login is shown here, and the form stays open.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoBarLite = new CashFlow.Windows.Controls.InfoBarLite();
			this.txtLoginName = new CashFlow.Windows.Controls.McTextBox();
			this.txtPassword = new CashFlow.Windows.Controls.McTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnLogin = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBarLite
			// 
			this.infoBarLite.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBarLite.BackStyle = CashFlow.Windows.Controls.BackStyle.None;
			this.infoBarLite.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.BottomRight;
			this.infoBarLite.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite.Name = "infoBarLite";
			this.infoBarLite.Size = new System.Drawing.Size(352, 48);
			this.infoBarLite.TabIndex = 0;
			this.infoBarLite.TabStop = false;
			this.infoBarLite.Text1 = "Bejelentkezés";
			this.infoBarLite.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text2 = "Adja meg felhasználói nevét és jelszavát";
			this.infoBarLite.Text2Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.infoBarLite.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text2OffsetX = 20;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Bejelentkezési név :";
			// 
			// txtLoginName
			// 
			this.txtLoginName.AllowNull = false;
			this.txtLoginName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLoginName.Location = new System.Drawing.Point(144, 64);
			this.txtLoginName.Name = "txtLoginName";
			this.txtLoginName.NullErrorMessage = "A bejelentkezési név megadása kötelező!";
			this.txtLoginName.Size = new System.Drawing.Size(192, 20);
			this.txtLoginName.TabIndex = 1;
			this.txtLoginName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Jelszó :";
			// 
			// txtPassword
			// 
			this.txtPassword.AllowNull = false;
			this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword.Location = new System.Drawing.Point(144, 96);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.NullErrorMessage = "A jelszó megadása kötelező";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(192, 20);
			this.txtPassword.TabIndex = 2;
			this.txtPassword.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 132);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(352, 4);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnLogin);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 136);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(352, 48);
			this.panel1.TabIndex = 21;
			// 
			// btnLogin
			// 
			this.btnLogin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnLogin.DefaultScheme = true;
			this.btnLogin.Location = new System.Drawing.Point(185, 12);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnLogin.Size = new System.Drawing.Size(72, 24);
			this.btnLogin.TabIndex = 0;
			this.btnLogin.Text = "Belépés";
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(265, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Mégse";
			// 
			// frmLogin
			// 
			this.AcceptButton = this.btnLogin;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(352, 184);
			this.Controls.Add(this.txtLoginName);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Bejelentkezés";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
