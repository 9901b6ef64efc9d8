/*
 * Asks for the current user's check code and closes with OK only when it matches. Callers set the
 * title and header text through the two write-only properties, show the form as a dialog and then
 * read DialogResult. On each OK click the code is read fresh from the cPermCode column of the
 * user's row.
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
	/// Asks the logged-in user for his own check code (cPermCode) before an invoice check is
	/// written. It closes with OK only when the typed code equals that code.
	/// </summary>
	public class frmInvoiceCheckPassword : System.Windows.Forms.Form
	{
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.McTextBox txtCode;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnOK;
		private PinkieControls.ButtonXP btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Public
		/// <summary>
		/// The window title: what the code is asked for.
		/// </summary>
		public string SetWindowInfo
		{
			set { this.Text = value; }
		}

		/// <summary>
		/// The header line: which check is being written.
		/// </summary>
		public string SetBarInfo
		{
			set { infoBarLite.Text1 = value; }
		}
		#endregion

		public frmInvoiceCheckPassword()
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

		#region Events
		/// <summary>
		/// An empty field is refused by CheckData. A code that differs from the user's cPermCode
		/// keeps the dialog open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// btnOK carries DialogResult.OK from the designer, so every refusal path must
				// reset DialogResult to None to keep the dialog open.
				if(!Helpers.CheckData(this))
				{
					this.DialogResult = DialogResult.None;
					return;
				}
				User user = new User();
				// A UserID that is not a GUID throws here, and the catch block keeps the dialog
				// open.
				DataSet set = user.SelectByID(new Guid(Helpers.actUser.UserID));
				string permCode = String.Empty;
				// With no user row the expected code stays empty, so a typed code that passed
				// CheckData cannot match it.
				if(set.Tables.Count > 0 && set.Tables[0].Rows.Count > 0)
					permCode = set.Tables[0].Rows[0]["cPermCode"].ToString();
				// C# string inequality is ordinal, so the match is exact and case-sensitive.
				if(txtCode.Text != permCode)
				{
					this.DialogResult = DialogResult.None;
					MessageBox.Show("Hibás kód!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// Selecting the text means the next attempt replaces the wrong code instead of
					// appending to it.
					txtCode.SelectAll();
					txtCode.Focus();
				}
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoBarLite = new CashFlow.Windows.Controls.InfoBarLite();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCode = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOK = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.groupBox2.SuspendLayout();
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
			this.infoBarLite.ImageOffsetX = 2;
			this.infoBarLite.ImageOffsetY = 0;
			this.infoBarLite.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite.Name = "infoBarLite";
			this.infoBarLite.Size = new System.Drawing.Size(312, 48);
			this.infoBarLite.TabIndex = 0;
			this.infoBarLite.TabStop = false;
			this.infoBarLite.Text1 = "Számla ellenőrzés";
			this.infoBarLite.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text1OffsetX = 0;
			this.infoBarLite.Text1OffsetY = 0;
			this.infoBarLite.Text2 = "Adja meg az ellenőrzési kódját";
			this.infoBarLite.Text2Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.infoBarLite.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text2OffsetX = 20;
			this.infoBarLite.Text2OffsetY = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.txtCode);
			this.groupBox2.Location = new System.Drawing.Point(8, 56);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(296, 56);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Ellenőrzési kód :";
			// 
			// txtCode
			// 
			this.txtCode.AllowNull = false;
			this.txtCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCode.InvalidCharSet = "";
			this.txtCode.Location = new System.Drawing.Point(120, 22);
			this.txtCode.MaxLength = 25;
			this.txtCode.Name = "txtCode";
			this.txtCode.NullErrorMessage = "A kód megadása kötelező!";
			this.txtCode.PasswordChar = '*';
			this.txtCode.Size = new System.Drawing.Size(160, 20);
			this.txtCode.TabIndex = 1;
			this.txtCode.Text = "";
			this.txtCode.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtCode.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtCode.ValidationMask = "";
			this.txtCode.ValidCharSet = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 120);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 4);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 124);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(312, 48);
			this.panel1.TabIndex = 3;
			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnOK.DefaultScheme = true;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Hint = "";
			this.btnOK.Location = new System.Drawing.Point(145, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnOK.Size = new System.Drawing.Size(72, 24);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "Rendben";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(225, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Mégse";
			// 
			// frmInvoiceCheckPassword
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(312, 172);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInvoiceCheckPassword";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ellenőrzési kód megadása";
			this.groupBox2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
