/*
 * Dialog that creates a new user record or edits an existing one through the User business object.
 * The constructor picks the mode: the parameterless one generates a Guid and marks the entity as
 * new, while the Guid overload stores the given ID for editing. On Load, user groups fill the
 * combo first, then in edit mode the stored row is copied into the controls. The Save button runs
 * Helpers.CheckData and then SaveData, which checks that the two passwords match and calls Insert
 * or Update. Any failure resets DialogResult to None, so the dialog stays open even though the
 * button's DialogResult is OK.
 */
namespace CashFlow
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using CashFlow.BusinessLogic;

	public class frmUserAdminEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// In new mode this holds a generated Guid, but SaveData passes Insert a separately
		/// generated Guid, so the two values differ.
		/// </summary>
		private System.Guid m_CurrentID;
		/// <summary>
		/// Ha ez true, akkor ez egy új rekord felvitele, false esetén pedig frissítés
		/// </summary>
		private bool m_bNewEntity;

		/// <summary>
		/// A feldolgozott rekord egyedi azonosítója, vagyis az uID mező tartalmát adja vissza illetve veszi fel.
		/// </summary>
		public System.Guid CurrentID
		{
			get{ return m_CurrentID; }
			set{ m_CurrentID = value;}
		}
	
		private CashFlow.Windows.Controls.McTextBox txtUserName;
		private CashFlow.Windows.Controls.McTextBox txtPasswordAgain;
		private CashFlow.Windows.Controls.McTextBox txtLoginName;
		private CashFlow.Windows.Controls.McTextBox txtPassword;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnLogin;
		private PinkieControls.ButtonXP btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label5;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite;
		private CashFlow.Windows.Controls.TextComboBox cmbUserGroup;
		private System.Windows.Forms.CheckBox chkIsAdmin;
		private System.Windows.Forms.CheckBox chkIsSAdmin;
		private System.Windows.Forms.CheckBox chkIsCPAcc;
		private System.Windows.Forms.CheckBox chkIsInvChecker;
		private System.Windows.Forms.CheckBox chkCostStorno;
		private CashFlow.Windows.Controls.McTextBox txtUserEmail;
		private System.Windows.Forms.Label label6;

		/// <summary>
		/// Új felhasználó felvételére szolgáló konstruktor.
		/// </summary>
		public frmUserAdminEdit()
		{
			InitializeComponent();
			m_CurrentID = Guid.NewGuid();
			m_bNewEntity = true;
		}

		/// <summary>
		/// A paraméterben meghatározott azonosítójú felhasználó adatainak módosítására szolégáló konsturktor.
		/// </summary>
		/// <param name="ID">A módosítandó felhasználó egyedi azonosítója.</param>
		public frmUserAdminEdit(System.Guid ID)
		{
			InitializeComponent();
			m_CurrentID = ID;
			m_bNewEntity = false;
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		private void frmUserAdminEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Must run before RetrieveData, because setting cmbUserGroup.SelectedValue only
				// selects an item once the group list is loaded.
				this.LoadCombos(); //Kódtáblák beolvasása

				// An edit form opened with Guid.Empty skips loading, yet stays in update mode with
				// empty fields.
				if(m_CurrentID != Guid.Empty && !m_bNewEntity)
					this.RetrieveData();

				if(m_bNewEntity)
				{
					//Új rekord létrehozásakor kurzort belépési név mezőre
					txtLoginName.Select();
				}
			}
			catch (Exception ex)
			{
				// Clearing DialogResult keeps the form open after the error message is shown.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void RetrieveData()
		{
			try
			{
				User login = new User();
				DataSet set = new DataSet();
				set = login.SelectByID(m_CurrentID);

				// iRow first counts tables, then rows in the first table. Zero at either step
				// skips filling without error, so a missing record leaves the controls blank.
				int iRow = set.Tables.Count;
				if(iRow>0)
					iRow = set.Tables[0].Rows.Count;

				if(iRow>0)
				{
					DataRow row = set.Tables[0].Rows[0];

					txtLoginName.Text = row["cName"].ToString();
					txtUserName.Text = row["cUserName"].ToString();
					cmbUserGroup.SelectedValue = row["uUserGroupRef"].ToString();
					// The stored password goes into both boxes, so saving an edit without retyping
					// it passes the match check in SaveData.
					txtPassword.Text = row["cPassword"].ToString();
					txtPasswordAgain.Text = row["cPassword"].ToString();
					// A DBNull value gives an empty string, and Boolean.Parse throws
					// FormatException on it. The exception is rethrown and reaches the handler in
					// frmUserAdminEdit_Load.
					chkIsAdmin.Checked = Boolean.Parse(row["bIsAdmin"].ToString());
					chkIsSAdmin.Checked = Boolean.Parse(row["bIsSpeditorAdmin"].ToString());
					chkIsCPAcc.Checked = Boolean.Parse(row["bIsCashPointAccess"].ToString());
					chkIsInvChecker.Checked = Boolean.Parse(row["bIsInvChecker"].ToString());
					chkCostStorno.Checked = Boolean.Parse(row["bIsCostStorno"].ToString());
					txtUserEmail.Text = row["cUserEmail"].ToString();

				}
			}
			catch (Exception exp)
			{
				throw exp;
			}
		}

		/// <summary>
		/// Az addig felvitt adatokat érvényesíti.
		/// </summary>
		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(!Helpers.CheckData(this))
				{
					// btnLogin has DialogResult OK, so the click would close the dialog; setting
					// None cancels that close when validation fails.
					this.DialogResult = DialogResult.None;
					return;
				}
				if(!this.SaveData())
				{
					this.DialogResult = DialogResult.None;
					return;
				}
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Az adatok mentése. 
		/// </summary>
		private bool SaveData()
		{
			try
			{	
				User login = new User();
				bool bReturn = false;

				// string.Equals compares ordinally, so the check is case-sensitive. For example,
				// "Abc" and "abc" count as different and trigger the warning below.
				if(txtPassword.Text.Equals(txtPasswordAgain.Text))
				{				
					if(m_bNewEntity)
					{
						System.Guid Id = Guid.NewGuid();
						// new Guid(...) throws if no group is selected or the value isn't in Guid
						// format. The exception propagates to btnLogin_Click, which keeps the
						// dialog open.
						login.Insert(
							Id,
							txtLoginName.Text,
							txtUserName.Text,
							txtPassword.Text,
							new Guid(cmbUserGroup.SelectedValue.ToString()),
							chkIsAdmin.Checked,
							chkIsSAdmin.Checked,
							chkIsCPAcc.Checked,
							String.Empty,
							chkIsInvChecker.Checked,
							chkCostStorno.Checked,
							txtUserEmail.Text);
					}
					else
					{
						login.Update(
							m_CurrentID,
							txtLoginName.Text,
							txtUserName.Text,
							txtPassword.Text,
							new Guid(cmbUserGroup.SelectedValue.ToString()),
							chkIsAdmin.Checked,
							chkIsSAdmin.Checked,
							chkIsCPAcc.Checked,
							chkIsInvChecker.Checked,
							chkCostStorno.Checked,
							txtUserEmail.Text);
					}

					// Reaching here means Insert or Update returned without throwing. A thrown
					// exception skips this and is rethrown to the caller.
					bReturn = true;
				}
				else
				{
					bReturn = false;

					System.Windows.Forms.MessageBox.Show("A megadott jelszavak nem egyeznek meg.",
						System.Windows.Forms.Application.ProductName,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Warning);
				}
				
				return bReturn;
			}
			catch (Exception exp)
			{
				throw exp;
			}
		}

		private void LoadCombos()
		{
			try
			{
				UserGroup UG = new UserGroup();
				DataSet set = new DataSet();
				DataTable dataTable = new DataTable();

				set = UG.SelectAll();
				// Assumes SelectAll returns at least one table. The combo uses uID as item value
				// and cName as displayed text, which matches the Guid parsing in SaveData.
				dataTable = set.Tables[0];
				cmbUserGroup.LoadListItem(dataTable, 
					"uID", 
					"cName",
					false);
			}
			catch(Exception exp)
			{
				throw exp;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmUserAdminEdit));
			this.txtUserName = new CashFlow.Windows.Controls.McTextBox();
			this.txtPasswordAgain = new CashFlow.Windows.Controls.McTextBox();
			this.txtLoginName = new CashFlow.Windows.Controls.McTextBox();
			this.txtPassword = new CashFlow.Windows.Controls.McTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnLogin = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.infoBarLite = new CashFlow.Windows.Controls.InfoBarLite();
			this.label5 = new System.Windows.Forms.Label();
			this.cmbUserGroup = new CashFlow.Windows.Controls.TextComboBox();
			this.chkIsAdmin = new System.Windows.Forms.CheckBox();
			this.chkIsSAdmin = new System.Windows.Forms.CheckBox();
			this.chkIsCPAcc = new System.Windows.Forms.CheckBox();
			this.chkIsInvChecker = new System.Windows.Forms.CheckBox();
			this.chkCostStorno = new System.Windows.Forms.CheckBox();
			this.txtUserEmail = new CashFlow.Windows.Controls.McTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtUserName
			// 
			this.txtUserName.AllowNull = false;
			this.txtUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUserName.InvalidCharSet = "";
			this.txtUserName.Location = new System.Drawing.Point(144, 96);
			this.txtUserName.Name = "txtUserName";
			this.txtUserName.NullErrorMessage = "A felhasználói név megadása kötelező!";
			this.txtUserName.Size = new System.Drawing.Size(192, 20);
			this.txtUserName.TabIndex = 2;
			this.txtUserName.Text = "";
			this.txtUserName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtUserName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtUserName.ValidationMask = "";
			this.txtUserName.ValidCharSet = "";
			// 
			// txtPasswordAgain
			// 
			this.txtPasswordAgain.AllowNull = false;
			this.txtPasswordAgain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPasswordAgain.InvalidCharSet = "";
			this.txtPasswordAgain.Location = new System.Drawing.Point(144, 160);
			this.txtPasswordAgain.Name = "txtPasswordAgain";
			this.txtPasswordAgain.NullErrorMessage = "A jelszó megadása kötelező";
			this.txtPasswordAgain.PasswordChar = '*';
			this.txtPasswordAgain.Size = new System.Drawing.Size(192, 20);
			this.txtPasswordAgain.TabIndex = 4;
			this.txtPasswordAgain.Text = "";
			this.txtPasswordAgain.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPasswordAgain.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPasswordAgain.ValidationMask = "";
			this.txtPasswordAgain.ValidCharSet = "";
			// 
			// txtLoginName
			// 
			this.txtLoginName.AllowNull = false;
			this.txtLoginName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtLoginName.InvalidCharSet = "";
			this.txtLoginName.Location = new System.Drawing.Point(144, 64);
			this.txtLoginName.Name = "txtLoginName";
			this.txtLoginName.NullErrorMessage = "A felhasználói név megadása kötelező!";
			this.txtLoginName.Size = new System.Drawing.Size(192, 20);
			this.txtLoginName.TabIndex = 1;
			this.txtLoginName.Text = "";
			this.txtLoginName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtLoginName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtLoginName.ValidationMask = "";
			this.txtLoginName.ValidCharSet = "";
			// 
			// txtPassword
			// 
			this.txtPassword.AllowNull = false;
			this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPassword.InvalidCharSet = "";
			this.txtPassword.Location = new System.Drawing.Point(144, 128);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.NullErrorMessage = "A jelszó megadása kötelező";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(192, 20);
			this.txtPassword.TabIndex = 3;
			this.txtPassword.Text = "";
			this.txtPassword.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPassword.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPassword.ValidationMask = "";
			this.txtPassword.ValidCharSet = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(130, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Felhasználó teljes neve :";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Jelszó :";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Bejelentkezési név :";
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 338);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(352, 4);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 160);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Jelszó ismétlése:";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnLogin);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 342);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(352, 48);
			this.panel1.TabIndex = 21;
			// 
			// btnLogin
			// 
			this.btnLogin.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnLogin.DefaultScheme = true;
			this.btnLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnLogin.Hint = "";
			this.btnLogin.Location = new System.Drawing.Point(185, 12);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnLogin.Size = new System.Drawing.Size(72, 24);
			this.btnLogin.TabIndex = 0;
			this.btnLogin.Text = "Mentés";
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(265, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Mégse";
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
			this.infoBarLite.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite.Image")));
			this.infoBarLite.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.BottomRight;
			this.infoBarLite.ImageOffsetX = 2;
			this.infoBarLite.ImageOffsetY = 0;
			this.infoBarLite.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite.Name = "infoBarLite";
			this.infoBarLite.Size = new System.Drawing.Size(352, 48);
			this.infoBarLite.TabIndex = 0;
			this.infoBarLite.TabStop = false;
			this.infoBarLite.Text1 = "Felhasználó létrehozása";
			this.infoBarLite.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text1OffsetX = 0;
			this.infoBarLite.Text1OffsetY = 0;
			this.infoBarLite.Text2 = "Adja meg felhasználói nevét és jelszavát";
			this.infoBarLite.Text2Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.infoBarLite.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text2OffsetX = 20;
			this.infoBarLite.Text2OffsetY = 0;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 192);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Jogosúltsági csoport:";
			// 
			// cmbUserGroup
			// 
			this.cmbUserGroup.AllowNull = false;
			this.cmbUserGroup.BreakSort = true;
			this.cmbUserGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbUserGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUserGroup.Location = new System.Drawing.Point(144, 192);
			this.cmbUserGroup.Name = "cmbUserGroup";
			this.cmbUserGroup.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbUserGroup.Size = new System.Drawing.Size(192, 21);
			this.cmbUserGroup.TabIndex = 5;
			this.cmbUserGroup.ToolBarUse = false;
			this.cmbUserGroup.ValidationErrorMessage = "Érvénytelen karakter!";
			// 
			// chkIsAdmin
			// 
			this.chkIsAdmin.Location = new System.Drawing.Point(16, 224);
			this.chkIsAdmin.Name = "chkIsAdmin";
			this.chkIsAdmin.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkIsAdmin.Size = new System.Drawing.Size(144, 16);
			this.chkIsAdmin.TabIndex = 6;
			this.chkIsAdmin.Text = "? Rendszergazda";
			this.chkIsAdmin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkIsSAdmin
			// 
			this.chkIsSAdmin.Location = new System.Drawing.Point(16, 256);
			this.chkIsSAdmin.Name = "chkIsSAdmin";
			this.chkIsSAdmin.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkIsSAdmin.Size = new System.Drawing.Size(144, 16);
			this.chkIsSAdmin.TabIndex = 8;
			this.chkIsSAdmin.Text = "? Feltételes szállító";
			this.chkIsSAdmin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkIsCPAcc
			// 
			this.chkIsCPAcc.Location = new System.Drawing.Point(16, 288);
			this.chkIsCPAcc.Name = "chkIsCPAcc";
			this.chkIsCPAcc.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkIsCPAcc.Size = new System.Drawing.Size(144, 16);
			this.chkIsCPAcc.TabIndex = 10;
			this.chkIsCPAcc.Text = "? Pénztár jogosúltság";
			this.chkIsCPAcc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkIsInvChecker
			// 
			this.chkIsInvChecker.Location = new System.Drawing.Point(200, 224);
			this.chkIsInvChecker.Name = "chkIsInvChecker";
			this.chkIsInvChecker.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkIsInvChecker.Size = new System.Drawing.Size(136, 16);
			this.chkIsInvChecker.TabIndex = 7;
			this.chkIsInvChecker.Text = "? Számla ellenőr";
			this.chkIsInvChecker.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkCostStorno
			// 
			this.chkCostStorno.Location = new System.Drawing.Point(200, 256);
			this.chkCostStorno.Name = "chkCostStorno";
			this.chkCostStorno.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkCostStorno.Size = new System.Drawing.Size(136, 16);
			this.chkCostStorno.TabIndex = 9;
			this.chkCostStorno.Text = "? Költség sztornózás";
			this.chkCostStorno.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtUserEmail
			// 
			this.txtUserEmail.AllowNull = false;
			this.txtUserEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtUserEmail.InvalidCharSet = "";
			this.txtUserEmail.Location = new System.Drawing.Point(144, 312);
			this.txtUserEmail.Name = "txtUserEmail";
			this.txtUserEmail.NullErrorMessage = "A felhasználói név megadása kötelező!";
			this.txtUserEmail.Size = new System.Drawing.Size(192, 20);
			this.txtUserEmail.TabIndex = 11;
			this.txtUserEmail.Text = "";
			this.txtUserEmail.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtUserEmail.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtUserEmail.ValidationMask = "";
			this.txtUserEmail.ValidCharSet = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 312);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(130, 16);
			this.label6.TabIndex = 28;
			this.label6.Text = "Felhasználó email címe :";
			// 
			// frmUserAdminEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 390);
			this.Controls.Add(this.txtUserEmail);
			this.Controls.Add(this.txtUserName);
			this.Controls.Add(this.txtPasswordAgain);
			this.Controls.Add(this.txtLoginName);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.chkCostStorno);
			this.Controls.Add(this.chkIsInvChecker);
			this.Controls.Add(this.chkIsCPAcc);
			this.Controls.Add(this.chkIsSAdmin);
			this.Controls.Add(this.chkIsAdmin);
			this.Controls.Add(this.cmbUserGroup);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUserAdminEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Felhasználó";
			this.Load += new System.EventHandler(this.frmUserAdminEdit_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
