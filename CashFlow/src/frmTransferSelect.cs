/*
 * Shows a modal list of invoices in a grid, lets the user find one by typing its number, and
 * returns the chosen invoice's ID to the caller. On Load, FillDatagrid builds the columns and
 * calls RetrieveData, which runs one of the business-logic invoice queries, builds a new row model
 * and then calls RecalculateSum to fill the net, gross and outstanding totals. TransferType, the
 * radio pair and the partner filter in m_PartnerTransferID together decide which query runs.
 * Choosing or clearing a partner reloads only the rows, while switching radios rebuilds the
 * columns as well. Every reader of the grid finds its values by fixed cell position. The caller
 * sets TransferType before showing the form and reads SelectedItemID once DialogResult is OK.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using PinkieControls;
using CashFlow.Windows.Controls;
using XPTable.Models;

#endregion

namespace CashFlow
{
	#region frmTransferSelect

	/// <summary>
	/// frmTransferSelect : Form
	/// </summary>

	public class frmTransferSelect : System.Windows.Forms.Form
	{

		#region Variables

		/// <summary>
		/// A null or unrecognised value compares unequal to "SUGG", so it behaves like the
		/// radio-driven mode with the radios visible. Only an exact "ALLOW" also enables the image
		/// in cell 1.
		/// </summary>
		private string m_TransferType;
		private System.DateTime m_dtFrom;
		private System.DateTime m_dtTo;
		/// <summary>
		/// This stays Guid.Empty unless SelectItem finds a selected row. A non-empty value is
		/// stored only on the path that also closes the form with OK.
		/// </summary>
		private System.Guid m_SelectedItemID;
		/// <summary>
		/// This is passed to every invoice query in RetrieveData. It is Guid.Empty until a partner
		/// is chosen and again after the filter is cleared.
		/// </summary>
		private System.Guid m_PartnerTransferID = System.Guid.Empty;

		#endregion

		#region Properties

		/// <summary>
		/// SelectItem sets this just before the form closes with DialogResult.OK.
		/// </summary>
		public System.Guid SelectedItemID
		{
			get { return m_SelectedItemID; }
			set { m_SelectedItemID = value; }
		}

		public System.DateTime DateFrom
		{
			get { return m_dtFrom; }
			set { m_dtFrom = value; }
		}

		public System.DateTime DateTo
		{
			get { return m_dtTo; }
			set { m_dtTo = value; }
		}

		/// <summary>
		/// This is compared with "SUGG" and "ALLOW" and must be set before Load.
		/// </summary>
		public string TransferType
		{
			get { return m_TransferType; }
			set { m_TransferType = value; }
		}

		#endregion

		#region Control Members

		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Each RetrieveData replaces the grid's TableModel, and each FillDatagrid also replaces
		/// its ColumnModel. Row objects therefore never survive a reload, and the selection starts
		/// again at the first row.
		/// </summary>
		private XPTable.Models.Table table;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private PinkieControls.ButtonXP btnSelect;
		private System.Windows.Forms.TextBox txtSearchKey;
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private System.Windows.Forms.ImageList imageList1;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private System.Windows.Forms.MenuItem mnuExcelExport;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private PinkieControls.ButtonXP btnCancel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		/// <summary>
		/// The designer sets this radio to checked before its CheckedChanged handler is attached,
		/// so no grid fill runs during construction. The first fill happens on Load.
		/// </summary>
		private System.Windows.Forms.RadioButton radInvoiceSugg;
		private System.Windows.Forms.RadioButton radInvoiceChecked;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txtPartnerName;
		private PinkieControls.ButtonXP btnPartnerSelect;
		/// <summary>
		/// The link starts hidden. Picking a partner shows it, and clicking it clears the filter
		/// and hides it again.
		/// </summary>
		private System.Windows.Forms.LinkLabel llPartnerSelect;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private CashFlow.Windows.Controls.McTextBox txtBruttoSum;
		private CashFlow.Windows.Controls.McTextBox txtNettoSum;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel4;
		private CashFlow.Windows.Controls.McTextBox txtRemainSum;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Class Constructor

		/// <summary>
		/// InitializeComponent only builds the controls and wires their handlers. No data is read
		/// until the Load event.
		/// </summary>
		public frmTransferSelect()
		{
			//
			// Windows Form-Designer támogatás
			//
			InitializeComponent();
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Takarítsuk el a használt erőforrásokat.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the menu extender, the image list and the menu
			// painter, because they were created with it. Disposing it releases all three, and the
			// rest of the controls are released by base.Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent

		/// <summary>
		/// Docked controls lay out from the last one added back to the first. The info bar
		/// therefore takes the top, the button panel the bottom and the filter panel the next strip
		/// at the top, and the table fills the space left over. The cancel button has DialogResult
		/// None, so only SelectItem ever closes the form with OK.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTransferSelect));
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnSelect = new PinkieControls.ButtonXP();
			this.table = new XPTable.Models.Table();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuExcelExport = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.txtRemainSum = new CashFlow.Windows.Controls.McTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtNettoSum = new CashFlow.Windows.Controls.McTextBox();
			this.txtBruttoSum = new CashFlow.Windows.Controls.McTextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.llPartnerSelect = new System.Windows.Forms.LinkLabel();
			this.btnPartnerSelect = new PinkieControls.ButtonXP();
			this.label29 = new System.Windows.Forms.Label();
			this.txtPartnerName = new System.Windows.Forms.TextBox();
			this.radInvoiceSugg = new System.Windows.Forms.RadioButton();
			this.radInvoiceChecked = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSearchKey = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBarLite1
			// 
			this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Image;
			this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.LeftTop;
			this.infoBarLite1.ImageOffsetX = 2;
			this.infoBarLite1.ImageOffsetY = 0;
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(848, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.TabStop = false;
			this.infoBarLite1.Text1 = "Számla választás";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text1OffsetX = 0;
			this.infoBarLite1.Text1OffsetY = 0;
			this.infoBarLite1.Text2 = "Válasszon a listából a számlák közül";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			this.infoBarLite1.Text2OffsetY = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnSelect);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 446);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(848, 56);
			this.panel3.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(752, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Bezár";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSelect.DefaultScheme = true;
			this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSelect.Hint = "";
			this.btnSelect.Location = new System.Drawing.Point(16, 16);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSelect.Size = new System.Drawing.Size(80, 24);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "Kiválasztás";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.ContextMenu = this.contextMenu1;
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.table.Location = new System.Drawing.Point(0, 144);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(848, 302);
			this.table.TabIndex = 2;
			this.table.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.table_KeyPress);
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuExcelExport});
			// 
			// mnuExcelExport
			// 
			this.menuEx1.SetImageIndex(this.mnuExcelExport, 1);
			this.mnuExcelExport.Index = 0;
			this.mnuExcelExport.OwnerDraw = true;
			this.mnuExcelExport.Text = "Mentés Excelben";
			this.mnuExcelExport.Click += new System.EventHandler(this.mnuExcelExport_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(848, 96);
			this.panel1.TabIndex = 1;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.txtRemainSum);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.txtNettoSum);
			this.panel2.Controls.Add(this.txtBruttoSum);
			this.panel2.Controls.Add(this.label18);
			this.panel2.Controls.Add(this.label19);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(608, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 96);
			this.panel2.TabIndex = 30;
			// 
			// txtRemainSum
			// 
			this.txtRemainSum.AllowNull = true;
			this.txtRemainSum.AutoSize = false;
			this.txtRemainSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemainSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtRemainSum.InvalidCharSet = "";
			this.txtRemainSum.Location = new System.Drawing.Point(120, 64);
			this.txtRemainSum.Name = "txtRemainSum";
			this.txtRemainSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtRemainSum.ReadOnly = true;
			this.txtRemainSum.Size = new System.Drawing.Size(88, 19);
			this.txtRemainSum.TabIndex = 29;
			this.txtRemainSum.TabStop = false;
			this.txtRemainSum.Text = "0";
			this.txtRemainSum.Validation = CashFlow.Windows.Controls.ValidationType.Integer;
			this.txtRemainSum.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtRemainSum.ValidationMask = "";
			this.txtRemainSum.ValidCharSet = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 28;
			this.label2.Text = "Hátralék összesen";
			// 
			// txtNettoSum
			// 
			this.txtNettoSum.AllowNull = true;
			this.txtNettoSum.AutoSize = false;
			this.txtNettoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNettoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtNettoSum.InvalidCharSet = "";
			this.txtNettoSum.Location = new System.Drawing.Point(120, 16);
			this.txtNettoSum.Name = "txtNettoSum";
			this.txtNettoSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtNettoSum.ReadOnly = true;
			this.txtNettoSum.Size = new System.Drawing.Size(88, 19);
			this.txtNettoSum.TabIndex = 6;
			this.txtNettoSum.TabStop = false;
			this.txtNettoSum.Text = "0";
			this.txtNettoSum.Validation = CashFlow.Windows.Controls.ValidationType.Integer;
			this.txtNettoSum.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtNettoSum.ValidationMask = "";
			this.txtNettoSum.ValidCharSet = "";
			// 
			// txtBruttoSum
			// 
			this.txtBruttoSum.AllowNull = true;
			this.txtBruttoSum.AutoSize = false;
			this.txtBruttoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBruttoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtBruttoSum.InvalidCharSet = "";
			this.txtBruttoSum.Location = new System.Drawing.Point(120, 40);
			this.txtBruttoSum.Name = "txtBruttoSum";
			this.txtBruttoSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBruttoSum.ReadOnly = true;
			this.txtBruttoSum.Size = new System.Drawing.Size(88, 19);
			this.txtBruttoSum.TabIndex = 7;
			this.txtBruttoSum.TabStop = false;
			this.txtBruttoSum.Text = "0";
			this.txtBruttoSum.Validation = CashFlow.Windows.Controls.ValidationType.Integer;
			this.txtBruttoSum.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBruttoSum.ValidationMask = "";
			this.txtBruttoSum.ValidCharSet = "";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 16);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(88, 16);
			this.label18.TabIndex = 4;
			this.label18.Text = "Nettó összesen";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(16, 40);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(100, 16);
			this.label19.TabIndex = 5;
			this.label19.Text = "Bruttó összesen";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.llPartnerSelect);
			this.panel4.Controls.Add(this.btnPartnerSelect);
			this.panel4.Controls.Add(this.label29);
			this.panel4.Controls.Add(this.txtPartnerName);
			this.panel4.Controls.Add(this.radInvoiceSugg);
			this.panel4.Controls.Add(this.radInvoiceChecked);
			this.panel4.Controls.Add(this.label1);
			this.panel4.Controls.Add(this.txtSearchKey);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(608, 96);
			this.panel4.TabIndex = 31;
			// 
			// llPartnerSelect
			// 
			this.llPartnerSelect.Location = new System.Drawing.Point(344, 16);
			this.llPartnerSelect.Name = "llPartnerSelect";
			this.llPartnerSelect.Size = new System.Drawing.Size(88, 16);
			this.llPartnerSelect.TabIndex = 27;
			this.llPartnerSelect.TabStop = true;
			this.llPartnerSelect.Text = "Szűrés törlése";
			this.llPartnerSelect.Visible = false;
			this.llPartnerSelect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// btnPartnerSelect
			// 
			this.btnPartnerSelect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPartnerSelect.DefaultScheme = true;
			this.btnPartnerSelect.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPartnerSelect.Hint = "";
			this.btnPartnerSelect.Location = new System.Drawing.Point(312, 16);
			this.btnPartnerSelect.Name = "btnPartnerSelect";
			this.btnPartnerSelect.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnPartnerSelect.Size = new System.Drawing.Size(24, 24);
			this.btnPartnerSelect.TabIndex = 26;
			this.btnPartnerSelect.Text = "...";
			this.btnPartnerSelect.Click += new System.EventHandler(this.btnPartnerSelect_Click);
			// 
			// label29
			// 
			this.label29.ForeColor = System.Drawing.Color.Black;
			this.label29.Location = new System.Drawing.Point(16, 24);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(48, 16);
			this.label29.TabIndex = 25;
			this.label29.Text = "Partner :";
			// 
			// txtPartnerName
			// 
			this.txtPartnerName.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtPartnerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartnerName.Location = new System.Drawing.Point(72, 16);
			this.txtPartnerName.Name = "txtPartnerName";
			this.txtPartnerName.ReadOnly = true;
			this.txtPartnerName.Size = new System.Drawing.Size(232, 20);
			this.txtPartnerName.TabIndex = 24;
			this.txtPartnerName.Text = "";
			// 
			// radInvoiceSugg
			// 
			this.radInvoiceSugg.Checked = true;
			this.radInvoiceSugg.Location = new System.Drawing.Point(432, 24);
			this.radInvoiceSugg.Name = "radInvoiceSugg";
			this.radInvoiceSugg.Size = new System.Drawing.Size(156, 16);
			this.radInvoiceSugg.TabIndex = 22;
			this.radInvoiceSugg.TabStop = true;
			this.radInvoiceSugg.Text = "Utalásra javasolt számlák";
			this.radInvoiceSugg.CheckedChanged += new System.EventHandler(this.radInvoiceSugg_CheckedChanged);
			// 
			// radInvoiceChecked
			// 
			this.radInvoiceChecked.Location = new System.Drawing.Point(432, 48);
			this.radInvoiceChecked.Name = "radInvoiceChecked";
			this.radInvoiceChecked.Size = new System.Drawing.Size(156, 16);
			this.radInvoiceChecked.TabIndex = 23;
			this.radInvoiceChecked.Text = "Ellenőrzött számlák";
			this.radInvoiceChecked.CheckedChanged += new System.EventHandler(this.radInvoiceChecked_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Keresés :";
			// 
			// txtSearchKey
			// 
			this.txtSearchKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSearchKey.Location = new System.Drawing.Point(72, 48);
			this.txtSearchKey.Name = "txtSearchKey";
			this.txtSearchKey.Size = new System.Drawing.Size(232, 20);
			this.txtSearchKey.TabIndex = 4;
			this.txtSearchKey.Text = "";
			this.txtSearchKey.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchKey_KeyDown_1);
			this.txtSearchKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearchKey_KeyPress);
			this.txtSearchKey.TextChanged += new System.EventHandler(this.txtSearchKey_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.TabIndex = 0;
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
			// frmTransferSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(848, 502);
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.infoBarLite1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmTransferSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Számla lista";
			this.Load += new System.EventHandler(this.frmTransferSelect_Load);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Event Handler

		private void frmTransferSelect_Load(object sender, System.EventArgs e)
		{
			try
			{
				// If this throws inside, the error is displayed by FillDatagrid's own catch, and
				// Load carries on to hide controls and set focus.
				FillDatagrid();
				// The grid is filled before the SUGG-only controls are hidden, so TransferType has
				// to be set before the form loads. In SUGG mode the proposed radio keeps its
				// designer default of checked.
				if (m_TransferType == "SUGG")
				{
					this.radInvoiceChecked.Visible = false;
					this.radInvoiceSugg.Visible = false;
					this.label2.Visible = false;
					this.txtRemainSum.Visible = false;
				}
				// Focus and Select put the caret in the search box, so the user can type an
				// invoice number straight away.
				this.txtSearchKey.Focus();
				this.txtSearchKey.Select();
			}
			catch (Exception Ex)
			{
				// None keeps a modal dialog open, so a failed load reports no selection and the
				// user can still close the form.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}
		#endregion

		#region Methods

		#region Data Methods

		/// <summary>
		/// Rebuilds the columns, then the rows, inside one BeginUpdate/EndUpdate pair.
		/// </summary>
		private void FillDatagrid()
		{
			try
			{
				// Painting is suspended while both models are swapped, so the table is not redrawn
				// half-built.
				this.table.BeginUpdate();

				// definiáljuk a columnokat
				XPTable.Models.TextColumn colID				= new XPTable.Models.TextColumn("ID");
				colID.Editable								= false;
				colID.Visible								= false;
				colID.Width									= 100;

				// Although hidden, column 1 is where every SelectCell and FocusedCell call in this
				// form points.
				XPTable.Models.ImageColumn colMatch			= new XPTable.Models.ImageColumn("  ");
				colMatch.Editable							= false;
				colMatch.Visible							= false;
				colMatch.Alignment							= ColumnAlignment.Center;
				colMatch.Width								= 20;

				XPTable.Models.TextColumn colInvoiceNr		= new XPTable.Models.TextColumn("Számlaszám");
				colInvoiceNr.Editable						= false;
				colInvoiceNr.Width							= 100;

				XPTable.Models.TextColumn colSellerName		= new XPTable.Models.TextColumn("Eladó neve");
				colSellerName.Editable						= false;
				colSellerName.Width							= 150;

				XPTable.Models.TextColumn colCreateDate		= new XPTable.Models.TextColumn("Kelte");
				colCreateDate.Editable						= false;
				colCreateDate.Width							= 70;

				XPTable.Models.TextColumn colEndDate		= new XPTable.Models.TextColumn("Lejárat");
				colEndDate.Editable							= false;
				colEndDate.Width							= 70;

				XPTable.Models.TextColumn colNettoSum		= new XPTable.Models.TextColumn("Nettó");
				colNettoSum.Editable						= false;
				colNettoSum.Width							= 78;
				colNettoSum.Alignment						= ColumnAlignment.Right;
			
				XPTable.Models.TextColumn colBruttoSum		= new XPTable.Models.TextColumn("Bruttó");
				colBruttoSum.Editable						= false;
				colBruttoSum.Width							= 78;
				colBruttoSum.Alignment						= ColumnAlignment.Right;

				XPTable.Models.TextColumn colPayedSum		= new XPTable.Models.TextColumn("Befizetés");
				colPayedSum.Editable						= false;
				colPayedSum.Width							= 78;
				colPayedSum.Alignment						= ColumnAlignment.Right;
			
				XPTable.Models.TextColumn colRemainSum		= new XPTable.Models.TextColumn("Hátralék");
				colRemainSum.Editable						= false;
				colRemainSum.Width							= 78;
				colRemainSum.Alignment						= ColumnAlignment.Right;

				// This column is hidden in the grid but still goes into the Excel export as
				// "Megjegyzés".
				XPTable.Models.TextColumn colRemark			= new XPTable.Models.TextColumn("Megjegyzés");
				colRemark.Editable							= false;
				colRemark.Width								= 120;
				colRemark.Visible							= false;

				// Cell 11 under this header holds the transfer number looked up per row in
				// RetrieveData. It stays empty whenever that lookup is skipped.
				XPTable.Models.TextColumn colUserRef		= new XPTable.Models.TextColumn("Utalási javaslat");
				colUserRef.Editable							= false;
				colUserRef.Width							= 120;

				if (m_TransferType == "SUGG" || this.radInvoiceChecked.Checked == true)
				{
					colUserRef.Visible = false;
				}

				// The column model has to exist before RetrieveData fills rows against it.
				// colUserRef visibility is fixed above from the radio state, which is why the
				// radio handlers rebuild the whole grid.
				this.table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] { colID,
																										 colMatch,
																									   colInvoiceNr,
																									   colSellerName,
																									   colCreateDate,
																									   colEndDate,
																									   colNettoSum,
																									   colBruttoSum,
																									   colPayedSum,
																									   colRemainSum,
																									   colRemark,
																										 colUserRef});

				// RetrieveData assigns the new TableModel, so the row height change below applies
				// to the freshly built model.
				this.RetrieveData();

				// állítsuk be a header rendererünket
				this.table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();

				// kicsit növeljük meg a sor magasságát
				this.table.TableModel.RowHeight = this.table.TableModel.RowHeight+3;

				// selectáljuk ki az egész sort
				this.table.FullRowSelect = true;

				// Layout and painting resume here, after the columns, rows, header renderer and
				// row height are all in place.
				this.table.EndUpdate();
			}
			catch(Exception Ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}

		/// <summary>
		/// Reloads rows for the current mode, radio and partner into a new TableModel, selects the
		/// first row and refreshes the totals. The columns are left as they are.
		/// </summary>
		private void RetrieveData()
		{
			try
			{
				// ds is replaced by whichever query branch runs. The empty DataSet created here is
				// never read.
				CashFlow.BusinessLogic.Invoice oInvoice	= new CashFlow.BusinessLogic.Invoice();
				DataSet ds		= new DataSet();
				// This is always 0, so every reload selects the first row.
				int nSelectRow	= 0;
				int nPayedSum	= 0;

				// Any TransferType other than "SUGG" takes the radio-driven query. The last
				// argument is true only when the proposed radio is checked.
				if (m_TransferType == "SUGG")
				{
					// The last argument is always false in SUGG mode, whatever the hidden radios
					// show.
					ds = oInvoice.SelectTransferInvoiceSugg("SZLABE", m_PartnerTransferID, false);
				}
				else
				{
					// Checked invoices query with false and proposed ones with true. The partner
					// ID is passed in both cases, including Guid.Empty.
					if (this.radInvoiceChecked.Checked == true)
					{
						ds = oInvoice.SelectTransferInvoiceAllow("SZLABE", m_PartnerTransferID, false);
					}
					else
					{
						ds = oInvoice.SelectTransferInvoiceAllow("SZLABE", m_PartnerTransferID, true);
					}
				}

				// The new model is filled off-screen and assigned to the table only after the loop
				// ends, so a failure partway through leaves the old rows visible.
				XPTable.Models.TableModel tm		= new XPTable.Models.TableModel();
				XPTable.Models.Row dr				= new XPTable.Models.Row();
				// This holds the table count first, then the row count of the first table. A
				// DataSet with no tables leaves it at 0, and an empty model is assigned.
				int nRowCount						= ds.Tables.Count;

				if (nRowCount > 0)
				{
					// For example, one table with 25 rows gives 25 loop passes, and one table with
					// no rows skips the loop.
					nRowCount						= ds.Tables[0].Rows.Count;
				}

				if (nRowCount > 0)
				{
					// Each DataRow becomes one grid row with twelve cells in column-model order.
					for (int i = 0; i < nRowCount; i++)
					{
						string TransferDate			= ds.Tables[0].Rows[i]["dTransferPayDate"].ToString().Replace(" ","");

						if (TransferDate.Length > 10)
							TransferDate			= TransferDate.Substring(0,10);

						// Column 9 (Hátralék) gets nBruttoSum minus pBrutto, while column 8 shows
						// pBrutto itself. For example, gross 12700 and pBrutto 2700 give 10000.
						// Both values go through ConvertToInt first.
						nPayedSum					= Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nBruttoSum"].ToString()) - 
																	Helpers.ConvertToInt(ds.Tables[0].Rows[i]["pBrutto"].ToString());

						// A database null turns into an empty string through DBNull.ToString, so a
						// null reference counts as no user reference.
						string strUserRef			= ds.Tables[0].Rows[i]["dAllowtransferUserRef"].ToString();

						string strTransferNr		= string.Empty;
						// This runs one extra query per row whenever the proposed-invoices radio
						// is checked. That radio starts checked and stays checked in SUGG mode,
						// where it is only hidden, so the lookup runs there too. Its result lands
						// in cell 11, which is visible only outside SUGG mode with this radio
						// checked.
						if (radInvoiceSugg.Checked)
						{
							// Doubling each single quote keeps the uID text inside the quoted SQL
							// literal. When no active SUGG transfer matches, the cell gets
							// whatever SQLOneValue returns.
							strTransferNr = Helpers.SQLOneValue("cTransferNr", 
								"Transfer", "uTransferID = '" + ds.Tables[0].Rows[i]["uID"].ToString().Replace("'", "''") + "' AND cTransferType = 'SUGG' AND bIsActive = '1' ");
						}

						// Only in ALLOW mode does a row with a non-empty dAllowtransferUserRef get
						// image 10 of imageList1 in cell 1. Every other row has two spaces there,
						// and column 1 is hidden in the column model.
						if (strUserRef.Length > 0 && m_TransferType == "ALLOW")
						{
							// Cell order must match the column model built in FillDatagrid.
							// RecalculateSum reads cells 6, 7 and 9, GetSelectedID reads cell 0,
							// the search reads cell 2, and the Excel export reads cells 2 to 10.
							// The image list's art is not in the repository (the list is empty): no image then.
							dr = new XPTable.Models.Row( new XPTable.Models.Cell[] {
																						   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["uID"].ToString()),
																						   new XPTable.Models.Cell("", this.imageList1.Images.Count > 10 ? this.imageList1.Images[10] : null),
																						   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cInvoiceNumber"].ToString()),
																						   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cSellerName"].ToString()),
																						   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dCreationDate"].ToString().Replace(" ","").Substring(0,10)),
																						   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dPaymentEndDate"].ToString().Replace(" ","").Substring(0,10)),
																						   new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nNettoSum"].ToString()).ToString())),
																						   new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nBruttoSum"].ToString()).ToString())),
																						   new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["pBrutto"].ToString()).ToString())),
																						   new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(nPayedSum.ToString())),
																						   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cRemark"].ToString()),
																						   new XPTable.Models.Cell(strTransferNr)
																					   });
						}
						else
						{
							// Both date cells drop all spaces and keep the first ten characters. A
							// value shorter than ten characters, such as an empty one from a
							// database null, makes Substring throw, and the catch then leaves the
							// previous rows and totals in place.
							dr = new XPTable.Models.Row( new XPTable.Models.Cell[] {
																					   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["uID"].ToString()),
																					   new XPTable.Models.Cell("  "),
																					   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cInvoiceNumber"].ToString()),
																					   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cSellerName"].ToString()),
																					   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dCreationDate"].ToString().Replace(" ","").Substring(0,10)),
																					   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dPaymentEndDate"].ToString().Replace(" ","").Substring(0,10)),
																					   new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nNettoSum"].ToString()).ToString())),
																					   new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nBruttoSum"].ToString()).ToString())),
																					   new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["pBrutto"].ToString()).ToString())),
																					   new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(nPayedSum.ToString())),
																					   new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cRemark"].ToString()),
																					   new XPTable.Models.Cell(strTransferNr)
																				   });
						}

						// Rows are appended in the query's order, and the grid keeps that order on
						// screen and in the export.
						tm.Rows.Add(dr);
					}
				}
				
				// hozzárendeljük táblázatunkhoz
				table.TableModel = tm;

				// selectáljuk ki az elsőt
				table.TableModel.Selections.SelectCell(nSelectRow, 1);
				// The totals are computed from the rows just assigned, so they follow the current
				// query and partner filter.
				this.RecalculateSum();
			}
			catch(Exception Ex)
			{
				// The DialogResult is set to None here, as in the other handlers, before the error
				// is displayed.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}

		/// <summary>
		/// This sums net (cell 6), gross (cell 7) and outstanding (cell 9) over every grid row. An
		/// empty table sets all three boxes to 0.
		/// </summary>
		private void RecalculateSum()
		{
			try
			{
				int nNettoSum		= 0;
				int nBruttoSum	= 0;
				int nRemainSum		= 0;

				for (int i = 0; i < this.table.TableModel.Rows.Count; i++)
				{
					// Cell text is the FormatInteger output with spaces removed before int.Parse,
					// so any other character throws. The catch then leaves all three totals at
					// their previous values, because they are assigned only after the loop. Unless
					// the project enables overflow checking, a total above int.MaxValue wraps
					// around.
					nNettoSum		= nNettoSum + int.Parse(this.table.TableModel.Rows[i].Cells[6].Text.Replace(" ",""));
					nBruttoSum	= nBruttoSum + int.Parse(this.table.TableModel.Rows[i].Cells[7].Text.Replace(" ",""));
					nRemainSum	= nRemainSum + int.Parse(this.table.TableModel.Rows[i].Cells[9].Text.Replace(" ",""));
				}

				// The totals are written with plain ToString, not passed through FormatInteger
				// like the cell values.
				this.txtNettoSum.Text		= nNettoSum.ToString();
				this.txtBruttoSum.Text	= nBruttoSum.ToString();
				this.txtRemainSum.Text		= nRemainSum.ToString();
			}
			catch(Exception Ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}
		#endregion

		#region Control Handler

		/// <summary>
		/// This takes the same path as the select button and acts on the current selection, not on
		/// the clicked point.
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				this.SelectItem();
			}
			catch(Exception Ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}

		/// <summary>
		/// Selects and focuses column 1 of the given row. An index past the last row is ignored.
		/// </summary>
		private void TableFocus(int selectedIndex)
		{
			// Only an index past the last row is checked here. The only caller starts counting at
			// 0.
			if ((this.table.TableModel.Rows.Count) > selectedIndex)
			{
				this.table.TableModel.Selections.SelectCell(selectedIndex, 1);

				// EnsureVisible scrolls only when the table can scroll. Otherwise the row is
				// already on screen.
				if (this.table.Scrollable)
				{
					XPTable.Models.CellPos cp = new XPTable.Models.CellPos(selectedIndex, 1);	
					this.table.EnsureVisible(cp);
				}
				XPTable.Models.CellPos fp = new XPTable.Models.CellPos(selectedIndex, 1);
				// Setting the focused cell as well as the selection makes the arrow keys move on
				// from the found row once focus reaches the table.
				this.table.FocusedCell = fp;
			}
		}
		#endregion

		#region Button Handler

		/// <summary>
		/// The keyboard handlers call this directly with null sender and args, which is fine
		/// because neither is used.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.SelectItem();
			}
			catch(Exception Ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Leaving DialogResult at None means the caller never sees OK from a cancel.
				this.DialogResult = DialogResult.None;
				this.Close();
			}
			catch(Exception Ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}
		#endregion

		#region TextBox Handler

		private void txtSearchKey_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				XPTable.Models.TableModel tm = new XPTable.Models.TableModel(); 
				int nRowIndex					= 0;
				string strFind				= string.Empty;
 
				// tm now refers to the table's live model, so the search walks the rows currently
				// on screen.
				tm							= this.table.TableModel; 
				CashFlow.BusinessLogic.Settings settings			= new CashFlow.BusinessLogic.Settings(); 
 
				foreach (XPTable.Models.Row oRow in tm.Rows) 
				{
					strFind							= oRow.Cells[2].Text.ToLower();
					int result						= 0;

					// This is a case-insensitive prefix match on the invoice number in cell 2, and
					// the first matching row wins. An empty search key gives IndexOf 0, so it
					// selects the first row.
					result							= strFind.IndexOf(this.txtSearchKey.Text.ToLower());

					// If no row matches, the loop ends without touching the selection, and the
					// previous row stays highlighted.
					if (result == 0)
					{
						TableFocus(nRowIndex);
						return;
					}
					// The counter follows foreach order, which is the order of the rows in the
					// model, so it matches the index that TableFocus expects.
					nRowIndex						= nRowIndex + 1;
				}
			}
			catch(Exception Ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}

		/// <summary>
		/// The form closes with OK only for a non-empty ID, so with no selection the dialog stays
		/// open. Exceptions propagate to the calling handler, which displays them.
		/// </summary>
		private void SelectItem()
		{
			try
			{
				// GetSelectedID returns Guid.Empty when nothing is selected.
				m_SelectedItemID					= this.GetSelectedID();
				if (m_SelectedItemID != System.Guid.Empty)
				{
					this.DialogResult		= DialogResult.OK;
					this.Close();
				}
			}
			catch(Exception Ex)
			{
				throw Ex;
			}
		}

		private System.Guid GetSelectedID()
		{
			try
			{
				System.Guid func_gu_SelectedID	= System.Guid.Empty;
				XPTable.Models.TableModel tableModel	= new XPTable.Models.TableModel();
				XPTable.Models.Row TableRow				= new XPTable.Models.Row();

				// With no selected rows the method returns Guid.Empty, which SelectItem treats as
				// "stay open".
				if (this.table.SelectedIndicies.Length > 0)
				{
					// With several rows selected, only the first selected index is used.
					int nSelectedRow				= this.table.SelectedIndicies[0];					
					tableModel						= this.table.TableModel;  
					TableRow						= tableModel.Rows[nSelectedRow];  

					// Text in cell 0 that is not a GUID makes the Guid constructor throw
					// FormatException.
					func_gu_SelectedID				= new System.Guid(TableRow.Cells[0].Text.ToString());
				}
					
				return func_gu_SelectedID;
			}
			catch(Exception Ex)
			{
				throw Ex;
			}
		}

		private void txtSearchKey_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Enter)
					this.btnSelect_Click(null, null);

				XPTable.Models.TableModel tm = new XPTable.Models.TableModel(); 
				int nRowIndex				 = 0;
				string strFind				 = string.Empty;
 
				tm							 = this.table.TableModel; 

				foreach (XPTable.Models.Row oRow in tm.Rows) 
				{
					strFind					 = oRow.Cells[1].Text.ToLower();
					int result				 = 0;

					result					 = strFind.IndexOf(this.txtSearchKey.Text.ToLower());

					if (result == 0)
					{
						this.table.TableModel.Selections.SelectCell(nRowIndex, 1);					
	
						if (this.table.Scrollable)
						{
							XPTable.Models.CellPos cp = new XPTable.Models.CellPos(nRowIndex, 1);	
							this.table.EnsureVisible(cp);
						}
						return;
					}
					nRowIndex				 = nRowIndex + 1;
				}
			}
			catch(Exception Ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}
		#endregion

		#region DataGrid Handler

		private void table_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the table selects the invoice, and any other key starts a new search.
			if (e.KeyChar == (char)13)
			{
				// This goes through btnSelect_Click, so a failure is displayed there instead of
				// escaping the key handler.
				btnSelect_Click(null,null);
			}
			else
			{
				// The typed character replaces the whole search text, which raises TextChanged and
				// jumps to the first matching invoice. The caret goes after that character so
				// typing continues in the box.
				this.txtSearchKey.Text			= e.KeyChar.ToString();
				this.txtSearchKey.Focus();
				this.txtSearchKey.SelectionLength	= 0;
				this.txtSearchKey.SelectionStart	= 1;
			}
		}
		#endregion

		#region Misc Handler

		private void txtSearchKey_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter in the search box selects the highlighted invoice, the same as the select
			// button.
			if (e.KeyChar == (char)13)
				btnSelect_Click(null,null);
		}

		private void txtSearchKey_KeyDown_1(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				// Up and Down hand focus to the table so the arrow keys move its selection. Escape
				// closes the form, and Right does nothing.
				case Keys.Up:
					table.Focus();
					break;
				case Keys.Down:
					table.Focus();
					break;
				case Keys.Escape:
					// Escape closes without going through SelectItem, so DialogResult is not set
					// to OK.
					this.Close();
					break;
				case Keys.Right:
					break;
			}
		}

		private void mnuExcelExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				XPTable.Models.TableModel tm			= new XPTable.Models.TableModel(); 

				tm							= this.table.TableModel; 

				// An empty grid shows a warning and returns before the save dialog opens.
				if (tm.Rows.Count == 0)
				{
					MessageBox.Show("Nincs mentendő adat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				// The nine columns mirror grid cells 2 to 10 and use the same header texts.
				DataColumn dc			= new DataColumn("Számlaszám");
				DataRow dr				= null;
				DataTable dt			= new DataTable();
				dt.Columns.Add(dc);

				dc					= new DataColumn("Eladó neve");
				dt.Columns.Add(dc);

				dc					= new DataColumn("Kelte");
				dt.Columns.Add(dc);

				dc					= new DataColumn("Lejárat");
				dt.Columns.Add(dc);

				dc					= new DataColumn("Nettó");
				// The converted int amounts are stored in this Double column, so the spreadsheet
				// receives numbers instead of formatted text.
				dc.DataType			= System.Type.GetType("System.Double");
				dt.Columns.Add(dc);

				dc					= new DataColumn("Bruttó");
				dc.DataType			= System.Type.GetType("System.Double");
				dt.Columns.Add(dc);

				dc					= new DataColumn("Befizetés");
				dc.DataType			= System.Type.GetType("System.Double");
				dt.Columns.Add(dc);

				dc					= new DataColumn("Hátralék");
				dc.DataType			= System.Type.GetType("System.Double");
				dt.Columns.Add(dc);

				dc					= new DataColumn("Megjegyzés");
				dt.Columns.Add(dc);

		
				// Rows are exported in on-screen order from cells 2 to 10. The hidden ID and image
				// cells and the transfer number in cell 11 are left out. Amounts are converted
				// back to numbers, so the four amount columns are Double in the file.
				foreach (XPTable.Models.Row oRow in tm.Rows) 
				{
					dr					        = dt.NewRow();
					dr[0]				        = oRow.Cells[2].Text;
					dr[1]				        = oRow.Cells[3].Text;
					dr[2]				        = oRow.Cells[4].Text;
					dr[3]				        = oRow.Cells[5].Text;
					// The spaces are removed before conversion, the same way RecalculateSum reads
					// these cells.
					dr[4]				        = Helpers.ConvertToInt(oRow.Cells[6].Text.Replace(" ",""));
					dr[5]				        = Helpers.ConvertToInt(oRow.Cells[7].Text.Replace(" ",""));
					dr[6]				        = Helpers.ConvertToInt(oRow.Cells[8].Text.Replace(" ",""));
					dr[7]				        = Helpers.ConvertToInt(oRow.Cells[9].Text.Replace(" ",""));
					dr[8]				        = oRow.Cells[10].Text;
					dt.Rows.Add(dr);
				}

				DataSet ds				        = new DataSet();
				ds.Tables.Add(dt);

				// The two Combine calls give the Excel folder under the base directory. For
				// example, a base directory of C:\App\ yields C:\App\Excel, because combining with
				// an empty string leaves "Excel" unchanged.
				string strBackupDir		        = string.Empty;
				strBackupDir			        = System.IO.Path.Combine("Excel", strBackupDir);
				strBackupDir			        = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(), strBackupDir);
			
				if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strBackupDir)))	
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strBackupDir));

				// The dialog opens in the Excel folder under the application base directory.
				this.saveFileDialog.InitialDirectory = strBackupDir;
				this.saveFileDialog.Title		     = "Adja meg a mentendő file nevét";
				this.saveFileDialog.Filter			 = "Excel file (*.xls)|*.xls";

				// Cancelling the save dialog writes nothing and shows no message.
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					strBackupDir			        = saveFileDialog.FileName.ToString();
				
					// This creates the folder of the chosen file if it is missing, so the export
					// does not fail on a missing folder.
					if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strBackupDir)))	
						System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strBackupDir));
				
					// The export receives a DataSet holding just the one table built above.
					CashFlow.BusinessLogic.Helpers.ExportToExcel(ds, strBackupDir);
					MessageBox.Show("Az adatok sikeresen mentésre kerültek!","");
				}
			}
			catch(Exception Ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}
		#endregion

		#region Radio Handler

		/// <summary>
		/// Switching between the two radios raises CheckedChanged on both of them, so the grid is
		/// rebuilt twice per switch.
		/// </summary>
		private void radInvoiceSugg_CheckedChanged(object sender, System.EventArgs e)
		{
			// m_PartnerTransferID is not reset, so the partner filter carries over when the view
			// switches.
			FillDatagrid();
		}

		private void radInvoiceChecked_CheckedChanged(object sender, System.EventArgs e)
		{
			FillDatagrid();
		}
		#endregion

		#region LinkLabel Handler

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Guid.Empty is the field's initial value, the state before any partner was
				// chosen, and it is passed to the queries as is.
				m_PartnerTransferID				= System.Guid.Empty;
				this.txtPartnerName.Text		= string.Empty;
				this.llPartnerSelect.Visible	= false;
				// Only the rows and totals reload here. The column layout and the radio-dependent
				// column visibility stay as they are.
				this.RetrieveData();
			}
			catch(Exception Ex)
			{
				this.DialogResult				= DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}
		#endregion

		#region Button Handler

		private void btnPartnerSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmPartnerSelect frmPartnerSelect	= new frmPartnerSelect();
				frmPartnerSelect.SelectMode			= true;

				// ShowDialog blocks until the partner form closes. Its DialogResult property is
				// read afterwards to see whether a partner was chosen.
				frmPartnerSelect.ShowDialog();
				if (frmPartnerSelect.DialogResult == DialogResult.OK)
				{
					// The partner form's ID replaces any earlier partner filter, so only one
					// partner filter is active at a time.
					m_PartnerTransferID				= frmPartnerSelect.SelectedItemID;
					this.txtPartnerName.Text		= frmPartnerSelect.SelectedItemName;
					this.llPartnerSelect.Visible	= true;

					// The name and the clear link are updated on any OK result, but the list is
					// reloaded only when the returned ID is non-empty.
					if (m_PartnerTransferID != System.Guid.Empty)
						this.RetrieveData();
				}
			}
			catch(Exception Ex)
			{
				this.DialogResult					= DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
			}
		}
		#endregion

		#endregion
	}
	#endregion
}
