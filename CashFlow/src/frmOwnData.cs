/*
 * A modal dialog for editing the company's own data. On Load it reads a DataSet from OwnData.Read
 * and copies the first row into nine text boxes. On Save it runs Helpers.CheckData on the form and
 * then passes the box texts to OwnData.Save. DialogResult is set to OK only after the save
 * succeeds. Errors in either handler go to ErrorHandler.DisplayError and leave the form open.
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
	/// Saját (cég) adatok: a nyomtatványok eladói adatai, egyben a program regisztrációja.
	/// </summary>
	public class frmOwnData : System.Windows.Forms.Form
	{
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private CashFlow.Windows.Controls.McTextBox txtZip;
		private CashFlow.Windows.Controls.McTextBox txtCity;
		private CashFlow.Windows.Controls.McTextBox txtAddress;
		private CashFlow.Windows.Controls.McTextBox txtPhone;
		private CashFlow.Windows.Controls.McTextBox txtBankAccountNumber;
		private CashFlow.Windows.Controls.McTextBox txtTaxNumber;
		private CashFlow.Windows.Controls.McTextBox txtTaxNumberUnio;
		private CashFlow.Windows.Controls.McTextBox txtContractPermission;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmOwnData()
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

		private void frmOwnData_Load(object sender, System.EventArgs e)
		{
			try
			{
				OwnData own = new OwnData();
				DataSet set = own.Read();

				// Both checks guard Rows[0]. With no table or an empty table the boxes stay blank
				// instead of throwing.
				if (set.Tables.Count > 0 && set.Tables[0].Rows.Count > 0)
				{
					// Only the first row is used; any further rows are ignored.
					DataRow row = set.Tables[0].Rows[0];

					// A DBNull column value turns into an empty string through ToString.
					txtName.Text = row["cName"].ToString();
					txtZip.Text = row["cZip"].ToString();
					txtCity.Text = row["cCity"].ToString();
					txtAddress.Text = row["cAddress"].ToString();
					txtPhone.Text = row["cPhone"].ToString();
					txtBankAccountNumber.Text = row["cBankAccountNumber"].ToString();
					txtTaxNumber.Text = row["cTaxNumber"].ToString();
					txtTaxNumberUnio.Text = row["cTaxNumberUnio"].ToString();
					txtContractPermission.Text = row["cContractPermission"].ToString();
				}
				// Focus goes to the name box even when nothing was loaded.
				txtName.Select();
			}
			catch (Exception ex)
			{
				// Catches Read errors and missing-column errors alike; boxes filled before the
				// failure keep their values.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// A cégnév kötelező; csak a sikeres mentés zárja be az ablakot (a gombnak nincs
		/// DialogResult-ja: Mono-n az a kattintás kezelője előtt bezárná).
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When the check fails, the method returns before DialogResult is set, so the
				// dialog stays open.
				if(!Helpers.CheckData(this))
					return;
				OwnData own = new OwnData();
				// Arguments are positional and must follow Save's parameter order; empty boxes are
				// passed as empty strings.
				own.Save(
					txtName.Text,
					txtZip.Text,
					txtCity.Text,
					txtAddress.Text,
					txtPhone.Text,
					txtBankAccountNumber.Text,
					txtTaxNumber.Text,
					txtTaxNumberUnio.Text,
					txtContractPermission.Text);
				// Reached only when Save returns without throwing; this closes the modal dialog
				// with OK.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// DialogResult stays unset here, so the user can correct the data and save again.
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
			this.txtName = new CashFlow.Windows.Controls.McTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtZip = new CashFlow.Windows.Controls.McTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCity = new CashFlow.Windows.Controls.McTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtAddress = new CashFlow.Windows.Controls.McTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtPhone = new CashFlow.Windows.Controls.McTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtBankAccountNumber = new CashFlow.Windows.Controls.McTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtTaxNumber = new CashFlow.Windows.Controls.McTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtTaxNumberUnio = new CashFlow.Windows.Controls.McTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtContractPermission = new CashFlow.Windows.Controls.McTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSave = new PinkieControls.ButtonXP();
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
			this.infoBarLite.Size = new System.Drawing.Size(432, 48);
			this.infoBarLite.TabIndex = 0;
			this.infoBarLite.TabStop = false;
			this.infoBarLite.Text1 = "Saját adatok";
			this.infoBarLite.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text2 = "Adja meg cége adatait";
			this.infoBarLite.Text2Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.infoBarLite.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text2OffsetX = 20;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 16);
			this.label1.TabIndex = 20;
			this.label1.Text = "Cégnév :";
			// 
			// txtName
			// 
			this.txtName.AllowNull = false;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(152, 64);
			this.txtName.MaxLength = 100;
			this.txtName.Name = "txtName";
			this.txtName.NullErrorMessage = "A cégnév megadása kötelező!";
			this.txtName.Size = new System.Drawing.Size(264, 20);
			this.txtName.TabIndex = 1;
			this.txtName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 16);
			this.label2.TabIndex = 21;
			this.label2.Text = "Irányítószám :";
			// 
			// txtZip
			// 
			this.txtZip.AllowNull = true;
			this.txtZip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtZip.Location = new System.Drawing.Point(152, 92);
			this.txtZip.MaxLength = 10;
			this.txtZip.Name = "txtZip";
			this.txtZip.Size = new System.Drawing.Size(264, 20);
			this.txtZip.TabIndex = 2;
			this.txtZip.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 120);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 22;
			this.label3.Text = "Város :";
			// 
			// txtCity
			// 
			this.txtCity.AllowNull = true;
			this.txtCity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCity.Location = new System.Drawing.Point(152, 120);
			this.txtCity.MaxLength = 50;
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(264, 20);
			this.txtCity.TabIndex = 3;
			this.txtCity.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 148);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(128, 16);
			this.label4.TabIndex = 23;
			this.label4.Text = "Cím :";
			// 
			// txtAddress
			// 
			this.txtAddress.AllowNull = true;
			this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAddress.Location = new System.Drawing.Point(152, 148);
			this.txtAddress.MaxLength = 100;
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(264, 20);
			this.txtAddress.TabIndex = 4;
			this.txtAddress.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 176);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 16);
			this.label5.TabIndex = 24;
			this.label5.Text = "Telefon :";
			// 
			// txtPhone
			// 
			this.txtPhone.AllowNull = true;
			this.txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPhone.Location = new System.Drawing.Point(152, 176);
			this.txtPhone.MaxLength = 100;
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(264, 20);
			this.txtPhone.TabIndex = 5;
			this.txtPhone.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 204);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 16);
			this.label6.TabIndex = 25;
			this.label6.Text = "Bankszámlaszám :";
			// 
			// txtBankAccountNumber
			// 
			this.txtBankAccountNumber.AllowNull = true;
			this.txtBankAccountNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBankAccountNumber.Location = new System.Drawing.Point(152, 204);
			this.txtBankAccountNumber.MaxLength = 50;
			this.txtBankAccountNumber.Name = "txtBankAccountNumber";
			this.txtBankAccountNumber.Size = new System.Drawing.Size(264, 20);
			this.txtBankAccountNumber.TabIndex = 6;
			this.txtBankAccountNumber.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 232);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 16);
			this.label7.TabIndex = 26;
			this.label7.Text = "Adószám :";
			// 
			// txtTaxNumber
			// 
			this.txtTaxNumber.AllowNull = true;
			this.txtTaxNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTaxNumber.Location = new System.Drawing.Point(152, 232);
			this.txtTaxNumber.MaxLength = 20;
			this.txtTaxNumber.Name = "txtTaxNumber";
			this.txtTaxNumber.Size = new System.Drawing.Size(264, 20);
			this.txtTaxNumber.TabIndex = 7;
			this.txtTaxNumber.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 260);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(128, 16);
			this.label8.TabIndex = 27;
			this.label8.Text = "Közösségi adószám :";
			// 
			// txtTaxNumberUnio
			// 
			this.txtTaxNumberUnio.AllowNull = true;
			this.txtTaxNumberUnio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTaxNumberUnio.Location = new System.Drawing.Point(152, 260);
			this.txtTaxNumberUnio.MaxLength = 20;
			this.txtTaxNumberUnio.Name = "txtTaxNumberUnio";
			this.txtTaxNumberUnio.Size = new System.Drawing.Size(264, 20);
			this.txtTaxNumberUnio.TabIndex = 8;
			this.txtTaxNumberUnio.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(16, 288);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(128, 16);
			this.label9.TabIndex = 28;
			this.label9.Text = "Működési engedély :";
			// 
			// txtContractPermission
			// 
			this.txtContractPermission.AllowNull = true;
			this.txtContractPermission.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtContractPermission.Location = new System.Drawing.Point(152, 288);
			this.txtContractPermission.MaxLength = 100;
			this.txtContractPermission.Name = "txtContractPermission";
			this.txtContractPermission.Size = new System.Drawing.Size(264, 20);
			this.txtContractPermission.TabIndex = 9;
			this.txtContractPermission.Validation = CashFlow.Windows.Controls.ValidationType.None;
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 320);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(432, 4);
			this.groupBox1.TabIndex = 40;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 324);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(432, 48);
			this.panel1.TabIndex = 41;
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSave.DefaultScheme = true;
			this.btnSave.Location = new System.Drawing.Point(265, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Mentés";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(345, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Mégse";
			// 
			// frmOwnData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(432, 372);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.txtZip);
			this.Controls.Add(this.txtCity);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.txtPhone);
			this.Controls.Add(this.txtBankAccountNumber);
			this.Controls.Add(this.txtTaxNumber);
			this.Controls.Add(this.txtTaxNumberUnio);
			this.Controls.Add(this.txtContractPermission);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOwnData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Saját adatok";
			this.Load += new System.EventHandler(this.frmOwnData_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
