/*
 * Windows Forms dialog that builds one of two stock reports and opens it in frmReports. The radio
 * pair picks either the full stock list or the list of products below their minimum stock.
 * SetControlEnabled switches the group, type and supplier filters on only for the minimum-stock
 * list. The combo handlers and the supplier picker store the chosen filters in three Guid fields,
 * with Guid.Empty meaning nothing chosen, and the group combo reloads the type combo. The list
 * button reads the radio state and calls CreateStockListData or CreateStockMinListData, each of
 * which copies rows from a business-layer DataSet into a typed report dataset and binds it to the
 * report.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CashFlow.BusinessLogic;
using CashFlow.Windows.Controls;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmStockActReport.
	/// </summary>
	public partial class frmStockActReport : System.Windows.Forms.Form
	{
		#region Member
        private InfoBarLite pHeader;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel2;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnList;
		private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private TextComboBox cmbProductGroup;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private TextComboBox cmbProductType;
        private System.Windows.Forms.Label label6;
        private LinkLabel lnkSupplierFilterEnd;
        private PinkieControls.ButtonXP btnSupplier;
        private TextBox txtSupplier;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// radStock is set as checked in InitializeComponent, so the full stock list is the default
        /// choice when the form opens.
        /// </summary>
        private System.Windows.Forms.RadioButton radStock;
        private System.Windows.Forms.RadioButton radStockMin;
        /// <summary>
        /// There is one zero-stock box for each report, and SetControlEnabled enables only the box
        /// that belongs to the selected radio option.
        /// </summary>
        private System.Windows.Forms.CheckBox cbStockWithZero;
        private System.Windows.Forms.CheckBox cbMinStockWithZero;
        /// <summary>
        /// Reset to Guid.Empty and then set again on every group change; it is passed both to the
        /// product type lookup and to the minimum-stock query.
        /// </summary>
        private Guid m_ProductGroupID = Guid.Empty;
        /// <summary>
        /// Follows the type combo's selection and is read only by CreateStockMinListData.
        /// </summary>
        private Guid m_ProductTypeID = Guid.Empty;
        /// <summary>
        /// Set only by SelectSupplier when the lookup returns a row, and cleared only by the
        /// clear-filter link, so text typed into txtSupplier never changes it.
        /// </summary>
        private Guid m_SupplierID = Guid.Empty;

		// <summary>
		// Required designer variable.
		// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Only builds the controls; the combo data is loaded later by the Load handler.
		/// </summary>
		public frmStockActReport()
		{
			// <summary>
			// Required for Windows Form Designer support
			// </summary>
			InitializeComponent();
		}
		#endregion

		// <summary>
		// Clean up any resources being used.
		// </summary>
		protected override void Dispose( bool disposing )
		{
            // components is disposed only on the disposing path, which is the call from Dispose(),
            // and the base Form cleanup runs in both cases.
            if (disposing)
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		// <summary>
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmStockActReport));
            this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new PinkieControls.ButtonXP();
            this.btnList = new PinkieControls.ButtonXP();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbStockWithZero = new System.Windows.Forms.CheckBox();
            this.radStockMin = new System.Windows.Forms.RadioButton();
            this.radStock = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lnkSupplierFilterEnd = new System.Windows.Forms.LinkLabel();
            this.btnSupplier = new PinkieControls.ButtonXP();
            this.txtSupplier = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbProductType = new CashFlow.Windows.Controls.TextComboBox();
            this.cmbProductGroup = new CashFlow.Windows.Controls.TextComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbMinStockWithZero = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.Color.FromArgb(((byte)(216)), ((byte)(228)), ((byte)(248)));
            this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.ColorFill;
            this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.GradientEndColor = System.Drawing.Color.White;
            this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
            this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.Right;
            this.pHeader.ImageOffsetX = 2;
            this.pHeader.ImageOffsetY = 0;
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(464, 48);
            this.pHeader.TabIndex = 5;
            this.pHeader.TabStop = false;
            this.pHeader.Text1 = "Raktárkészlet";
            this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text1OffsetX = 0;
            this.pHeader.Text1OffsetY = 0;
            this.pHeader.Text2 = "Raktárkészlet kimutatás a raktárban lévő aktuális termékekről";
            this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text2OffsetX = 20;
            this.pHeader.Text2OffsetY = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 230);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(464, 8);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnList);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 238);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(464, 48);
            this.panel2.TabIndex = 9;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(224)), ((byte)(223)), ((byte)(227)));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(387, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnCancel.Size = new System.Drawing.Size(64, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Mégse";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnList
            // 
            this.btnList.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(224)), ((byte)(223)), ((byte)(227)));
            this.btnList.DefaultScheme = true;
            this.btnList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnList.Hint = "";
            this.btnList.Location = new System.Drawing.Point(300, 11);
            this.btnList.Name = "btnList";
            this.btnList.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnList.Size = new System.Drawing.Size(72, 24);
            this.btnList.TabIndex = 0;
            this.btnList.Text = "Lista";
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbMinStockWithZero);
            this.groupBox2.Controls.Add(this.cbStockWithZero);
            this.groupBox2.Controls.Add(this.radStockMin);
            this.groupBox2.Controls.Add(this.radStock);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 48);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(464, 72);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Készlet kimutatás ";
            // 
            // cbStockWithZero
            // 
            this.cbStockWithZero.Location = new System.Drawing.Point(272, 24);
            this.cbStockWithZero.Name = "cbStockWithZero";
            this.cbStockWithZero.Size = new System.Drawing.Size(160, 24);
            this.cbStockWithZero.TabIndex = 12;
            this.cbStockWithZero.Text = "Nullás készletek listázása?";
            // 
            // radStockMin
            // 
            this.radStockMin.Location = new System.Drawing.Point(24, 48);
            this.radStockMin.Name = "radStockMin";
            this.radStockMin.Size = new System.Drawing.Size(216, 16);
            this.radStockMin.TabIndex = 3;
            this.radStockMin.Text = "Minimun készlet alatti termékek listája";
            this.radStockMin.CheckedChanged += new System.EventHandler(this.radStockMin_CheckedChanged);
            // 
            // radStock
            // 
            this.radStock.Checked = true;
            this.radStock.Location = new System.Drawing.Point(24, 24);
            this.radStock.Name = "radStock";
            this.radStock.Size = new System.Drawing.Size(128, 16);
            this.radStock.TabIndex = 2;
            this.radStock.TabStop = true;
            this.radStock.Text = "Raktárkészlet";
            this.radStock.CheckedChanged += new System.EventHandler(this.radStock_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lnkSupplierFilterEnd);
            this.groupBox3.Controls.Add(this.btnSupplier);
            this.groupBox3.Controls.Add(this.txtSupplier);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.cmbProductType);
            this.groupBox3.Controls.Add(this.cmbProductGroup);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 120);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(464, 120);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            // 
            // lnkSupplierFilterEnd
            // 
            this.lnkSupplierFilterEnd.Location = new System.Drawing.Point(368, 82);
            this.lnkSupplierFilterEnd.Name = "lnkSupplierFilterEnd";
            this.lnkSupplierFilterEnd.Size = new System.Drawing.Size(77, 16);
            this.lnkSupplierFilterEnd.TabIndex = 28;
            this.lnkSupplierFilterEnd.TabStop = true;
            this.lnkSupplierFilterEnd.Text = "Szűrés törlése";
            this.lnkSupplierFilterEnd.Visible = false;
            this.lnkSupplierFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupplierFilterEnd_LinkClicked);
            // 
            // btnSupplier
            // 
            this.btnSupplier.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(224)), ((byte)(223)), ((byte)(227)));
            this.btnSupplier.DefaultScheme = true;
            this.btnSupplier.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSupplier.Hint = "";
            this.btnSupplier.Location = new System.Drawing.Point(336, 78);
            this.btnSupplier.Name = "btnSupplier";
            this.btnSupplier.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnSupplier.Size = new System.Drawing.Size(24, 24);
            this.btnSupplier.TabIndex = 27;
            this.btnSupplier.Text = "...";
            this.btnSupplier.Click += new System.EventHandler(this.btnSupplier_Click);
            // 
            // txtSupplier
            // 
            this.txtSupplier.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSupplier.Location = new System.Drawing.Point(96, 80);
            this.txtSupplier.Name = "txtSupplier";
            this.txtSupplier.Size = new System.Drawing.Size(232, 20);
            this.txtSupplier.TabIndex = 26;
            this.txtSupplier.Text = "";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 16);
            this.label13.TabIndex = 29;
            this.label13.Text = "Beszállító :";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 16);
            this.label6.TabIndex = 20;
            this.label6.Text = "Termékcsoport :";
            // 
            // cmbProductType
            // 
            this.cmbProductType.AllowNull = true;
            this.cmbProductType.BreakSort = false;
            this.cmbProductType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductType.Location = new System.Drawing.Point(96, 48);
            this.cmbProductType.Name = "cmbProductType";
            this.cmbProductType.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.cmbProductType.Size = new System.Drawing.Size(336, 21);
            this.cmbProductType.TabIndex = 12;
            this.cmbProductType.ToolBarUse = false;
            this.cmbProductType.ValidationErrorMessage = "Érvénytelen karakter!";
            this.cmbProductType.SelectedIndexChanged += new System.EventHandler(this.cmbProductType_SelectedIndexChanged);
            // 
            // cmbProductGroup
            // 
            this.cmbProductGroup.AllowNull = true;
            this.cmbProductGroup.BreakSort = false;
            this.cmbProductGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductGroup.Location = new System.Drawing.Point(96, 16);
            this.cmbProductGroup.Name = "cmbProductGroup";
            this.cmbProductGroup.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.cmbProductGroup.Size = new System.Drawing.Size(336, 21);
            this.cmbProductGroup.TabIndex = 11;
            this.cmbProductGroup.ToolBarUse = false;
            this.cmbProductGroup.ValidationErrorMessage = "Érvénytelen karakter!";
            this.cmbProductGroup.SelectedIndexChanged += new System.EventHandler(this.cmbProductGroup_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 16);
            this.label4.TabIndex = 17;
            this.label4.Text = "Termékfajta :";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Name = "label5";
            this.label5.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.TabIndex = 0;
            // 
            // cbMinStockWithZero
            // 
            this.cbMinStockWithZero.Location = new System.Drawing.Point(272, 44);
            this.cbMinStockWithZero.Name = "cbMinStockWithZero";
            this.cbMinStockWithZero.Size = new System.Drawing.Size(160, 24);
            this.cbMinStockWithZero.TabIndex = 13;
            this.cbMinStockWithZero.Text = "Nullás készletek listázása?";
            // 
            // frmStockActReport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(464, 286);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.pHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStockActReport";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Raktárkészlet kimutatás";
            this.Load += new System.EventHandler(this.frmStockActReport_Load);
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#region Events
		/// <summary>
		/// The group combo is filled first, and then SetControlEnabled applies the initial radio
		/// state, so the filters start disabled because radStock is checked.
		/// </summary>
		private void frmStockActReport_Load(object sender, System.EventArgs e)
        {
            try{
                this.LoadCombos();
                this.SetControlEnabled();
            }    
            catch(Exception ex) {
                // Setting DialogResult to None keeps the form open after an error.
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
            }
        }
        /// <summary>
        /// Opens the supplier picker, then shows the clear-filter link only when a supplier ID is
        /// stored.
        /// </summary>
        private void btnSupplier_Click(object sender, System.EventArgs e)
        {
            try{
                this.SelectSupplier();
                // SelectSupplier handles its own errors, so this line runs after every selection
                // attempt.
                this.lnkSupplierFilterEnd.Visible = this.m_SupplierID != Guid.Empty;
            }
            catch(Exception ex){
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
            }
        }
        /// <summary>
        /// Clears the supplier filter so CreateStockMinListData receives Guid.Empty for the
        /// supplier.
        /// </summary>
        private void lnkSupplierFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try{
                // The ID, the text and the link are reset together so the supplier filter stays
                // consistent.
                this.m_SupplierID= Guid.Empty;
                this.txtSupplier.Text = String.Empty;
                this.lnkSupplierFilterEnd.Visible = false;
            }
            catch(Exception ex){
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
            }
		}
        /// <summary>
        /// Keeps the group filter and reloads the type combo with the chosen group's types; an
        /// empty group loads the types of no group.
        /// </summary>
        private void cmbProductGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try{
                ProductType productType = new ProductType();
                DataSet ds = new DataSet();

                this.m_ProductGroupID = Guid.Empty;
                // A null or empty SelectedValue leaves the group at Guid.Empty, and any other
                // value is parsed as a Guid; a value that is not a Guid throws FormatException,
                // which is shown by the catch below.
                if (this.cmbProductGroup.SelectedValue != null && this.cmbProductGroup.SelectedValue.ToString().Length > 0)
                    this.m_ProductGroupID = new Guid(this.cmbProductGroup.SelectedValue.ToString());

                ds = productType.SelectAll(this.m_ProductGroupID);
                // When no table comes back, the type combo keeps its previous items and
                // m_ProductTypeID keeps its previous value.
                if (ds.Tables.Count > 0)
                    this.cmbProductType.LoadListItem(ds.Tables[0],"uID","cName",false);
            }
            catch(Exception ex){
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
            }
        }
        /// <summary>
        /// Uses the same null, empty and parse rules as the group handler, storing the result in
        /// m_ProductTypeID.
        /// </summary>
        private void cmbProductType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try{
                this.m_ProductTypeID = Guid.Empty;
                if (this.cmbProductType.SelectedValue != null && this.cmbProductType.SelectedValue.ToString().Length > 0)
                    this.m_ProductTypeID = new Guid(this.cmbProductType.SelectedValue.ToString());
            }
            catch(Exception ex){
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
            }
        }
		#endregion
		#region Methodes
        /// <summary>
        /// Fills the group combo with uID as the value and cName as the text, which is the same
        /// pairing the type combo uses.
        /// </summary>
        private void LoadCombos()
        {
            try{
                ProductGroup productGroup = new ProductGroup();
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();

                ds = productGroup.SelectAll();
                // This assumes SelectAll returns at least one table; if it does not, indexing
                // Tables[0] throws, and the rethrow below hands the error to the Load handler.
                dt = ds.Tables[0];
                this.cmbProductGroup.LoadListItem(dt,"uID","cName",false);
            }
            catch(Exception ex){
                // Rethrown so the Load handler shows the error.
                throw ex;
            }
        }
        /// <summary>
        /// Opens frmPartnerSelect in select mode limited to the SUPPLIER partner type, then looks
        /// up the picked ID to get the name to display.
        /// </summary>
        private void SelectSupplier()
        {
            try{
                Partner p = new Partner();
                DataSet ds = new DataSet();
                frmPartnerSelect frm = new frmPartnerSelect();
                frm.SelectMode = true;
                frm.PartnerType = "SUPPLIER";
                frm.ShowDialog();

                // SelectedItemID is read however the dialog was closed. The supplier ID and
                // name are stored only when the lookup returns a row.
                Guid selectedID = frm.SelectedItemID;

                // An empty ID, for example after the picker is closed without a choice, leaves the
                // previous supplier and text unchanged.
                if (selectedID != Guid.Empty){
                    ds = p.SelectByID(selectedID);
                    // A lookup that returns no row also keeps the previous supplier, so the ID and
                    // the displayed name always change together.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                        DataRow dr = ds.Tables[0].Rows[0];
                        this.m_SupplierID = selectedID;
                        this.txtSupplier.Text = dr["cName"].ToString();
                    }
                }
            }
            catch(Exception ex){
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
            }
        }
        /// <summary>
        /// The report is built before frmReports is shown, and any error while building it is shown
        /// here instead of opening an empty viewer.
        /// </summary>
        private void btnList_Click(object sender, System.EventArgs e)
        {
            try{
                frmReports frm = new frmReports();

                // The full stock list is built when radStock is checked; otherwise the
                // minimum-stock list is built.
                if (this.radStock.Checked) frm.Report = this.CreateStockListData();
                else                       frm.Report = this.CreateStockMinListData();

                frm.ShowDialog();
            }
            catch(Exception ex){
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
            }
        }
        /// <summary>
        /// Closes the dialog without building any report.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e) { this.Close(); }
        /// <summary>
        /// Builds the full stock list from all products, with first net and gross sale prices,
        /// quantity, line totals and grand totals. The supplier, group and type filters are not
        /// used here.
        /// </summary>
        private Report.rptStockList CreateStockListData()
        {
            Report.rptStockList report = new CashFlow.Report.rptStockList();
            Report.dsStockList dsStockList = new CashFlow.Report.dsStockList();
            DataSet ds = new DataSet();
            Product product = new Product();
            // These running net and gross totals are filled in the loop and become the report's
            // nettoSum and bruttoSum parameters.
            double nSum=0;
            double nBrutto=0;

            // In slave mode the products come from the web service; otherwise they come from the
            // local business layer.
            if (Helpers.IsSlave()) ds = Helpers.webSrv.ProductSelectAllByType();
            else                   ds = product.SelectAllByType();
           
            // The checkbox is read once before the loop, so every row is judged by the same
            // setting.
            bool chbStockWithZero = this.cbStockWithZero.Checked;

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Each source row gives at most one report row, and rows are copied in the order
                // the query returns them.
                for (int i = 0;i < ds.Tables[0].Rows.Count;i++)
                {
                    DataRow dr = dsStockList.Tables[0].NewRow();

                    // Zero-quantity rows are skipped unless the zero-stock box is checked. This
                    // check runs before any field is copied, so the row from NewRow is dropped
                    // without being added.
                    if (chbStockWithZero==false && Helpers.ConvertToDouble(ds.Tables[0].Rows[i]["nTotalNumber"].ToString())==0) continue;

                    // The values are copied as strings into the typed dataset; the price and
                    // quantity columns are turned into numbers later by Helpers.ConvertToDouble.
                    dr["ProductCode"] = ds.Tables[0].Rows[i]["cProductCode"].ToString();
                    dr["ProductName"] = ds.Tables[0].Rows[i]["cName"].ToString();
                    dr["Netto"] = ds.Tables[0].Rows[i]["nSalePriceNetto1"].ToString();
                    dr["Brutto"] = ds.Tables[0].Rows[i]["nSalePriceBrutto1"].ToString();
                    dr["Quantity"] = ds.Tables[0].Rows[i]["nTotalNumber"].ToString();
                    // Line totals are worked out from the strings just stored. NettoSum is
                    // quantity times net unit price, so 3 items at 250 give 750. BruttoSum uses
                    // the gross price the same way.
                    dr["NettoSum"] = (Helpers.ConvertToDouble(dr["Quantity"].ToString()) * Helpers.ConvertToDouble(dr["Netto"].ToString())).ToString();
                    dr["BruttoSum"] = (Helpers.ConvertToDouble(dr["Quantity"].ToString()) * Helpers.ConvertToDouble(dr["Brutto"].ToString())).ToString();

                    dsStockList.Tables[0].Rows.Add(dr);

                    // The running totals add each stored line total, so they match the sum of the
                    // rows shown in the report.
                    nSum += Helpers.ConvertToDouble(dr["NettoSum"].ToString());
                    nBrutto += Helpers.ConvertToDouble(dr["BruttoSum"].ToString());
                }
            }

            // The data source is bound only after all rows have been added, so the report sees the
            // finished table.
            report.SetDataSource(dsStockList);

            // The net total is formatted as it is, but the gross total goes through Round first.
            // Both get the " Ft" suffix.
            Helpers.SetParameter(report, "nettoSum", Helpers.FormatInteger(nSum.ToString()) + " Ft"); 
            Helpers.SetParameter(report, "bruttoSum", Helpers.FormatInteger(Helpers.Round(nBrutto).ToString()) + " Ft"); 

            return report;
        }
        /// <summary>
        /// Builds the list of products below their minimum stock. The query does the filtering,
        /// using the selected supplier, group and type and the zero-stock choice.
        /// </summary>
        private Report.rptStockActList CreateStockMinListData()
		{
            // The report and the typed dataset used here differ from the full list, with columns
            // for barcode, minimum quantity and actual quantity.
            Report.rptStockActList report = new CashFlow.Report.rptStockActList();
            Report.dsStockActList dsStockActList = new CashFlow.Report.dsStockActList();
            DataSet ds = new DataSet();
            Product product = new Product();

            if (Helpers.IsSlave()){
                
            }
            else
            { ds = product.SelectAllByTypeMinusOnly(this.m_SupplierID,this.m_ProductGroupID,this.m_ProductTypeID,this.cbMinStockWithZero.Checked); }

             // With no table or no rows, the report is bound to an empty dataset. In slave mode
             // the new, untouched DataSet has no tables.
             if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Each returned row is copied as it is, with no filtering in this loop, because
                // the filters were already passed to the query.
                for (int i = 0;i < ds.Tables[0].Rows.Count;i++)
                {
                    DataRow dr = dsStockActList.Tables[0].NewRow();

                    dr["ProductCode"] = ds.Tables[0].Rows[i]["cProductCode"].ToString();
                    dr["ProductName"] = ds.Tables[0].Rows[i]["cName"].ToString();
                    dr["ProductBarCode"] = ds.Tables[0].Rows[i]["cBarCode"].ToString();
                    // nMinimalCount fills MinQuantity and nTotalNumber fills ActQuantity, so each
                    // report row shows the threshold next to the current stock.
                    dr["MinQuantity"] = ds.Tables[0].Rows[i]["nMinimalCount"].ToString();
                    dr["ActQuantity"] = ds.Tables[0].Rows[i]["nTotalNumber"].ToString();

                    dsStockActList.Tables[0].Rows.Add(dr);
                }
            }

            // The report is bound even when the dataset is empty, which gives an empty list
            // instead of an error.
            report.SetDataSource(dsStockActList);

            return report;
        }
        /// <summary>
        /// Switching options unchecks one radio and checks the other, so both handlers run;
        /// SetControlEnabled reads only the checked states, so it gives the same result each time.
        /// </summary>
        private void radStock_CheckedChanged(object sender, System.EventArgs e) { this.SetControlEnabled(); }
        private void radStockMin_CheckedChanged(object sender, System.EventArgs e) { this.SetControlEnabled(); }
        /// <summary>
        /// Runs on load and on every radio change. Supplier, group and type filters apply only to
        /// the minimum-stock list, so they are enabled only while it is selected. Each zero-stock
        /// box follows its own option.
        /// </summary>
        private void SetControlEnabled()
        {
            this.cbStockWithZero.Enabled = this.radStock.Checked;
            this.cbMinStockWithZero.Enabled = this.radStockMin.Checked;

            this.cmbProductGroup.Enabled = this.radStockMin.Checked;
            this.cmbProductType.Enabled = this.radStockMin.Checked;

            // The supplier box is made read-only as well as disabled while the full list is
            // selected; when it is editable, typed text is still ignored by the report.
            this.txtSupplier.ReadOnly = !this.radStockMin.Checked;
            this.txtSupplier.Enabled = this.radStockMin.Checked;
            this.btnSupplier.Enabled = this.radStockMin.Checked;
            // Enabling the link does not make it visible; its visibility depends only on whether a
            // supplier ID is stored.
            this.lnkSupplierFilterEnd.Enabled = this.radStockMin.Checked;
        }
		#endregion
	}
}
