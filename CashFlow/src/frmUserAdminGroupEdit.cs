namespace CashFlow
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using CashFlow.BusinessLogic;

	/// <summary>
	/// Jogosultsági csoport (UserGroup) neve, leírása, irodai és raktári jelzője. A csoport jogait
	/// a frmUserAdminSelect állítja.
	/// </summary>
	public class frmUserAdminGroupEdit : System.Windows.Forms.Form
	{
		private System.Guid m_CurrentID;
		/// <summary>
		/// Ha ez true, akkor ez egy új rekord felvitele, false esetén pedig frissítés
		/// </summary>
		private bool m_bNewEntity;

		/// <summary>
		/// A feldolgozott csoport egyedi azonosítója (uID).
		/// </summary>
		public System.Guid CurrentID
		{
			get{ return m_CurrentID; }
			set{ m_CurrentID = value;}
		}

		private CashFlow.Windows.Controls.InfoBarLite infoBarLite;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private CashFlow.Windows.Controls.McTextBox txtDescription;
		private System.Windows.Forms.CheckBox chkIsOffice;
		private System.Windows.Forms.CheckBox chkIsStock;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Új csoport felvételére szolgáló konstruktor.
		/// </summary>
		public frmUserAdminGroupEdit()
		{
			InitializeComponent();
			m_CurrentID = Guid.NewGuid();
			m_bNewEntity = true;
		}

		/// <summary>
		/// A megadott azonosítójú csoport módosítására szolgáló konstruktor.
		/// </summary>
		public frmUserAdminGroupEdit(System.Guid ID)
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

		private void frmUserAdminGroupEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(!m_bNewEntity)
				{
					infoBarLite.Text1 = "Csoport módosítása";
					this.RetrieveData();
				}
				txtName.Select();
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void RetrieveData()
		{
			UserGroup group = new UserGroup();
			DataSet set = group.SelectByID(m_CurrentID);

			if(set.Tables.Count > 0 && set.Tables[0].Rows.Count > 0)
			{
				DataRow row = set.Tables[0].Rows[0];

				txtName.Text = row["cName"].ToString();
				txtDescription.Text = row["cDescription"].ToString();
				// Read as the group list does: anything but True counts as unset.
				chkIsOffice.Checked = row["bIsOffice"].ToString() == "True";
				chkIsStock.Checked = row["bIsStock"].ToString() == "True";
			}
		}

		/// <summary>
		/// A kötelező név után menti a csoportot; hiba esetén az ablak nyitva marad.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(!Helpers.CheckData(this)) return;

				UserGroup group = new UserGroup();
				if(m_bNewEntity)
					group.Insert(m_CurrentID, txtName.Text, txtDescription.Text, chkIsOffice.Checked, chkIsStock.Checked);
				else
					group.Update(m_CurrentID, txtName.Text, txtDescription.Text, chkIsOffice.Checked, chkIsStock.Checked);
				// Set only after the save: a refused save must leave the dialog open.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.infoBarLite = new CashFlow.Windows.Controls.InfoBarLite();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new CashFlow.Windows.Controls.McTextBox();
			this.txtDescription = new CashFlow.Windows.Controls.McTextBox();
			this.chkIsOffice = new System.Windows.Forms.CheckBox();
			this.chkIsStock = new System.Windows.Forms.CheckBox();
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
			this.infoBarLite.Text1 = "Csoport létrehozása";
			this.infoBarLite.Text2 = "Adja meg a jogosultsági csoport adatait";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 16);
			this.label1.Text = "Csoport neve :";
			// 
			// txtName
			// 
			this.txtName.AllowNull = false;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(144, 64);
			this.txtName.MaxLength = 100;
			this.txtName.Name = "txtName";
			this.txtName.NullErrorMessage = "A csoport nevének megadása kötelező!";
			this.txtName.Size = new System.Drawing.Size(176, 20);
			this.txtName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 96);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 16);
			this.label2.Text = "Leírás :";
			// 
			// txtDescription
			// 
			this.txtDescription.AllowNull = true;
			this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDescription.Location = new System.Drawing.Point(144, 96);
			this.txtDescription.MaxLength = 255;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(176, 20);
			this.txtDescription.TabIndex = 2;
			// 
			// chkIsOffice
			// 
			this.chkIsOffice.Location = new System.Drawing.Point(16, 128);
			this.chkIsOffice.Name = "chkIsOffice";
			this.chkIsOffice.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkIsOffice.Size = new System.Drawing.Size(144, 16);
			this.chkIsOffice.TabIndex = 3;
			this.chkIsOffice.Text = "Irodai";
			this.chkIsOffice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkIsStock
			// 
			this.chkIsStock.Location = new System.Drawing.Point(192, 128);
			this.chkIsStock.Name = "chkIsStock";
			this.chkIsStock.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.chkIsStock.Size = new System.Drawing.Size(144, 16);
			this.chkIsStock.TabIndex = 4;
			this.chkIsStock.Text = "Raktár";
			this.chkIsStock.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			// frmUserAdminGroupEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 208);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.chkIsOffice);
			this.Controls.Add(this.chkIsStock);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUserAdminGroupEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Jogosultsági csoport";
			this.Load += new System.EventHandler(this.frmUserAdminGroupEdit_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
