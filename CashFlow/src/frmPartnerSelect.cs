/*
 * Shows partners from Partner.SelectAll in an XPTable grid, filtered by a partner-type radio
 * button and a search text. From the grid the user can insert, modify or delete partners through
 * frmPartnerEdit, or export the grid to an Excel file. Every load, filter change, search change
 * and edit goes through FillDatagrid, which rebuilds columns and rows and then selects a row by
 * ID. In select mode, SelectItem reads the chosen row through GetSelectedID into the m_ fields and
 * closes the dialog, so the caller must set SelectMode (and optionally PartnerType) before showing
 * the form and read the results afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using XPTable.Models;
using XPTable.Editors;
using System.IO;
using PinkieControls;
using ControlVault.MenuSuite;
using System.Data.SqlClient;
using System.Data;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Partner list dialog. In select mode it closes with OK and exposes SelectedItemID,
	/// SelectedItemName and SzemIg for the caller; otherwise it only browses and edits partners.
	/// </summary>
	public class frmPartnerSelect : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read in the Load handler to show btnSelect, and later by the double-click and Enter
		/// handlers, so it has to be set before the form loads.
		/// </summary>
		private bool m_IsSelectMode;
		/// <summary>
		/// Written by SelectItem() from GetSelectedID, which returns Guid.Empty when no row is
		/// selected.
		/// </summary>
		private Guid m_SelectedItemID;
		private string m_SelectedItemName;
		/// <summary>
		/// Only GetSelectedID writes this, and only when a row is selected; a call with no
		/// selection leaves the previous value in place.
		/// </summary>
		private string m_SzemIg;
        private Panel panel2;
        private Panel panel3;
        private XPTable.Models.Table table;
        private Button button3;
        private RadioButton radioButton3;
        private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
        private Panel panel1;
        private Label label2;
        private Label label1;
        private ButtonXP btnSelect;
        private ButtonXP btnModify;
        private ButtonXP btnInsert;
        private MenuEx menuEx1;
        private ImageList imageList1;
        private VisualStudioMenuPainter visualStudioMenuPainter1;
        private MenuItem mnuInsert;
        private MenuItem mnuUpdate;
        private MenuItem mnuDelete;
        private MenuItem menuItem25;
        private MenuItem mnuExcelExport;
        private ContextMenu contextMenu1;
        private TextBox txtSearchKey;
        private RadioButton radSale;
        private RadioButton radBuy;
        private RadioButton radAll;
        private ButtonXP btnCancel;
        private RadioButton radReseller;
        private SaveFileDialog saveFileDialog;
        private RadioButton radCommission;
        private RadioButton radWorker;

		/// <summary>
		/// Checking a button raises CheckedChanged, which reloads the grid. Values other than the
		/// five listed leave the filter unchanged.
		/// </summary>
		public string PartnerType
		{
			set
			{
				// The match is exact and case-sensitive, so "customer" changes nothing. Setting a
				// button that is already checked raises no CheckedChanged, so the grid is not
				// reloaded.
				switch(value)
				{
					case "CUSTOMER":
						radBuy.Checked = true;
						break;
					case "SUPPLIER":
						radSale.Checked = true;
						break;
					case "RESELLER":
						radReseller.Checked = true;
						break;
					case "COMMISSION":
						radCommission.Checked = true;
						break;
					case "WORKER":
						radWorker.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// Used at Load time to decide whether btnSelect is shown, so changing it after the form is
		/// shown does not show or hide the button.
		/// </summary>
		public bool SelectMode
		{
			get{ return m_IsSelectMode;}
			set{m_IsSelectMode = value;}
		}

		/// <summary>
		/// Any value set from outside is overwritten when SelectItem() runs.
		/// </summary>
		public Guid SelectedItemID
		{
			get{return m_SelectedItemID;}
			set{m_SelectedItemID = value;}
		}

		/// <summary>
		/// This is set only when a row is read as the selection.
		/// </summary>
		public string SzemIg
		{
			get{return m_SzemIg;}
		}

		/// <summary>
		/// Reset to String.Empty on Load and at the start of every GetSelectedID call.
		/// </summary>
		public string SelectedItemName
		{
			get{return m_SelectedItemName;}
			set{m_SelectedItemName = value;}
		}
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only builds the controls; the grid is filled later in the Load handler.
		/// </summary>
		public frmPartnerSelect()
		{
			InitializeComponent();
		}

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
		/// radAll.Checked is set before its CheckedChanged handler is attached, so no reload runs
		/// while the form is being built. KeyPreview is on and the Load event is wired to
		/// frmPartnerSelect_Load.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPartnerSelect));
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.button3 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.table = new XPTable.Models.Table();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuInsert = new System.Windows.Forms.MenuItem();
            this.mnuUpdate = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.mnuExcelExport = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radWorker = new System.Windows.Forms.RadioButton();
            this.radCommission = new System.Windows.Forms.RadioButton();
            this.radReseller = new System.Windows.Forms.RadioButton();
            this.radSale = new System.Windows.Forms.RadioButton();
            this.radBuy = new System.Windows.Forms.RadioButton();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearchKey = new System.Windows.Forms.TextBox();
            this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnCancel = new PinkieControls.ButtonXP();
            this.btnSelect = new PinkieControls.ButtonXP();
            this.btnModify = new PinkieControls.ButtonXP();
            this.btnInsert = new PinkieControls.ButtonXP();
            this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(0, 0);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.TabIndex = 0;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(0, 0);
            this.button3.Name = "button3";
            this.button3.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.table);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.infoBarLite1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(688, 349);
            this.panel2.TabIndex = 1;
            // 
            // table
            // 
            this.table.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(242)))), ((int)(((byte)(249)))));
            this.table.ContextMenu = this.contextMenu1;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(121)))));
            this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.table.Location = new System.Drawing.Point(0, 116);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(688, 233);
            this.table.TabIndex = 3;
            this.table.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.table_KeyPress);
            this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuInsert,
            this.mnuUpdate,
            this.mnuDelete,
            this.menuItem25,
            this.mnuExcelExport});
            // 
            // mnuInsert
            // 
            this.menuEx1.SetImageIndex(this.mnuInsert, 0);
            this.mnuInsert.Index = 0;
            this.mnuInsert.OwnerDraw = true;
            this.mnuInsert.Text = "Új partner beszúrása";
            this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
            // 
            // mnuUpdate
            // 
            this.menuEx1.SetImageIndex(this.mnuUpdate, 2);
            this.mnuUpdate.Index = 1;
            this.mnuUpdate.OwnerDraw = true;
            this.mnuUpdate.Text = "Partner módosítása";
            this.mnuUpdate.Click += new System.EventHandler(this.mnuUpdate_Click);
            // 
            // mnuDelete
            // 
            this.menuEx1.SetImageIndex(this.mnuDelete, 3);
            this.mnuDelete.Index = 2;
            this.mnuDelete.OwnerDraw = true;
            this.mnuDelete.Text = "Partner törlése";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // menuItem25
            // 
            this.menuEx1.SetImageIndex(this.menuItem25, -1);
            this.menuItem25.Index = 3;
            this.menuItem25.OwnerDraw = true;
            this.menuItem25.Text = "-";
            // 
            // mnuExcelExport
            // 
            this.menuEx1.SetImageIndex(this.mnuExcelExport, 1);
            this.mnuExcelExport.Index = 4;
            this.mnuExcelExport.OwnerDraw = true;
            this.mnuExcelExport.Text = "Mentés Excelben";
            this.mnuExcelExport.Click += new System.EventHandler(this.mnuExcelExport_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radWorker);
            this.panel1.Controls.Add(this.radCommission);
            this.panel1.Controls.Add(this.radReseller);
            this.panel1.Controls.Add(this.radSale);
            this.panel1.Controls.Add(this.radBuy);
            this.panel1.Controls.Add(this.radAll);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtSearchKey);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(688, 68);
            this.panel1.TabIndex = 66;
            // 
            // radWorker
            // 
            this.radWorker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radWorker.Location = new System.Drawing.Point(568, 48);
            this.radWorker.Name = "radWorker";
            this.radWorker.Size = new System.Drawing.Size(104, 16);
            this.radWorker.TabIndex = 2;
            this.radWorker.Text = "Dolgozó";
            // 
            // radCommission
            // 
            this.radCommission.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radCommission.Location = new System.Drawing.Point(568, 28);
            this.radCommission.Name = "radCommission";
            this.radCommission.Size = new System.Drawing.Size(104, 16);
            this.radCommission.TabIndex = 2;
            this.radCommission.Text = "Bizományos";
            this.radCommission.CheckedChanged += new System.EventHandler(this.radSale_CheckedChanged);
            // 
            // radReseller
            // 
            this.radReseller.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radReseller.Location = new System.Drawing.Point(464, 48);
            this.radReseller.Name = "radReseller";
            this.radReseller.Size = new System.Drawing.Size(88, 16);
            this.radReseller.TabIndex = 2;
            this.radReseller.Text = "Viszonteladók";
            this.radReseller.CheckedChanged += new System.EventHandler(this.radReseller_CheckedChanged);
            // 
            // radSale
            // 
            this.radSale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radSale.Location = new System.Drawing.Point(568, 8);
            this.radSale.Name = "radSale";
            this.radSale.Size = new System.Drawing.Size(104, 16);
            this.radSale.TabIndex = 2;
            this.radSale.Text = "Beszállítók";
            this.radSale.CheckedChanged += new System.EventHandler(this.radSale_CheckedChanged);
            // 
            // radBuy
            // 
            this.radBuy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radBuy.Location = new System.Drawing.Point(464, 28);
            this.radBuy.Name = "radBuy";
            this.radBuy.Size = new System.Drawing.Size(88, 16);
            this.radBuy.TabIndex = 2;
            this.radBuy.Text = "Vásárlók";
            this.radBuy.CheckedChanged += new System.EventHandler(this.radBuy_CheckedChanged);
            // 
            // radAll
            // 
            this.radAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.radAll.Checked = true;
            this.radAll.Location = new System.Drawing.Point(464, 8);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(104, 16);
            this.radAll.TabIndex = 2;
            this.radAll.TabStop = true;
            this.radAll.Text = "Minden Partner";
            this.radAll.CheckedChanged += new System.EventHandler(this.radAll_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(392, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Szűrés :";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Keresés :";
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearchKey.Location = new System.Drawing.Point(16, 28);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(255, 20);
            this.txtSearchKey.TabIndex = 1;
            this.txtSearchKey.Text = "";
            this.txtSearchKey.TextChanged += new System.EventHandler(this.txtSearchKey_TextChanged);
            this.txtSearchKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchKey_KeyPress);
            this.txtSearchKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchKey_KeyDown);
            // 
            // infoBarLite1
            // 
            this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
            this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
            this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
            this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.Far;
            this.infoBarLite1.ImageOffsetX = 2;
            this.infoBarLite1.ImageOffsetY = 0;
            this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
            this.infoBarLite1.Name = "infoBarLite1";
            this.infoBarLite1.Size = new System.Drawing.Size(688, 48);
            this.infoBarLite1.TabIndex = 65;
            this.infoBarLite1.TabStop = false;
            this.infoBarLite1.Text1 = "Partner választás";
            this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBarLite1.Text1OffsetX = 0;
            this.infoBarLite1.Text1OffsetY = 0;
            this.infoBarLite1.Text2 = "Válasszon a listából a parnerek közül";
            this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBarLite1.Text2OffsetX = 20;
            this.infoBarLite1.Text2OffsetY = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnCancel);
            this.panel3.Controls.Add(this.btnSelect);
            this.panel3.Controls.Add(this.btnModify);
            this.panel3.Controls.Add(this.btnInsert);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 349);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(688, 56);
            this.panel3.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(592, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 24);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Bezár";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnSelect.DefaultScheme = true;
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect.Hint = "";
            this.btnSelect.Location = new System.Drawing.Point(184, 16);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(80, 24);
            this.btnSelect.TabIndex = 6;
            this.btnSelect.Text = "Kiválasztás";
            this.btnSelect.Visible = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnModify
            // 
            this.btnModify.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnModify.DefaultScheme = true;
            this.btnModify.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnModify.Hint = "";
            this.btnModify.Location = new System.Drawing.Point(96, 16);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(80, 24);
            this.btnModify.TabIndex = 5;
            this.btnModify.Text = "Módosítás";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnInsert.DefaultScheme = true;
            this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInsert.Hint = "";
            this.btnInsert.Location = new System.Drawing.Point(8, 16);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(80, 24);
            this.btnInsert.TabIndex = 4;
            this.btnInsert.Text = "Új rögzítés";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // menuEx1
            // 
            this.menuEx1.ImageList = this.imageList1;
            this.menuEx1.MenuPainter = this.visualStudioMenuPainter1;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmPartnerSelect
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(688, 405);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                           this.panel2,
                                                                           this.panel3});
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmPartnerSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Partnerek";
            this.Load += new System.EventHandler(this.frmPartnerSelect_Load);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the grid, applies select mode, focuses the search box, then applies the "DM"
		/// permission rules. Any exception is shown to the user instead of propagating.
		/// </summary>
		private void frmPartnerSelect_Load(object sender, System.EventArgs e)
		{
			try
			{
				m_SelectedItemName = String.Empty;
				// With Guid.Empty, SelectItem(Guid) selects only a row whose ID text equals the
				// empty Guid text, so normally no row starts selected.
				FillDatagrid(Guid.Empty);					
				// The Enter key handlers check that this button is visible, so Enter selects a
				// partner only in select mode.
				btnSelect.Visible = m_IsSelectMode;
				txtSearchKey.Focus();
				txtSearchKey.Select();

				//security
				if (Helpers.ApplicationType == "DM")
				{
					UserGroupRight UGR = new UserGroupRight();
					// The result is only checked for a row in its first table. The contents of
					// that row are not read.
					DataSet dsData = UGR.SelectByGroupIDAndRightName(Helpers.actUser.UserGroupID, "PartnerSelect");

					btnInsert.Enabled = false;
					btnModify.Enabled = false;
					mnuInsert.Enabled = false;
					mnuUpdate.Enabled = false;
					mnuDelete.Enabled = false;

					// One or more rows for the user's group and the "PartnerSelect" right enable
					// insert, modify and delete together. No rows, or no table, leaves them all
					// disabled. btnSelect is never affected.
					if (dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0)
					{
						btnInsert.Enabled = true;
						btnModify.Enabled = true;
						mnuInsert.Enabled = true;
						mnuUpdate.Enabled = true;
						mnuDelete.Enabled = true;
					}
				}
                //security 
			}
			catch (Exception ex)
			{
				// Resetting the result keeps the dialog from closing with a result after the
				// error.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Select mode takes priority. In browse mode, checking btnModify.Enabled makes
		/// double-click follow the same "DM" permission as the Modify button.
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if (m_IsSelectMode)
					SelectItem();
				else if (btnModify.Enabled)
					Modify();
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void mnuInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When WareHouseAccess returns false, the handler returns and the edit form is not
				// opened.
				if (!Helpers.WareHouseAccess()) return;
				Insert();
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void mnuUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Modify itself checks no permission; the menu item is disabled in Load when the
				// user lacks the right.
				Modify();
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				Delete();
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}
	
		/// <summary>
		/// Rebuilds the column model and a new TableModel on every call, then selects the row whose
		/// ID text matches ID. The data depends on the checked radio button and the current search
		/// text. Exceptions are rethrown to the calling handler, which reports them.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			try
			{
				table.BeginUpdate();

                TextColumn colID = new TextColumn("ID");
                colID.Editable = false;
                colID.Visible = false;
                colID.Width = 300;

                TextColumn colName = new TextColumn("Név");
                colName.Editable = false;
                colName.Width = 250;

                TextColumn colZip = new TextColumn("Ir. szám");
                colZip.Editable = false;
                colZip.Width = 80;

                TextColumn colCity = new TextColumn("Helység");
                colCity.Editable = false;
                colCity.Width = 150;

                TextColumn colAddress = new TextColumn("Utca");
                colAddress.Editable = false;
                colAddress.Width = 200;

                TextColumn colPhone = new TextColumn("Telefon");
                colPhone.Editable = false;
                colPhone.Width = 100;

                TextColumn colSzemIg = new TextColumn("Szem.Ig");
                colSzemIg.Editable = false;
                colSzemIg.Width = 100;

				// This column order fixes the cell indexes used elsewhere: 0 is the hidden Guid
				// text, 1 is the name (search and selection), 2 to 5 are exported, and 6 is
				// SzemIg.
				table.ColumnModel = new ColumnModel(new Column[]{
                    colID , colName , colZip , colCity , colAddress , colPhone , colSzemIg});

				Partner MyPartner = new Partner();
				DataSet ds = new DataSet();
				string Type = String.Empty;

				// The radio buttons are exclusive, so at most one branch sets Type. With "all"
				// checked, Type stays String.Empty.
				if (radBuy.Checked)Type = "CUSTOMER";
				if (radSale.Checked)Type = "SUPPLIER";
				if (radReseller.Checked)Type = "RESELLER";
				if (radCommission.Checked)Type = "COMMISSION";
                if (radWorker.Checked) Type = "WORKER";
				Cursor = Cursors.WaitCursor;
				// DoEvents lets other UI events run during loading, so handlers can be entered
				// again before this fill has finished.
				Application.DoEvents();
				bool Slave = Helpers.IsSlave();
                // Type and the full search text go to the query. For example, radBuy plus "ko"
                // gives SelectAll("CUSTOMER", "ko").
                ds = MyPartner.SelectAll(Type, txtSearchKey.Text);

                //DataGrid
                Row rRow = new Row();
                // A fresh model per call discards the previous rows and selections, so nothing
                // carries over between reloads.
                TableModel tm = new TableModel();

                // RowCount first holds the number of tables. Only if there is at least one table
                // is it replaced by the row count of the first table, so a result with no tables
                // yields an empty list.
                int RowCount = ds.Tables.Count;
                if (RowCount > 0)
                    RowCount = ds.Tables[0].Rows.Count;
                if (RowCount > 0)
                {
                    // DoEvents runs once per row, so a long list keeps the window responsive but
                    // lets other handlers run in the middle of the loop.
                    for (int i = 0; i < RowCount; i++)
                    {
                        Application.DoEvents();
                        // The cell order must match the column model above. ToString on a database
                        // null gives an empty string, so null fields show as blank cells.
                        Cell[] cell = new Cell[]{
                                                    new Cell(ds.Tables[0].Rows[i]["uID"].ToString()),
                                                    new Cell(ds.Tables[0].Rows[i]["cName"].ToString()),
		                                            new Cell(ds.Tables[0].Rows[i]["cZip"].ToString()),
                                                    new Cell(ds.Tables[0].Rows[i]["cCity"].ToString()),
                                                    new Cell(ds.Tables[0].Rows[i]["cAddress"].ToString()),
                                                    new Cell(ds.Tables[0].Rows[i]["cPhone"].ToString()),
                                                    new Cell(ds.Tables[0].Rows[i]["cSzemIg"].ToString())};
                        rRow = new Row(cell);
                        tm.Rows.Add(rRow);
                    }
                }
                table.TableModel = tm;
                Cursor = Cursors.Default;
                //DataGrid

				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
				// The model is new on every fill, so the extra 3 pixels are added once per load
				// and never pile up.
				table.TableModel.RowHeight +=3;
				table.FullRowSelect = true;
				table.EndUpdate();

				// Runs after EndUpdate on the new model, so the selection applies to the rows just
				// loaded.
				SelectItem(ID);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Walks every row and selects column 1 of each row whose hidden ID text matches. It does
		/// not stop at the first match and does not scroll to it.
		/// </summary>
		private void SelectItem(Guid ID)
		{
			try
			{
				TableModel tm = new TableModel();
				tm = table.TableModel;

				int i = 0;
				foreach(Row r in tm.Rows)
				{
					// The match is by text, so the uID column must give the same text as
					// Guid.ToString for the row to be found. Column 1 is selected because column 0
					// is hidden.
					if (r.Cells[0].Text.ToString() == ID.ToString())
						table.TableModel.Selections.SelectCell(i,1);
					i ++;
                }

			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Reloads when needed and then focuses the first row whose name starts with the search
		/// text.
		/// </summary>
		private void txtSearchKey_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// A single typed character does not query the database again; it only runs the
				// prefix search below over the rows already loaded. A longer text, or clearing the
				// box, reloads the list filtered by the text.
				if (txtSearchKey.Text.Length > 1 || txtSearchKey.Text.Length == 0)
					FillDatagrid(Guid.Empty);
				
				//searching
				TableModel tm = new TableModel();
				// i is the row index passed to TableFocus for the first match.
				int i = 0;
				tm = table.TableModel;

				string s = String.Empty;
				foreach(Row r in tm.Rows)
				{
					s = r.Cells[1].Text.ToLower();
					// The match is case-insensitive, and only p == 0 counts, so the name must
					// start with the search text. The first such row gets the focus.
					int p = s.IndexOf(txtSearchKey.Text.ToLower());
					if(p == 0)
					{
						TableFocus(i);
						break;
					}
					i++;
				}
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// The Enter handlers call this with null arguments; the arguments are not used.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				SelectItem();
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// If no row is selected, the ID stays Guid.Empty and the dialog stays open with nothing
		/// changed.
		/// </summary>
		private void SelectItem()
		{
			try
			{
				m_SelectedItemID = GetSelectedID();
				if (m_SelectedItemID != Guid.Empty )
				{
					// Close runs only for a non-empty ID. The caller reads the selected values
					// after the OK result.
					this.Close();
					this.DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}
		
		/// <summary>
		/// Returns the Guid from the hidden column of the first selected row, and records that
		/// row's name and SzemIg. Returns Guid.Empty when nothing is selected.
		/// </summary>
		private Guid GetSelectedID()
		{
			try
			{
				Guid RetVal = Guid.Empty;
				// The name is cleared on every call, so a call with no selected row leaves it
				// empty.
				m_SelectedItemName = String.Empty;

				if (table.SelectedIndicies.Length > 0)
				{
					// With several rows selected, only the first index in SelectedIndicies is
					// used.
					int SelectedIndex = table.SelectedIndicies[0];
					TableModel tm = new TableModel();
					Row r = new Row();
					tm = table.TableModel;
					r = tm.Rows[SelectedIndex];
					// This throws if the hidden cell does not hold a Guid in a parsable form.
					RetVal = new Guid(r.Cells[0].Text.ToString());
					m_SelectedItemName = r.Cells[1].Text.ToString();
                    m_SzemIg = r.Cells[6].Text.ToString();
				}
				return RetVal; 
            }
			catch(Exception ex)
			{
				throw ex;
			}
		}


		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!Helpers.WareHouseAccess()) return;
				Insert();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				Modify();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Does nothing without a selected row. After an OK from the edit form, it reloads and
		/// reselects the edited partner.
		/// </summary>
		private void Modify()
		{
			try
			{
				Guid MyID = Guid.Empty;
				MyID = GetSelectedID();

				if (MyID != Guid.Empty)
				{
					// The edit form receives the selected ID; its CurrentID is read only after
					// ShowDialog returns OK.
					frmPartnerEdit frm = new frmPartnerEdit(MyID);
					DialogResult dr = frm.ShowDialog();
					// Reloading with the edited partner's ID selects that partner again in the
					// refreshed list.
					if (dr == DialogResult.OK)
						FillDatagrid(frm.CurrentID);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Opens an empty edit form and, on OK, reloads the grid selecting frm.CurrentID. If the
		/// current filter hides that partner, no row is selected.
		/// </summary>
		private void Insert()
		{
			try
			{
                // In demo builds DemoAccess can refuse a new partner before the edit form opens.
                if (Helpers.IsDEMO && !Helpers.DemoAccess("Partner")) return;

				frmPartnerEdit frm = new frmPartnerEdit();
				DialogResult dr = frm.ShowDialog();
				if (dr == DialogResult.OK)
					FillDatagrid(frm.CurrentID);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Closing a modal form whose DialogResult is None makes ShowDialog return Cancel, so the
		/// caller sees no selection.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// A radio button raises CheckedChanged when it is unchecked as well as when it is checked,
		/// so switching filters can run FillDatagrid twice; each call reads the current Checked
		/// states.
		/// </summary>
		private void radAll_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void radBuy_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void radSale_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Asks for confirmation before it reads the selection, so answering Yes with no row
		/// selected deletes nothing.
		/// </summary>
		private void Delete()
		{
			try
			{
				Guid MyID = Guid.Empty;
				if (MessageBox.Show("Biztos, hogy törölni akarja a partnert ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					Partner MyPartner = new Partner();
					// The selection is read after the message box closes, so the row still
					// selected at that point is the one deleted.
					MyID = GetSelectedID();
					if (MyID != Guid.Empty)
					{
						MyPartner.Delete(MyID);
						// The deleted partner is no longer in the list, so the row that follows is
						// chosen with SelectCell instead.
						FillDatagrid(MyID);
						table.TableModel.Selections.SelectCell(0,1);
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		private void radReseller_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Copies the visible grid rows into a one-table DataSet and writes it with
		/// Helpers.ExportToExcel to a file chosen in a save dialog.
		/// </summary>
		private void mnuExcelExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				TableModel tm = new TableModel();
				tm = table.TableModel;

				// An empty list gives a warning, and no file dialog or file is produced.
				if ( tm.Rows.Count== 0 )
				{
					MessageBox.Show("Nincs mentendő adat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

                // The export has five columns and leaves out the hidden ID and SzemIg. Cells 1 to
                // 5 map to DataRow columns 0 to 4.
                DataColumn dc = new DataColumn("Név");
                DataRow drData = null;
                DataTable dt = new DataTable();

				dt.Columns.Add(dc);
                dc = new DataColumn("Ir. szám");
				dt.Columns.Add(dc);
                dc = new DataColumn("Helység");
				dt.Columns.Add(dc);
                dc = new DataColumn("Utca");
				dt.Columns.Add(dc);
                dc = new DataColumn("Telefon");
				dt.Columns.Add(dc);

				// Only rows in the current, filtered model are exported, in grid order.
				foreach(Row r in tm.Rows)
				{
					drData = dt.NewRow();
					drData[0] = r.Cells[1].Text;
					drData[1] = r.Cells[2].Text;
					drData[2] = r.Cells[3].Text;
					drData[3] = r.Cells[4].Text;
					drData[4] = r.Cells[5].Text;
					dt.Rows.Add(drData);
				}

				DataSet ds = new DataSet();
				ds.Tables.Add(dt);

				string FileName=String.Empty;
				FileName = Path.Combine("Excel" , FileName);
				FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString() , FileName);

				if(!Directory.Exists(Path.GetDirectoryName(FileName)))
					Directory.CreateDirectory(Path.GetDirectoryName(FileName));
				// The dialog opens on the Excel folder under the application base directory.
				saveFileDialog.InitialDirectory = FileName;
				saveFileDialog.Title = "Adja meg a mentendő file nevét";
				saveFileDialog.Filter = "Excel file (*.xls)|*.xls";
				// Cancelling the save dialog writes nothing and shows no message.
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					FileName = saveFileDialog.FileName.ToString();

					// The user may type a path into a folder that does not exist yet, so the
					// folder is created before exporting.
					if(!Directory.Exists(Path.GetDirectoryName(FileName)))
						Directory.CreateDirectory(Path.GetDirectoryName(FileName));

					// Reaching the success message means ExportToExcel returned without an
					// exception; any exception goes to the catch below instead.
					Helpers.ExportToExcel(ds , FileName);
					MessageBox.Show("Az adatok sikeresen mentésre kerültek!","");
				}
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}


		#region Keresés adatok közt + Menü nyilakkal + ESC
		/// <summary>
		/// Character 13 is the carriage return sent by Enter. Outside select mode, Enter in the
		/// search box does nothing.
		/// </summary>
		private void txtSearchKey_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 13)
			{
				if (m_IsSelectMode && btnSelect.Visible)
					btnSelect_Click(null,null);
			}
		}


		/// <summary>
		/// Selects the name cell of the given row, scrolls it into view if needed, and moves the
		/// focus cell there.
		/// </summary>
		private void TableFocus(int selectedIndex)
		{
			// Indexes past the last row are ignored. EnsureVisible is called only when the table
			// scrolls.
			if(table.TableModel.Rows.Count > selectedIndex)
			{	
				table.TableModel.Selections.SelectCell(selectedIndex,1);
				if(table.Scrollable)
				{
					CellPos cp =new CellPos(selectedIndex,1);
					table.EnsureVisible(cp);
				}
				CellPos fp =new CellPos(selectedIndex,1);
				// FocusedCell is set even when the table does not scroll, so keyboard navigation
				// starts from the matched row.
				table.FocusedCell = fp;
			}
		}

		private void table_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Outside select mode, Enter in the table does nothing, and it is not passed on as a
			// search character.
			if (e.KeyChar == 13)
			{
				if (m_IsSelectMode && btnSelect.Visible)
					btnSelect_Click(null,null);
			}
			else
			{
				// A key typed in the table replaces the whole search text with that one character.
				// Because the text is one character long, TextChanged jumps to the first name
				// starting with it without reloading.
				txtSearchKey.Text = e.KeyChar.ToString();
				txtSearchKey.Focus();
				txtSearchKey.SelectionLength = 0;
				// This puts the caret after the typed character, so the next keys extend the
				// search instead of overwriting it.
				txtSearchKey.SelectionStart = 1;
			}
		}


		/// <summary>
		/// Up and Down hand the focus to the table so the arrows move through the rows. Escape
		/// closes the dialog from the search box.
		/// </summary>
		private void txtSearchKey_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Up:
					table.Focus();
					break;
				case Keys.Down:
					table.Focus();
					break;
				case Keys.Escape:
					this.Close();
					break;
				// Right has an empty case, so it behaves like any unlisted key and the text box
				// handles it normally.
				case Keys.Right:
					break;
			}
		}
		#endregion
	}
}
