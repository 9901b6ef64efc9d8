/*
 * Runs a modal dialog that creates or edits one ProductType record, which has a name, a remark and
 * a link to a VtszKsh entry. The parameterless constructor creates a fresh ID and marks the record
 * as new. The Guid constructor marks an existing record for editing. On Load, both combo boxes are
 * filled from one VtszKsh table, and in edit mode the stored values are copied into the controls.
 * The two combos mirror each other's selection. Save validates every IValidable child control,
 * then calls Insert or Update on ProductType. It passes ProductGroupID, which only the caller
 * sets.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CashFlow.BusinessLogic;


namespace CashFlow
{
	/// <summary>
	/// Summary description for frmProductTypeEdit.
	/// </summary>
	public class frmProductTypeEdit : System.Windows.Forms.Form
	{	
		
		#region Private members
		/// <summary>
		/// Key of the record being edited. For a new entry it is the Guid made in the constructor,
		/// and Insert receives it as the new record's ID.
		/// </summary>
		private System.Guid m_CurrentID;
		/// <summary>
		/// Nothing in this form assigns this field. A caller must set ProductGroupID before saving,
		/// or the default Guid is passed to Insert or Update.
		/// </summary>
		private System.Guid m_ProductGroupID;
		/// <summary>
		/// Chooses Insert or Update in SaveData, and whether Load reads an existing record.
		/// </summary>
		private bool m_bNewEntity;
		#endregion
		
		#region Public Properties
		public Guid CurrentID
		{
			get { return m_CurrentID; }
			set { m_CurrentID = value; }
		}
		
		public Guid ProductGroupID
		{
			get{ return m_ProductGroupID;}
			set{ m_ProductGroupID = value;}
		}
		#endregion

		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.InfoBarLite pHeader;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private System.Windows.Forms.Label label2;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel2;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnSave;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private CashFlow.Windows.Controls.TextComboBox cmbKsh;
		private CashFlow.Windows.Controls.TextComboBox cmbKshRemark;
		private System.Windows.Forms.Button btnKsh;

		private System.ComponentModel.Container components = null;

		#region Constructors
		public frmProductTypeEdit()
		{
			InitializeComponent();
			m_CurrentID = System.Guid.NewGuid();
			m_bNewEntity = true;
			pHeader.Text2 = "Új termék alcsoport létrehozása";
		}

		public frmProductTypeEdit(System.Guid ID)
		{
			InitializeComponent();
			m_CurrentID = ID;
			m_bNewEntity = false;
			pHeader.Text2 = "Termék slcsoport módosítása";			
		}
		#endregion

		#region Framework methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmProductTypeEdit));
			this.label1 = new System.Windows.Forms.Label();
			this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
			this.txtName = new CashFlow.Windows.Controls.McTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbKsh = new CashFlow.Windows.Controls.TextComboBox();
			this.cmbKshRemark = new CashFlow.Windows.Controls.TextComboBox();
			this.btnKsh = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Megnevezés :";
			// 
			// pHeader
			// 
			this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Solid;
			this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pHeader.GradientEndColor = System.Drawing.Color.White;
			this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
			this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.BottomRight;
			this.pHeader.ImageOffsetX = 2;
			this.pHeader.ImageOffsetY = 0;
			this.pHeader.Location = new System.Drawing.Point(0, 0);
			this.pHeader.Name = "pHeader";
			this.pHeader.Size = new System.Drawing.Size(418, 48);
			this.pHeader.TabIndex = 0;
			this.pHeader.TabStop = false;
			this.pHeader.Text1 = "Termék alcsoport karbantartása";
			this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text1OffsetX = 0;
			this.pHeader.Text1OffsetY = 0;
			this.pHeader.Text2 = "Új elem felvétele, illetve meglévo elem módosítása";
			this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text2OffsetX = 20;
			this.pHeader.Text2OffsetY = 0;
			// 
			// txtName
			// 
			this.txtName.AllowNull = false;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.InvalidCharSet = "";
			this.txtName.Location = new System.Drawing.Point(112, 72);
			this.txtName.Name = "txtName";
			this.txtName.NullErrorMessage = "Kötelezően kitöltendo mező!";
			this.txtName.Size = new System.Drawing.Size(280, 20);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "";
			this.txtName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtName.ValidationMask = "";
			this.txtName.ValidCharSet = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 176);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Megjegyzés :";
			// 
			// txtRemark
			// 
			this.txtRemark.AllowNull = true;
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.InvalidCharSet = "";
			this.txtRemark.Location = new System.Drawing.Point(112, 176);
			this.txtRemark.Multiline = true;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
			this.txtRemark.Size = new System.Drawing.Size(280, 31);
			this.txtRemark.TabIndex = 9;
			this.txtRemark.Text = "";
			this.txtRemark.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtRemark.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtRemark.ValidationMask = "";
			this.txtRemark.ValidCharSet = "";
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 219);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(418, 4);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.btnSave,
																				 this.btnCancel});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 223);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(418, 48);
			this.panel2.TabIndex = 11;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSave.DefaultScheme = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Hint = "";
			this.btnSave.Location = new System.Drawing.Point(256, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Mentés";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(338, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 106);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "KSH szám :";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 141);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "KSH megjegyzés :";
			// 
			// cmbKsh
			// 
			this.cmbKsh.AllowNull = false;
			this.cmbKsh.BreakSort = false;
			this.cmbKsh.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbKsh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbKsh.Location = new System.Drawing.Point(112, 106);
			this.cmbKsh.Name = "cmbKsh";
			this.cmbKsh.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
			this.cmbKsh.Size = new System.Drawing.Size(240, 21);
			this.cmbKsh.TabIndex = 4;
			this.cmbKsh.ToolBarUse = false;
			this.cmbKsh.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbKsh.SelectedIndexChanged += new System.EventHandler(this.cmbKsh_SelectedIndexChanged);
			// 
			// cmbKshRemark
			// 
			this.cmbKshRemark.AllowNull = true;
			this.cmbKshRemark.BreakSort = false;
			this.cmbKshRemark.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbKshRemark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbKshRemark.Location = new System.Drawing.Point(112, 141);
			this.cmbKshRemark.Name = "cmbKshRemark";
			this.cmbKshRemark.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
			this.cmbKshRemark.Size = new System.Drawing.Size(240, 21);
			this.cmbKshRemark.TabIndex = 6;
			this.cmbKshRemark.ToolBarUse = false;
			this.cmbKshRemark.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbKshRemark.SelectedIndexChanged += new System.EventHandler(this.cmbKshRemark_SelectedIndexChanged);
			// 
			// btnKsh
			// 
			this.btnKsh.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnKsh.Location = new System.Drawing.Point(360, 106);
			this.btnKsh.Name = "btnKsh";
			this.btnKsh.Size = new System.Drawing.Size(32, 20);
			this.btnKsh.TabIndex = 5;
			this.btnKsh.Text = "...";
			this.btnKsh.Click += new System.EventHandler(this.btnKsh_Click);
			// 
			// frmProductTypeEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(418, 271);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnKsh,
																		  this.cmbKshRemark,
																		  this.cmbKsh,
																		  this.label4,
																		  this.label3,
																		  this.label1,
																		  this.pHeader,
																		  this.txtName,
																		  this.txtRemark,
																		  this.label2,
																		  this.groupBox1,
																		  this.panel2});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProductTypeEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Termék alcsoport";
			this.Load += new System.EventHandler(this.frmProductTypeEdit_Load);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		#region Form event handlers
		#region Form loading
		private void frmProductTypeEdit_Load(object sender, System.EventArgs e)
		{
            try
            {
                // With an empty ID, the combos are not filled and no data is retrieved.
                if (m_CurrentID != System.Guid.Empty)
                {
                    // The combos must be filled before RetrieveData, because RetrieveData selects
                    // the KSH item by its uID value, and that value can only match once the list
                    // holds it.
                    LoadCombos();

                    if(!m_bNewEntity)
                        RetrieveData();
                }
                if (m_bNewEntity)
                    this.txtName.Select();

                //Read settings
                Settings clSetting = new Settings();
                // In a WareHouse program type the dialog can show data, but saving is disabled.
                if (clSetting.ReadInvoiceSetting("ProgramType") == "WareHouse")
                    this.btnSave.Enabled = false;

            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
		}
		#endregion

		#region Combo box Load and selectedIndexChanged
        private void LoadCombos()
        {
            try
            {
                VtszKsh clVtszKsh = new VtszKsh();
                DataSet ds = new DataSet();
                ds = clVtszKsh.SelectAll();
                System.Data.DataTable dtTemp = new System.Data.DataTable();
                dtTemp = ds.Tables[0];

                // Both combos bind the same table with uID as their value. This lets one uID
                // select the matching row in each: the number in one and its remark in the other.
                cmbKsh.LoadListItem(dtTemp, "uID", "cKshNumber", false);
                cmbKshRemark.LoadListItem(dtTemp, "uID", "cRemark", false);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
 
        private void cmbKsh_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
                // The partner handler then sets this combo back to the same value, so the pair
                // settles on one row.
                this.cmbKshRemark.SelectedValue = this.cmbKsh.SelectedValue;
			}
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
		}

		private void cmbKshRemark_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                this.cmbKsh.SelectedValue = this.cmbKshRemark.SelectedValue;
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
		}
		#endregion

		#region Save button pressed
		private void btnSave_Click(object sender, System.EventArgs e)
		{
            try
            {
                // btnSave has DialogResult.OK, so a click would close the dialog. Setting None
                // cancels that close, and the form stays open for correction.
                if (!CheckData())
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                SaveData();
                this.Close();
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
		}

        private void SaveData()
        {
            try
            {
                ProductType clProductType = new ProductType();

                // SelectedValue is dereferenced here without a null check. The code relies on
                // CheckData having passed first and on cmbKsh having AllowNull set to false.
                if (m_bNewEntity)
					clProductType.Insert(m_CurrentID, m_ProductGroupID.ToString(), this.cmbKsh.SelectedValue.ToString(), this.txtName.Text, this.txtRemark.Text);
				else
					clProductType.Update(m_CurrentID, m_ProductGroupID.ToString(), this.cmbKsh.SelectedValue.ToString(), this.txtName.Text, this.txtRemark.Text);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		private bool CheckData()
		{
			try
			{
				bool valid = true;
				// Only direct children of the form are checked. Check runs on each control even
				// after an earlier one fails, so every invalid field reports its error. For
				// example, an empty name with a chosen KSH number gives valid = false.
				foreach(System.Windows.Forms.Control con in this.Controls)
				{
					if (con is CashFlow.Windows.Controls.IValidable)
					{
						(con as CashFlow.Windows.Controls.IValidable).Check();
						valid = valid && (con as CashFlow.Windows.Controls.IValidable).ValidContent;
					}

				}
				
				return valid;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


        private void RetrieveData()
        {
            try
            {
                ProductType clProductType = new ProductType();
                DataSet ds = new DataSet();

                ds = clProductType.SelectByID(this.m_CurrentID);

                // If no row is found, the fields stay empty and no error is raised.
                if (ds.Tables.Count > 0)
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow theRow = ds.Tables[0].Rows[0];
                        this.txtName.Text = theRow["cName"].ToString();
                        this.txtRemark.Text = theRow["cRemark"].ToString();
                        // The stored KSH key is applied as a string against the combo's uID
                        // values. Through the SelectedIndexChanged handler, this also selects the
                        // matching remark.
                        this.cmbKsh.SelectedValue = theRow["uVtszKshID"].ToString();

                    }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        private void btnKsh_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The editor runs modally. Once it closes, both lists are re-read so that entries
                // added there appear in the combos.
                frmVtszKshEdit frmVtszKsh = new frmVtszKshEdit();
                frmVtszKsh.ShowDialog();
                //refresh cmbKsh
                VtszKsh clVtszsKsh = new VtszKsh();
                DataSet ds = new DataSet();
                DataTable dtTemp = new DataTable();
                string sTemp = string.Empty;
                ds = clVtszsKsh.SelectAll();
                dtTemp = ds.Tables[0];
                // LoadListItem replaces the items, so the current selection is saved first. It is
                // restored afterwards only if one existed.
                if (this.cmbKsh.SelectedValue != null)
                    sTemp = this.cmbKsh.SelectedValue.ToString();

                cmbKsh.LoadListItem(dtTemp, "uID", "cKshNumber", false);

                if (sTemp.Length > 0)
                    this.cmbKsh.SelectedValue = sTemp;

                sTemp = string.Empty;
                // The table is queried again for the remark combo, with the same save-and-restore
                // of its selection.
                ds = clVtszsKsh.SelectAll();
                dtTemp = ds.Tables[0];
                if (this.cmbKshRemark.SelectedValue != null)
                    sTemp = this.cmbKshRemark.SelectedValue.ToString();

                cmbKshRemark.LoadListItem(dtTemp, "uID", "cRemark", false);

                if (sTemp.Length > 0)
                    this.cmbKshRemark.SelectedValue = sTemp;

            }
            catch (System.Exception ex)
            {
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
		#endregion

		#endregion

	}
}
