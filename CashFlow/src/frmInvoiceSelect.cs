/*
 * Lists outgoing invoices, outgoing carry notes (SZALKI), incoming orders or shortage (diff)
 * documents in an XPTable grid, depending on mode flags the caller sets before the form loads.
 * frmInvoiceSelect_Load reads those flags once to relabel and hide controls, and FillDatagrid
 * rebuilds the grid from Invoice.SelectAll, or from Helpers.webSrv when Helpers.IsSlave() is true,
 * each time a filter changes. Grid column positions act as a shared contract: cell 0 holds the
 * record ID, cell 9 the linked order/carry number and cell 10 the linked invoice number, and the
 * button, export and selection handlers read those indices. In select mode the form becomes a
 * picker whose result is read back through InvoiceID after it closes.
 */
namespace CashFlow
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	using CashFlow.BusinessLogic;

	/// <summary>
	/// Each handler acts on the row chosen through Helpers.GetSelectedID(table), and most of them
	/// re-run FillDatagrid afterwards so the colours and button states match the stored data.
	/// </summary>
	public class frmInvoiceSelect : System.Windows.Forms.Form
	{
		private XPTable.Models.Table table;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button7;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem25;
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblSearch;
		private PinkieControls.ButtonXP btnPrintPreview;
		private PinkieControls.ButtonXP btnStorno;
		private PinkieControls.ButtonXP btnPartner;
		private System.Windows.Forms.RadioButton radCash;
		private System.Windows.Forms.RadioButton radTransfer;
		private System.Windows.Forms.RadioButton radAll;
		private System.Windows.Forms.RadioButton radCheck;
		private System.Windows.Forms.MenuItem mnuPrintPreview;
		private System.Windows.Forms.MenuItem mnuStorno;
		private System.Windows.Forms.MenuItem mnuExcelSave;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.LinkLabel lnkPartnerFilterEnd;
		private System.Windows.Forms.TextBox txtPartner;
		private System.Windows.Forms.Label lblPartner;
		private CashFlow.Windows.Controls.InfoBarLite pHeader;
		private System.Windows.Forms.PictureBox picSzallito;		
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		/// <summary>
		/// Partner filter passed to every query; Guid.Empty means no partner restriction.
		/// </summary>
		private Guid m_PartnerID = Guid.Empty;
		private bool m_IsCarry = false;
		private bool m_IsOrder = false;
		private bool m_IsEngInvoice = false;
		private bool m_IsDiff = false;		
		/// <summary>
		/// Set in Load for office users on orders or warehouse users on carry notes; it is kept as
		/// a field because StornoButtonEnable re-enables btnInvoice on every selection, and
		/// table_SelectionChanged uses this flag to turn it off again.
		/// </summary>
		private bool m_DisableInvoice = false;		
		private PinkieControls.ButtonXP btnCopyClipboard;
		private PinkieControls.ButtonXP btnJovairo;
		private Label labIg;
		private RadioButton radCOD;
		/// <summary>
		/// The mode setters are only read in frmInvoiceSelect_Load and FillDatagrid, so they must
		/// be set before the form is shown for the layout to match.
		/// </summary>
		public bool IsCarry
		{
			get{return m_IsCarry;}
			set{m_IsCarry = value;}
		}
		public bool IsOrder
		{
			get{return m_IsOrder;}
			set{m_IsOrder = value;}
		}		
		public bool IsEngInvoice
		{
			get{return m_IsEngInvoice;}
			set{m_IsEngInvoice = value;}
		}
		public bool IsDiff
		{
			get{return m_IsDiff;}
			set{m_IsDiff = value;}
		}
		
		private bool m_IsSelect = false;
		/// <summary>
		/// Turns the form into a picker: the first button becomes a select button, the storno
		/// button becomes a close button, and double-click or Enter stores the chosen ID and
		/// closes.
		/// </summary>
		public bool IsSelect
		{
			set { m_IsSelect = value; }
		}

		private bool m_SpeditorOut = false;
		public bool SpeditorOut
		{
			set { m_SpeditorOut = value; }
		}

		private bool m_IsCondition = false;
		public bool IsCondition
		{
			set { m_IsCondition = value; }
		}

		private Guid m_InvoiceID = Guid.Empty;
		/// <summary>
		/// Result of select mode; it stays Guid.Empty when the user closes without choosing a row,
		/// so callers can tell a cancel from a pick.
		/// </summary>
		public Guid InvoiceID
		{
			get { return m_InvoiceID; }
		}

		private Guid m_SpeditorPartnerID = Guid.Empty;
		public Guid SpeditorPartnerID
		{
			set { m_SpeditorPartnerID = value; }
		}

		private bool m_SelectTransfer = false;
		public bool SelectTransfer
		{
			set { m_SelectTransfer = value; }
		}
		private PinkieControls.ButtonXP btnInvoice;
		private PinkieControls.ButtonXP btnDrop;
		private CheckBox cbFilter;
		private ComboBox cmbFilter;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// All behaviour depends on the mode properties, which the caller assigns after
		/// construction and before the Load event.
		/// </summary>
		public frmInvoiceSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components owned by the designer container are released here; the grid
			// and other controls are disposed through the base Form.
			if( disposing )
			{
				if(components != null)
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInvoiceSelect));
            this.table = new XPTable.Models.Table();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuPrintPreview = new System.Windows.Forms.MenuItem();
            this.mnuStorno = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.mnuExcelSave = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDrop = new PinkieControls.ButtonXP();
            this.btnInvoice = new PinkieControls.ButtonXP();
            this.btnCopyClipboard = new PinkieControls.ButtonXP();
            this.btnJovairo = new PinkieControls.ButtonXP();
            this.btnStorno = new PinkieControls.ButtonXP();
            this.btnPrintPreview = new PinkieControls.ButtonXP();
            this.picSzallito = new System.Windows.Forms.PictureBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
            this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbFilter = new System.Windows.Forms.CheckBox();
            this.radCOD = new System.Windows.Forms.RadioButton();
            this.txtPartner = new System.Windows.Forms.TextBox();
            this.lblPartner = new System.Windows.Forms.Label();
            this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
            this.labIg = new System.Windows.Forms.Label();
            this.radCheck = new System.Windows.Forms.RadioButton();
            this.btnPartner = new PinkieControls.ButtonXP();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.radCash = new System.Windows.Forms.RadioButton();
            this.radTransfer = new System.Windows.Forms.RadioButton();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.lblSearch = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
            this.table.ContextMenu = this.contextMenu1;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
            this.table.Location = new System.Drawing.Point(0, 144);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(736, 269);
            this.table.TabIndex = 2;
            this.table.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.table_KeyPress);
            this.table.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_SelectionChanged);
            this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuPrintPreview,
            this.mnuStorno,
            this.menuItem25,
            this.mnuExcelSave});
            // 
            // mnuPrintPreview
            // 
            this.menuEx1.SetImageIndex(this.mnuPrintPreview, 2);
            this.mnuPrintPreview.Index = 0;
            this.mnuPrintPreview.OwnerDraw = true;
            this.mnuPrintPreview.Text = "Számla nyomtatási képe";
            this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
            // 
            // mnuStorno
            // 
            this.menuEx1.SetImageIndex(this.mnuStorno, 3);
            this.mnuStorno.Index = 1;
            this.mnuStorno.OwnerDraw = true;
            this.mnuStorno.Text = "Számla sztornózása";
            this.mnuStorno.Click += new System.EventHandler(this.mnuStorno_Click);
            // 
            // menuItem25
            // 
            this.menuEx1.SetImageIndex(this.menuItem25, -1);
            this.menuItem25.Index = 2;
            this.menuItem25.OwnerDraw = true;
            this.menuItem25.Text = "-";
            // 
            // mnuExcelSave
            // 
            this.menuEx1.SetImageIndex(this.mnuExcelSave, 1);
            this.mnuExcelSave.Index = 3;
            this.mnuExcelSave.OwnerDraw = true;
            this.mnuExcelSave.Text = "Kimentés Excelben";
            this.mnuExcelSave.Click += new System.EventHandler(this.mnuExcelSave_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btnDrop);
            this.panel1.Controls.Add(this.btnInvoice);
            this.panel1.Controls.Add(this.btnCopyClipboard);
            this.panel1.Controls.Add(this.btnJovairo);
            this.panel1.Controls.Add(this.btnStorno);
            this.panel1.Controls.Add(this.btnPrintPreview);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 413);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(736, 56);
            this.panel1.TabIndex = 3;
            // 
            // btnDrop
            // 
            this.btnDrop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDrop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnDrop.DefaultScheme = true;
            this.btnDrop.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDrop.Hint = "";
            this.btnDrop.Location = new System.Drawing.Point(408, 16);
            this.btnDrop.Name = "btnDrop";
            this.btnDrop.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnDrop.Size = new System.Drawing.Size(104, 24);
            this.btnDrop.TabIndex = 3;
            this.btnDrop.Text = "Elvet";
            this.btnDrop.Visible = false;
            this.btnDrop.Click += new System.EventHandler(this.btnDrop_Click);
            // 
            // btnInvoice
            // 
            this.btnInvoice.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnInvoice.DefaultScheme = true;
            this.btnInvoice.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInvoice.Hint = "";
            this.btnInvoice.Location = new System.Drawing.Point(128, 16);
            this.btnInvoice.Name = "btnInvoice";
            this.btnInvoice.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnInvoice.Size = new System.Drawing.Size(104, 24);
            this.btnInvoice.TabIndex = 1;
            this.btnInvoice.Text = "Számla készítés";
            this.btnInvoice.Click += new System.EventHandler(this.btnInvoice_Click);
            // 
            // btnCopyClipboard
            // 
            this.btnCopyClipboard.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnCopyClipboard.DefaultScheme = true;
            this.btnCopyClipboard.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCopyClipboard.Hint = "";
            this.btnCopyClipboard.Location = new System.Drawing.Point(240, 16);
            this.btnCopyClipboard.Name = "btnCopyClipboard";
            this.btnCopyClipboard.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnCopyClipboard.Size = new System.Drawing.Size(104, 24);
            this.btnCopyClipboard.TabIndex = 2;
            this.btnCopyClipboard.Text = "Vágólapra másolás";
            this.btnCopyClipboard.Click += new System.EventHandler(this.btnCopyClipboard_Click);
            // 
            // btnJovairo
            // 
            this.btnJovairo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnJovairo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnJovairo.DefaultScheme = true;
            this.btnJovairo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnJovairo.Hint = "";
            this.btnJovairo.Location = new System.Drawing.Point(520, 16);
            this.btnJovairo.Name = "btnJovairo";
            this.btnJovairo.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnJovairo.Size = new System.Drawing.Size(104, 24);
            this.btnJovairo.TabIndex = 4;
            this.btnJovairo.Text = "Helyesbítő számla";
            this.btnJovairo.Click += new System.EventHandler(this.btnJovairo_Click);
            // 
            // btnStorno
            // 
            this.btnStorno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStorno.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnStorno.DefaultScheme = true;
            this.btnStorno.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnStorno.Hint = "";
            this.btnStorno.Location = new System.Drawing.Point(632, 16);
            this.btnStorno.Name = "btnStorno";
            this.btnStorno.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnStorno.Size = new System.Drawing.Size(88, 24);
            this.btnStorno.TabIndex = 5;
            this.btnStorno.Text = "Sztornózás";
            this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnPrintPreview.DefaultScheme = true;
            this.btnPrintPreview.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrintPreview.Hint = "";
            this.btnPrintPreview.Location = new System.Drawing.Point(16, 16);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnPrintPreview.Size = new System.Drawing.Size(104, 24);
            this.btnPrintPreview.TabIndex = 0;
            this.btnPrintPreview.Text = "Nyomtatási kép";
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // picSzallito
            // 
            this.picSzallito.Image = ((System.Drawing.Image)(resources.GetObject("picSzallito.Image")));
            this.picSzallito.Location = new System.Drawing.Point(32, 40);
            this.picSzallito.Name = "picSzallito";
            this.picSzallito.Size = new System.Drawing.Size(64, 32);
            this.picSzallito.TabIndex = 6;
            this.picSzallito.TabStop = false;
            this.picSzallito.Visible = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(0, 0);
            this.button3.Name = "button3";
            this.button3.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(0, 0);
            this.button2.Name = "button2";
            this.button2.TabIndex = 0;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(0, 0);
            this.button7.Name = "button7";
            this.button7.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.TabIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuEx1
            // 
            this.menuEx1.ImageList = this.imageList1;
            this.menuEx1.MenuPainter = this.visualStudioMenuPainter1;
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
            this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Normal;
            this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.GradientEndColor = System.Drawing.Color.White;
            this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
            this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.RightCenter;
            this.pHeader.ImageOffsetX = 2;
            this.pHeader.ImageOffsetY = 0;
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(736, 48);
            this.pHeader.TabIndex = 0;
            this.pHeader.TabStop = false;
            this.pHeader.Text1 = "Kimenő számlák listája";
            this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text1OffsetX = 0;
            this.pHeader.Text1OffsetY = 0;
            this.pHeader.Text2 = "A listából kiválasztott számlát megtekintheti , sztornózhatja.";
            this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text2OffsetX = 20;
            this.pHeader.Text2OffsetY = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.cmbFilter);
            this.panel2.Controls.Add(this.cbFilter);
            this.panel2.Controls.Add(this.radCOD);
            this.panel2.Controls.Add(this.txtPartner);
            this.panel2.Controls.Add(this.lblPartner);
            this.panel2.Controls.Add(this.lnkPartnerFilterEnd);
            this.panel2.Controls.Add(this.labIg);
            this.panel2.Controls.Add(this.radCheck);
            this.panel2.Controls.Add(this.btnPartner);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.dtpTo);
            this.panel2.Controls.Add(this.dtpFrom);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.radCash);
            this.panel2.Controls.Add(this.radTransfer);
            this.panel2.Controls.Add(this.radAll);
            this.panel2.Controls.Add(this.lblSearch);
            this.panel2.Controls.Add(this.picSzallito);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(736, 96);
            this.panel2.TabIndex = 1;
            // 
            // cbFilter
            // 
            this.cbFilter.Location = new System.Drawing.Point(304, 59);
            this.cbFilter.Name = "cbFilter";
            this.cbFilter.Size = new System.Drawing.Size(191, 24);
            this.cbFilter.TabIndex = 15;
            this.cbFilter.Text = "Ki nem szállítot rendelések";
            this.cbFilter.Visible = false;
            this.cbFilter.CheckedChanged += new System.EventHandler(this.dtpFrom_CloseUp);
            // 
            // radCOD
            // 
            this.radCOD.Location = new System.Drawing.Point(144, 72);
            this.radCOD.Name = "radCOD";
            this.radCOD.Size = new System.Drawing.Size(104, 19);
            this.radCOD.TabIndex = 14;
            this.radCOD.TabStop = true;
            this.radCOD.Text = "Utánvét";
            this.radCOD.CheckedChanged += new System.EventHandler(this.radCheck_CheckedChanged);
            // 
            // txtPartner
            // 
            this.txtPartner.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPartner.Location = new System.Drawing.Point(361, 34);
            this.txtPartner.Name = "txtPartner";
            this.txtPartner.ReadOnly = true;
            this.txtPartner.Size = new System.Drawing.Size(232, 20);
            this.txtPartner.TabIndex = 8;
            this.txtPartner.Text = "";
            // 
            // lblPartner
            // 
            this.lblPartner.ForeColor = System.Drawing.Color.Black;
            this.lblPartner.Location = new System.Drawing.Point(305, 38);
            this.lblPartner.Name = "lblPartner";
            this.lblPartner.Size = new System.Drawing.Size(48, 16);
            this.lblPartner.TabIndex = 9;
            this.lblPartner.Text = "Partner :";
            // 
            // lnkPartnerFilterEnd
            // 
            this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(632, 40);
            this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
            this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(88, 16);
            this.lnkPartnerFilterEnd.TabIndex = 11;
            this.lnkPartnerFilterEnd.TabStop = true;
            this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
            this.lnkPartnerFilterEnd.Visible = false;
            this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
            // 
            // labIg
            // 
            this.labIg.Location = new System.Drawing.Point(601, 8);
            this.labIg.Name = "labIg";
            this.labIg.Size = new System.Drawing.Size(32, 16);
            this.labIg.TabIndex = 2;
            this.labIg.Text = "- ig";
            this.labIg.DoubleClick += new System.EventHandler(this.labIg_DoubleClick);
            // 
            // radCheck
            // 
            this.radCheck.Location = new System.Drawing.Point(144, 55);
            this.radCheck.Name = "radCheck";
            this.radCheck.Size = new System.Drawing.Size(104, 19);
            this.radCheck.TabIndex = 13;
            this.radCheck.TabStop = true;
            this.radCheck.Text = "Csekk";
            this.radCheck.CheckedChanged += new System.EventHandler(this.radCheck_CheckedChanged);
            // 
            // btnPartner
            // 
            this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnPartner.DefaultScheme = true;
            this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPartner.Hint = "";
            this.btnPartner.Location = new System.Drawing.Point(601, 32);
            this.btnPartner.Name = "btnPartner";
            this.btnPartner.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnPartner.Size = new System.Drawing.Size(24, 24);
            this.btnPartner.TabIndex = 10;
            this.btnPartner.Text = "...";
            this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(455, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "- tól";
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(505, 8);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(88, 20);
            this.dtpTo.TabIndex = 6;
            this.dtpTo.CloseUp += new System.EventHandler(this.dtpTo_CloseUp);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(361, 8);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(88, 20);
            this.dtpFrom.TabIndex = 4;
            this.dtpFrom.CloseUp += new System.EventHandler(this.dtpFrom_CloseUp);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(305, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Időszak :";
            // 
            // radCash
            // 
            this.radCash.ForeColor = System.Drawing.Color.Black;
            this.radCash.Location = new System.Drawing.Point(144, 38);
            this.radCash.Name = "radCash";
            this.radCash.Size = new System.Drawing.Size(136, 19);
            this.radCash.TabIndex = 12;
            this.radCash.TabStop = true;
            this.radCash.Text = "Készpénzes számlák";
            this.radCash.CheckedChanged += new System.EventHandler(this.radCash_CheckedChanged);
            // 
            // radTransfer
            // 
            this.radTransfer.ForeColor = System.Drawing.Color.Black;
            this.radTransfer.Location = new System.Drawing.Point(144, 21);
            this.radTransfer.Name = "radTransfer";
            this.radTransfer.Size = new System.Drawing.Size(144, 19);
            this.radTransfer.TabIndex = 7;
            this.radTransfer.TabStop = true;
            this.radTransfer.Text = "Átutalásos számlák";
            this.radTransfer.CheckedChanged += new System.EventHandler(this.radTransfer_CheckedChanged);
            // 
            // radAll
            // 
            this.radAll.Checked = true;
            this.radAll.ForeColor = System.Drawing.Color.Black;
            this.radAll.Location = new System.Drawing.Point(144, 4);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(160, 19);
            this.radAll.TabIndex = 0;
            this.radAll.TabStop = true;
            this.radAll.Text = "Minden számla";
            this.radAll.CheckedChanged += new System.EventHandler(this.radAll_CheckedChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.ForeColor = System.Drawing.Color.Black;
            this.lblSearch.Location = new System.Drawing.Point(16, 8);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(104, 16);
            this.lblSearch.TabIndex = 1;
            this.lblSearch.Text = "Szűrési feltételek :";
            this.lblSearch.DoubleClick += new System.EventHandler(this.lblSearch_DoubleClick);
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.Items.AddRange(new object[] {
            "Összes szállítólevél",
            "Számlázott szállítólevelek",
            "Nem számlázott szállítólevelek",
            "Bizományos szállítólevelek",
            "Számlás szállítólevelek"});
            this.cmbFilter.Location = new System.Drawing.Point(360, 64);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(232, 21);
            this.cmbFilter.TabIndex = 16;
            this.cmbFilter.Visible = false;
            this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.dtpFrom_CloseUp);
            // 
            // frmInvoiceSelect
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(736, 469);
            this.Controls.Add(this.table);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pHeader);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmInvoiceSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Számlák listája";
            this.Load += new System.EventHandler(this.frmInvoiceSelect_Load);
            this.Activated += new System.EventHandler(this.frmInvoiceSelect_Activated);
            this.Enter += new System.EventHandler(this.frmInvoiceSelect_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Mode flags are checked in a fixed precedence, select first, then diff, order, carry, and
		/// finally plain outgoing invoices, so if a caller sets more than one flag only the first
		/// match shapes the layout.
		/// </summary>
		private void frmInvoiceSelect_Load(object sender, System.EventArgs e)
		{
			try
			{
				// In the STORE application type the carry-note list hides the invoice button and
				// slides the clipboard button into its place.
				if(CashFlow.BusinessLogic.Helpers.ApplicationType == "STORE" && m_IsCarry)
				{
					btnInvoice.Visible = false;			
					btnCopyClipboard.Left = btnInvoice.Left;
				}

				// The period defaults to the first day of the current month up to the picker's
				// initial value for dtpTo.
				dtpFrom.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1);
				Helpers.SetShortDateFormat(dtpFrom, dtpTo);
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInvoiceSelect));

				// Select mode opens with the from-date checkbox unticked, which FillDatagrid
				// treats as having no lower date bound.
				if(m_IsSelect)
				{
					dtpFrom.ShowCheckBox = true;
					dtpFrom.Checked = false;
					btnPrintPreview.Text = "Kiválaszt";
					btnInvoice.Visible = false;			
					btnCopyClipboard.Visible = false;
					btnJovairo.Visible = false;
					btnStorno.Text = "Bezár";
					btnStorno.Enabled = true;
					table.BackColor = Color.FromArgb(255,255,192);
					if(m_SelectTransfer)
					{
						pHeader.Text1 = "Számla listája";
						pHeader.Text2 = "A listából kiválasztott kifizetettlen számlát";
					}
					else
					{
						pHeader.Text1 = "Kimenő szállítólevelek listája";
						pHeader.Text2 = "A listából kiválasztott szállítót megtekintheti, sztornózhatja";
					}
					pHeader.Image = ((System.Drawing.Image)(resources.GetObject("picSzallito.Image")));
					radAll.Visible = false;
					radCash.Visible = false;
					radTransfer.Visible = false;
					radCheck.Visible = false;
					radCOD.Visible = false;
					btnDrop.Visible = false;
				}
				else if (m_IsDiff)
				{                    
					// Diff mode reuses radAll and radTransfer as the two shortage document kinds;
					// FillDatagrid maps radAll to CARRYDIFF and radTransfer to INVOICEDIFF.
					table.BackColor = Color.FromArgb(255, 216, 210);
					pHeader.Text1 = "Hiány listák";
					pHeader.Text2 = "Rendelési hiány és Szállítási hiány bizonylatok";
					radAll.Text = "Rendelési hiány";
					radTransfer.Text = "Szállítási hiány";
					// radCash and radCheck are hidden here, so the two remaining radios are moved
					// down into their rows.
					radAll.Top = radTransfer.Top;
					radTransfer.Top = radCheck.Top;
					btnCopyClipboard.Left = btnInvoice.Left;                    
					radCash.Visible = false;
					radCheck.Visible = false;
					radCOD.Visible = false;
					btnInvoice.Visible = false;
					btnJovairo.Visible = false;
					btnStorno.Visible = false;                    
					btnDrop.Visible = false;
				}
				else if(m_IsOrder)
				{			
					// ez a rendelések oldala vagyunk
					table.BackColor = Color.FromArgb(217,255,236);
					// Order mode replaces the payment radios with the "not yet shipped" checkbox
					// and shows the drop button where the correction button normally sits.
					pHeader.Text1 = "Bejövő rendelések listája";
					pHeader.Text2 = "A listából kiválasztott rendelést megtekintheti, sztornózhatja";
					btnInvoice.Text = "Szállító készítés";
					radAll.Visible = false;
					radCash.Visible = false;
					radTransfer.Visible = false;
					radCheck.Visible = false;
					radCOD.Visible = false;
					btnJovairo.Visible = false;
					btnDrop.Left = btnJovairo.Left;
					btnDrop.Visible = true;
					cbFilter.Visible = true;
				}
				else if(m_IsCarry)
				{
					// Carry mode shows cmbFilter; setting SelectedIndex raises
					// SelectedIndexChanged, which is wired to dtpFrom_CloseUp, so the grid is
					// filled once here before Refresh fills it again.
					table.BackColor = Color.FromArgb(255,255,192);
					pHeader.Text1 = "Kimenő szállítólevelek listája";
					pHeader.Text2 = "A listából kiválasztott szállítót megtekintheti, sztornózhatja";
					pHeader.Image = ((System.Drawing.Image)(resources.GetObject("picSzallito.Image")));
					radAll.Visible = false;
					radCash.Visible = false;
					radTransfer.Visible = false;
					radCheck.Visible = false;										
					radCOD.Visible = false;
					btnDrop.Visible = false;
					btnJovairo.Visible = false;
					cmbFilter.Visible = true; 
					cmbFilter.SelectedIndex = 0;					
				}
				else
				{
					// Plain outgoing-invoice mode has no invoice-creation step, so the button is
					// hidden and the clipboard button takes its position.
					btnInvoice.Visible = false;			
					btnCopyClipboard.Left = btnInvoice.Left;
					btnDrop.Visible = false;
				}

				// Office users may not turn orders into carry notes and warehouse users may not
				// invoice carry notes; m_DisableInvoice keeps this rule alive past
				// StornoButtonEnable.
				if((Helpers.IsOffice() && m_IsOrder) || (Helpers.IsWareHouse() && m_IsCarry))
				{
					m_DisableInvoice = true;
					btnInvoice.Enabled = false;					
				}

				// Selecting column 1 of row 0 and then running the selection handler sets button
				// states for the first row, because no SelectionChanged event has fired yet.
				Refresh(1);
				if(table.TableModel.Rows.Count > 0)
					table_SelectionChanged(this,null);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Focusing the grid in picker mode lets the user press Enter straight away, which
		/// table_KeyPress handles.
		/// </summary>
		private void frmInvoiceSelect_Activated(object sender, System.EventArgs e)
		{
			if(m_IsSelect)
				table.Focus();
		}

		/// <summary>
		/// Overloads the parameterless Control.Refresh rather than replacing it; selectedItem is
		/// passed as the column index of row 0, so Refresh(1) selects the first visible column of
		/// the first row.
		/// </summary>
		public void Refresh(int selectedItem)
		{
			try
			{
				FillDatagrid(Guid.Empty);
				table.TableModel.Selections.SelectCell(0,selectedItem);
				StornoButtonEnable();

			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Rebuilds the column model and a fresh TableModel on each call, so headers follow the
		/// current mode and radios; ID is reselected afterwards, and Guid.Empty leaves the default
		/// first-row selection in place.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			try
			{
				// BeginUpdate suspends grid painting until the EndUpdate near the end, so the
				// table does not redraw for each added row.
				table.BeginUpdate();

				//Init. the column model
				XPTable.Models.TextColumn column = new XPTable.Models.TextColumn();
				column.Text = "ID";
				column.Editable = false;
				column.Visible = false;
				column.Width = 100;

				XPTable.Models.TextColumn column0 = new XPTable.Models.TextColumn();
				// Only the header text of this column changes by mode; the cell below it is always
				// cInvoiceNumber.
				if(m_IsDiff)
					column0.Text = "Bizonylat szám";
				else if ( m_IsOrder)
					column0.Text = "Rendelés szám";				
				else if (m_IsCarry)
					column0.Text = "Szállító száma";
				else
					column0.Text = "Számlaszám";
				column0.Editable = false;
				column0.Width = 100;

				XPTable.Models.TextColumn column1 = new XPTable.Models.TextColumn();
				if(m_IsOrder)
					column1.Text = "Rendelő neve";
				else
					column1.Text = "Vevő neve";
				column1.Editable = false;
				column1.Width = 240;

				XPTable.Models.TextColumn column2 = new XPTable.Models.TextColumn();
				column2.Text = "Kelte";
				column2.Editable = false;
				column2.Width = 75;

				XPTable.Models.TextColumn column3 = new XPTable.Models.TextColumn();
				column3.Text = "Lejárat";
				column3.Editable = false;
				column3.Width = 75;

				XPTable.Models.TextColumn column4 = new XPTable.Models.TextColumn();
				column4.Text = "Teljesítés";
				column4.Editable = false;
				column4.Width = 75;

				XPTable.Models.TextColumn column5 = new XPTable.Models.TextColumn();
				column5.Text = "Végösszeg";
				column5.Editable = false;
				column5.Alignment = XPTable.Models.ColumnAlignment.Right;
				column5.Width = 100;

				XPTable.Models.TextColumn column6 = new XPTable.Models.TextColumn();
				column6.Text = "Fiz. mód";
				column6.Editable = false;
				column6.Width = 100;

				XPTable.Models.TextColumn column7 = new XPTable.Models.TextColumn();
				column7.Text = "Sztorno/Helyesbítő";
				column7.Editable = false;
				column7.Width = 110;

				XPTable.Models.TextColumn column8 = new XPTable.Models.TextColumn();
				// In diff mode the headers of columns 8 and 9 swap with the chosen radio, but
				// their cells still come from cOrderCarryNumber and cCarryInvoiceNumber.
				if( m_IsOrder || (m_IsDiff && radAll.Checked))
					column8.Text = "Szállító levél";
				else
					column8.Text = "Rendelés";
				column8.Editable = false;
				column8.Width = 100;

				XPTable.Models.TextColumn column9 = new XPTable.Models.TextColumn();
				if(m_IsCarry || m_IsOrder || (m_IsDiff && radTransfer.Checked))
					column9.Text = "Számla";
				else
					column9.Text = "Szállító levél";
				column9.Editable = false;
				column9.Width = 100;

				XPTable.Models.TextColumn column10 = new XPTable.Models.TextColumn();
				column10.Text = "Megjegyzés";
				column10.Editable = false;
				column10.Width = 480;

				XPTable.Models.TextColumn column11 = new XPTable.Models.TextColumn();
				column11.Text = "Megrendelés1";
				column11.Editable = false;
				column11.Width = 120;

				XPTable.Models.TextColumn column12 = new XPTable.Models.TextColumn();
				column12.Text = "Megrendelés2";
				column12.Editable = false;
				column12.Width = 120;

				//Add the columns to columnmodel
				table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[]{column,column0,column1,column2,column3,column4,column5,column6,column7,column8,column9,column10,column11,column12});

				// The buttons used by many handlers read cells by position, so the order of the
				// column array above must stay the same as the order of cells in each row.
				Invoice objInvoice = new Invoice();
				DataSet dsAllRows = new DataSet();
								
				// An empty type means all payment modes; the radios share a parent, so at most one
				// is checked and no assignment overwrites another.
				string invoiceSelectType = String.Empty;
				if(radCash.Checked)
					invoiceSelectType = "CASH";
				if(radCheck.Checked)
					invoiceSelectType = "CHECK";
				if(radTransfer.Checked)
					invoiceSelectType = "ATUT";

				if(radCOD.Checked)
					invoiceSelectType = "COD";
				
				// Lets pending paint and input messages run before the possibly slow query.
				Application.DoEvents();
				DateTime myDateFrom = dtpFrom.Value;
				// An unticked from-date in select mode is replaced by a fixed early date, so the
				// lower bound in practice filters nothing.
				if(m_IsSelect && !dtpFrom.Checked)
					myDateFrom = DateTime.Parse("1900.01.01");
				// Query keyword per mode: CARRYDIFF or INVOICEDIFF for diff, ORDER, SZALKI for
				// carry notes, SZLAKI otherwise; only the carry list has the Helpers.webSrv branch
				// for the IsSlave case, and that call takes fewer arguments.
				if(m_IsDiff)                
                    if(radAll.Checked)
						dsAllRows = objInvoice.SelectAll("CARRYDIFF",  "",myDateFrom,dtpTo.Value,m_PartnerID,Guid.Empty,m_IsSelect,m_SpeditorOut,m_IsCondition,m_SpeditorPartnerID,m_SelectTransfer,m_IsEngInvoice);
                    else
						dsAllRows = objInvoice.SelectAll("INVOICEDIFF", "",myDateFrom,dtpTo.Value,m_PartnerID,Guid.Empty,m_IsSelect,m_SpeditorOut,m_IsCondition,m_SpeditorPartnerID,m_SelectTransfer,m_IsEngInvoice);
				else if(m_IsOrder)
					dsAllRows = objInvoice.SelectAll("ORDER",invoiceSelectType,myDateFrom,dtpTo.Value,m_PartnerID,Guid.Empty,m_IsSelect,m_SpeditorOut,m_IsCondition,m_SpeditorPartnerID,m_SelectTransfer,m_IsEngInvoice);
				else if(m_IsCarry)				
					if(CashFlow.BusinessLogic.Helpers.IsSlave())
						dsAllRows = Helpers.webSrv.InvoiceSelectAll("SZALKI",invoiceSelectType,myDateFrom,dtpTo.Value,m_PartnerID,Guid.Empty);
					else
						dsAllRows = objInvoice.SelectAll("SZALKI",invoiceSelectType,myDateFrom,dtpTo.Value,m_PartnerID,Guid.Empty,m_IsSelect,m_SpeditorOut,m_IsCondition,m_SpeditorPartnerID,m_SelectTransfer,m_IsEngInvoice);
				else
					dsAllRows = objInvoice.SelectAll("SZLAKI",invoiceSelectType,myDateFrom,dtpTo.Value,m_PartnerID,Guid.Empty,m_IsSelect,m_SpeditorOut,m_IsCondition,m_SpeditorPartnerID,m_SelectTransfer,m_IsEngInvoice);
				
				XPTable.Models.TableModel myModel = new XPTable.Models.TableModel();
				XPTable.Models.Row myRow = new XPTable.Models.Row();
				
				// Add data to the grid
				int myTableCount = dsAllRows.Tables.Count;
				// A DataSet with no tables is treated like an empty result, which leaves
				// myTableCount at 0.
				if(myTableCount > 0)
					myTableCount = dsAllRows.Tables[0].Rows.Count;					

				String myDate = String.Empty;
				String myDateEnd = String.Empty;
				String myDateAccomplish = String.Empty;
				int nBruttoSum = 0;

				if(myTableCount > 0)
				{
					for(int i=0; i < myTableCount; i++)
					{
						// The "not shipped" filter skips every order row that already has a carry
						// number.
						if(m_IsOrder && cbFilter.Checked)
							if(dsAllRows.Tables[0].Rows[i]["cOrderCarryNumber"].ToString() != "" )
								continue;

						if(m_IsCarry)
						{
							// cmbFilter index 0 keeps all rows; 1 keeps rows with an invoice
							// number, 2 rows without one, 3 and 4 keep only rows whose
							// payment-mode name matches the literal text compared below.
							if(cmbFilter.SelectedIndex > 0)
							{
								if(cmbFilter.SelectedIndex == 1 && dsAllRows.Tables[0].Rows[i]["cCarryInvoiceNumber"].ToString() == "")
									continue;
								
								if(cmbFilter.SelectedIndex == 2 && dsAllRows.Tables[0].Rows[i]["cCarryInvoiceNumber"].ToString() != "")
									continue;

								if(cmbFilter.SelectedIndex == 3 && dsAllRows.Tables[0].Rows[i]["cPaymentModeName"].ToString() != "Bizományi")
									continue;

								if(cmbFilter.SelectedIndex == 4 && dsAllRows.Tables[0].Rows[i]["cPaymentModeName"].ToString() != "Számlás")
									continue;
							}
						}

						// Dates are shown as the first 10 characters of their string form; an
						// empty or short value is kept as it is.
						myDate = dsAllRows.Tables[0].Rows[i]["dCreationDate"].ToString();
						if(myDate.Length > 10)
							myDate = myDate.Substring(0,10);

						myDateEnd = dsAllRows.Tables[0].Rows[i]["dPaymentEndDate"].ToString();
						if(myDateEnd.Length > 10)
							myDateEnd = myDateEnd.Substring(0,10);

						myDateAccomplish = dsAllRows.Tables[0].Rows[i]["dAccomplishDate"].ToString();
						if(myDateAccomplish.Length > 10)
							myDateAccomplish = myDateAccomplish.Substring(0,10);

						// English invoices show the net sum, all others the gross sum, in the same
						// column; ConvertToInt turns it into an int before FormatInteger formats
						// it.
						nBruttoSum = 0;
						if(IsEngInvoice)
							nBruttoSum = CashFlow.BusinessLogic.Helpers.ConvertToInt(dsAllRows.Tables[0].Rows[i]["nNettoSum"].ToString());
						else
							nBruttoSum = CashFlow.BusinessLogic.Helpers.ConvertToInt(dsAllRows.Tables[0].Rows[i]["nBruttoSum"].ToString());

						// Fourteen cells, one per column; cell 0 is the hidden uID that
						// GetSelectedID and SelectItem rely on.
						myRow = new XPTable.Models.Row(new XPTable.Models.Cell[]{
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["uID"].ToString()),
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["cInvoiceNumber"].ToString()),
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["cBuyerName"].ToString()),
						new XPTable.Models.Cell(myDate),
						new XPTable.Models.Cell(myDateEnd),
						new XPTable.Models.Cell(myDateAccomplish),
						new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(nBruttoSum.ToString())),
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["cPaymentModeName"].ToString()),
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["cStornoInvoiceNumber"].ToString()),
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["cOrderCarryNumber"].ToString()),
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["cCarryInvoiceNumber"].ToString()),
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["cRemark"].ToString()),
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["cExtOrder1"].ToString()),
						new XPTable.Models.Cell(dsAllRows.Tables[0].Rows[i]["cExtOrder2"].ToString())					
						});

						// Carry notes with an invoice and orders with a carry note are grey, open
						// ones red; a storno number then forces grey whatever colour was chosen
						// before.
						if(m_IsCarry)
							if(dsAllRows.Tables[0].Rows[i]["cCarryInvoiceNumber"].ToString() != "")
								myRow.ForeColor = Color.Gray;
							else
								myRow.ForeColor = Color.Red;
						
						if(m_IsOrder)
							if( dsAllRows.Tables[0].Rows[i]["cOrderCarryNumber"].ToString().Length > 0 )
								myRow.ForeColor = Color.Gray;
							else
								myRow.ForeColor = Color.Red;

						if(dsAllRows.Tables[0].Rows[i]["cStornoInvoiceNumber"].ToString().Length > 0)
							myRow.ForeColor = Color.Gray;

						myModel.Rows.Add(myRow);
					}
					// These buttons are re-enabled only when the query returned rows; the filters
					// above can still skip every row, leaving an empty grid with them enabled.
					btnPrintPreview.Enabled = true;
					btnStorno.Enabled = true;
					btnDrop.Enabled = true;
				}
				else if(!m_IsSelect)
				{
					// In select mode the buttons stay enabled on an empty result, so the close
					// button keeps working.
					btnPrintPreview.Enabled = false;
					btnStorno.Enabled = false;
					btnDrop.Enabled = false;
				}

				// Selecting column 1 of row 0 gives a default selection before SelectItem looks
				// for the requested ID.
				table.TableModel = myModel;
				table.TableModel.Selections.SelectCell(0,1);
				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
				// Three pixels are added to the default row height on every rebuild; the model is
				// new each time, so the height does not keep growing.
				table.TableModel.RowHeight += 3;
				table.FullRowSelect = true;
				table.EndUpdate();
				// StornoButtonEnable runs before table_SelectionChanged because the latter narrows
				// what the former enables.
				SelectItem(ID);
				StornoButtonEnable();
				if(table.SelectedIndicies.Length > 0)
					table_SelectionChanged(null,null);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Compares each row's hidden cell 0 text with ID.ToString(); every match selects that
		/// row's column 1, and with no match the earlier selection stays.
		/// </summary>
		private void SelectItem(Guid ID)
		{
			try
			{
				XPTable.Models.TableModel myModel = new XPTable.Models.TableModel();
				int i = 0;

				myModel = table.TableModel;
				foreach(XPTable.Models.Row row in myModel.Rows)
				{
					if(row.Cells[0].Text.ToString() == ID.ToString())
						table.TableModel.Selections.SelectCell(i,1);
					i++;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// A double-click outside select mode opens the print preview for the row.
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try 
			{
				if(m_IsSelect)
				{
					
					Invoice objInvoice = new Invoice();
					m_InvoiceID = Helpers.GetSelectedID(table);
					if(m_InvoiceID != Guid.Empty)
						Close();
				}
				else
					btnPrintPreview_Click(null,null);

			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		} 

		/// <summary>
		/// Doubles as the select button in picker mode; otherwise it loads the record and its items
		/// and shows them in frmReportViewer with a printing type chosen from the storno state and
		/// mode.
		/// </summary>
		private void btnPrintPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(m_IsSelect)
				{
					
					Invoice objInvoice = new Invoice();
					m_InvoiceID = Helpers.GetSelectedID(table);
					if(m_InvoiceID != Guid.Empty)
						Close();
				}
				else
				{				
					Invoice objInvoice = new Invoice();
					Guid invoiceID = Guid.Empty;
					frmReportViewer dlg = new frmReportViewer();
					dlg.FormBorderStyle = FormBorderStyle.Sizable;                

					// Nothing happens when no row is selected, because GetSelectedID then returns
					// Guid.Empty.
					invoiceID = Helpers.GetSelectedID(table);				
					if(invoiceID != Guid.Empty)
					{
						dlg.InvoiceData = objInvoice.CreateInvoiceData(invoiceID);
						dlg.InvoiceItems = objInvoice.CreateInvoiceItems(invoiceID);
						
						bool bIsStorno = false;
						if(CashFlow.BusinessLogic.Helpers.IsSlave())					
							bIsStorno = Helpers.webSrv.InvoiceIsStorno(invoiceID);
						else
							bIsStorno = objInvoice.InvoiceIsStorno(invoiceID);                    
                        
						// Example: a non-storno carry note has no carry-specific branch here and
						// gets PrintingType "COPY", while InvoiceType below is still "SZALKI".
						if(bIsStorno)
							if(m_IsDiff)
                                if(radAll.Checked)
                                    dlg.PrintingType = "CARRYDIFF_STORNO";
                                else
                                    dlg.PrintingType = "INVOICEDIFF_STORNO";
							else if (m_IsOrder)
								dlg.PrintingType = "COPY_ORDER_STORNO";
							else if (m_IsCarry)
								dlg.PrintingType = "COPY_CARRY_STORNO";
							else
								dlg.PrintingType = "COPY_STORNO";
						else
							if(m_IsDiff)
                                if(radAll.Checked)
                                    dlg.PrintingType = "CARRYDIFF";
                                else
                                    dlg.PrintingType = "INVOICEDIFF";
							else if (m_IsOrder)
								dlg.PrintingType = "COPY_ORDER";							
							else
								dlg.PrintingType = "COPY";

						// InvoiceType follows the same keywords FillDatagrid used for the query,
						// so the viewer sees which kind of document it holds.
						if(m_IsDiff)
                            if(radAll.Checked)
                                dlg.InvoiceType = "CARRYDIFF";
                            else
                                dlg.InvoiceType = "INVOICEDIFF";
						else if (m_IsOrder)
							dlg.InvoiceType = "ORDER";
						else if (m_IsCarry)
							dlg.InvoiceType = "SZALKI";
						else
							dlg.InvoiceType = "SZLAKI";    
						
						if(m_IsEngInvoice)						
							dlg.IsEngInvoice = true;

						dlg.ShowDialog();
					}
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}


		/// <summary>
		/// The menu items route to the button handlers with null arguments; those handlers do not
		/// read sender or e.
		/// </summary>
		private void mnuPrintPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				btnPrintPreview_Click(null,null);
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void mnuStorno_Click(object sender, System.EventArgs e)
		{
			try
			{
				btnStorno_Click(null,null);
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}
		
		/// <summary>
		/// In select mode this is the close button and leaves InvoiceID unchanged; otherwise it
		/// prepares a storno document for the selected record in the report viewer.
		/// </summary>
		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(m_IsSelect)
				{
					Close();					
				}
				else
				{					
					// Carry notes can only be reversed when Helpers.OfficeAccess() is true.
					if(m_IsCarry && !Helpers.OfficeAccess())
						return;

					Invoice objInvoice = new Invoice();
					Guid invoiceID = Guid.Empty;
					String invoiceNumber = String.Empty;

					invoiceID = Helpers.GetSelectedID(table);
					// A record that already has a storno number is left alone without a message.
					invoiceNumber = objInvoice.SelectInvoiceStornoNumber(invoiceID);
					if(invoiceNumber.Length > 0)
						return;

					frmReportViewer dlg = new frmReportViewer();
					dlg.FormBorderStyle = FormBorderStyle.Sizable;                

					if(invoiceID != Guid.Empty)
					{
						dlg.InvoiceData = objInvoice.CreateInvoiceData(invoiceID);
						dlg.InvoiceItems = objInvoice.CreateInvoiceItems(invoiceID);   
						if(m_IsDiff)
                            if(radAll.Checked)
                            {
                                dlg.InvoiceType = "CARRYDIFF";
                                dlg.PrintingType = "CARRYDIFF_STORNO";
                            }
                            else
                            {
                                dlg.InvoiceType = "INVOICEDIFF";
                                dlg.PrintingType = "INVOICEDIFF_STORNO";
                            }
						else if (m_IsOrder)
						{
							dlg.InvoiceType = "ORDER";
							dlg.PrintingType = "ORDER_IN_STORNO";
						}
						else if (m_IsCarry)
						{
							dlg.InvoiceType = "SZALKI";
							dlg.PrintingType = "CARRY_OUT_STORNO";
						}
						else
						{
							dlg.InvoiceType = "SZLAKI";
							dlg.PrintingType = "INVOICE_OUT_STORNO";
							if(IsEngInvoice)
								dlg.IsEngInvoice = true;
						}                        
						// Items are turned into their storno form first and the data row after it,
						// and the quantity total is then summed from the converted items, so it
						// matches what the viewer prints.
						dlg.InvoiceItems = objInvoice.CreateInvoiceStornoItems(dlg.InvoiceItems);
						dlg.InvoiceData = objInvoice.CreateInvoiceStornoData(dlg.InvoiceData,invoiceID,dlg.InvoiceType);
						dlg.InvoiceData = SetQuantity(dlg.InvoiceData,GetQuantityTotal(dlg.InvoiceItems));
						dlg.ShowDialog();                                                
					}
					// The grid is reloaded even if the viewer was closed without saving, so a new
					// storno number shows up as a grey row.
					FillDatagrid(Guid.Empty);
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}
		
		/// <summary>
		/// Writes the total as text into the quantitySum field of the first row of the first table
		/// only; a DataSet with no tables or rows comes back unchanged.
		/// </summary>
		private DataSet SetQuantity(DataSet invoiceData,double quantityTotal)
		{
			try
			{
				if(invoiceData.Tables.Count > 0)
					if(invoiceData.Tables[0].Rows.Count > 0)
					{
						DataRow row = invoiceData.Tables[0].Rows[0];
						row.BeginEdit();
						row["quantitySum"] = String.Format("Mennyiség összesen : {0}",quantityTotal.ToString());
						row.EndEdit();
					}
				return invoiceData;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Sums Quantity over the items; each element must be an InvoiceProductItem or the cast
		/// throws. Example: quantities 2 and 3.5 give 5.5, and an empty list gives 0.
		/// </summary>
		public double GetQuantityTotal(ArrayList invoiceItems)
		{
			try
			{
				CashFlow.BusinessLogic.Helpers.InvoiceProductItem productItem = new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();			
				double quantity = 0;
            
				for(int i=0;i<invoiceItems.Count;i++)
				{
					productItem = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)invoiceItems[i];                
					quantity = quantity + (double)productItem.Quantity;
				}
				return quantity;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Changing a radio raises CheckedChanged on both the radio being cleared and the one being
		/// checked, so one click reloads the grid twice.
		/// </summary>
		private void radAll_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void radTransfer_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void radCash_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Also wired to radCOD, since both only reload the grid.
		/// </summary>
		private void radCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void dtpTo_CloseUp(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// The picked partner narrows every later query until the clear link resets m_PartnerID.
		/// </summary>
		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmPartnerSelect dlg = new frmPartnerSelect();
				dlg.SelectMode = true;
				dlg.ShowDialog();
				if(dlg.DialogResult == DialogResult.OK)
				{
					m_PartnerID = dlg.SelectedItemID;
					txtPartner.Text = dlg.SelectedItemName;
					lnkPartnerFilterEnd.Visible = true;
					// A picker that returns OK with Guid.Empty still updates the text box and
					// shows the link but does not reload.
					if(m_PartnerID != Guid.Empty)					
						FillDatagrid(Guid.Empty);
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Clears the partner filter and reloads without it.
		/// </summary>
		private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				m_PartnerID = Guid.Empty;
				txtPartner.Text = String.Empty;
				lnkPartnerFilterEnd.Visible = false;
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void frmInvoiceSelect_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Both null arguments and real events are handled the same way; StornoButtonEnable runs
		/// first and then btnInvoice is narrowed.
		/// </summary>
		private void table_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			try
			{
				if(m_IsSelect)
					return;

				Guid orderID = Helpers.GetSelectedID(table);				
				if(orderID == Guid.Empty)
					return;

				XPTable.Models.Row row = Helpers.GetSelectedRow(table);                
				StornoButtonEnable();

				// Example: an order whose cell 9 holds a carry number disables btnInvoice and,
				// through the next check, btnDrop as well.
				if(btnInvoice.Enabled)
				{
					if(m_IsOrder)										
						btnInvoice.Enabled = row.Cells[9].Text == "" && !m_DisableInvoice;
					else if (m_IsCarry)
						btnInvoice.Enabled = row.Cells[10].Text == "" && !m_DisableInvoice;

					if(!btnInvoice.Enabled)
						btnDrop.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Asks for the selected record's storno number (through Helpers.webSrv when IsSlave is
		/// true) and enables or disables storno, correction, invoice and drop together; with no
		/// selection the buttons keep their state.
		/// </summary>
		private void StornoButtonEnable()
		{
			try
			{
				Guid invoiceID = Guid.Empty;
				Invoice objInvoice = new Invoice();
				String invoiceNumber = String.Empty;
				invoiceID = Helpers.GetSelectedID(table);
				if(invoiceID == Guid.Empty)
					return;
				
				
				if(CashFlow.BusinessLogic.Helpers.IsSlave())
					invoiceNumber = Helpers.webSrv.SelectInvoiceStornoNumber(invoiceID);
				else
					invoiceNumber = objInvoice.SelectInvoiceStornoNumber(invoiceID);

				// These buttons are enabled again without looking at the mode, so callers that
				// need m_DisableInvoice or the linked-number rules must re-apply them afterwards.
				if(invoiceNumber.Length > 0)
				{
					btnStorno.Enabled = false;
					btnJovairo.Enabled = false;
					btnInvoice.Enabled = false;
					btnDrop.Enabled = false;
				}
				else
				{
					btnStorno.Enabled = true;
					btnJovairo.Enabled = true;
					btnInvoice.Enabled = true;
					btnDrop.Enabled = true;
				}
			}
			catch(Exception ex)
			{
				throw ex; 
			}
		}


		/// <summary>
		/// Copies the visible grid into a DataTable with 12 columns, leaving out the hidden ID, and
		/// passes it to Helpers.ExportToExcel at the path the user picks.
		/// </summary>
		private void mnuExcelSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				XPTable.Models.TableModel myModel = new XPTable.Models.TableModel();			
				myModel = table.TableModel;
				if(myModel.Rows.Count == 0)
				{
					MessageBox.Show("Nincs mentendő adat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				//Create table to insert in to excel
				DataColumn column = new DataColumn("Számlaszám");
				// Column headers here are fixed apart from the ninth one, which depends on the
				// mode.
				DataRow row = null;
				DataTable dt = new DataTable();
				dt.Columns.Add(column);
				column = new DataColumn("Vevő neve");
				dt.Columns.Add(column);
				column = new DataColumn("Kelte");
				dt.Columns.Add(column);
				column = new DataColumn("Lejárat");
				dt.Columns.Add(column);
				column = new DataColumn("Teljesítés");
				dt.Columns.Add(column);
				column = new DataColumn("Végösszeg");
				column.DataType = System.Type.GetType("System.Double");
				dt.Columns.Add(column);
				column = new DataColumn("Fiz. mód");
				dt.Columns.Add(column);
				column = new DataColumn("Sztornó");
				dt.Columns.Add(column);
				if(m_IsOrder)
					column = new DataColumn("Szállító levél");
				else if(m_IsCarry)
					column = new DataColumn("Számla");
				else
					column = new DataColumn("Szállító");
				dt.Columns.Add(column);
				column = new DataColumn("Megjegyzés");
				dt.Columns.Add(column);	
				column = new DataColumn("Megrendelés1");
				dt.Columns.Add(column);
				column = new DataColumn("Megrendelés2");
				dt.Columns.Add(column);
				foreach (XPTable.Models.Row model in myModel.Rows)
				{
					row = dt.NewRow();
					row[0] = model.Cells[1].Text;
					row[1] = model.Cells[2].Text;
					row[2] = model.Cells[3].Text;
					row[3] = model.Cells[4].Text;
					row[4] = model.Cells[5].Text;
					// Plain spaces are removed from the displayed total before ConvertToInt, so a
					// cell showing "1 250" is stored as 1250 in the Double column.
					row[5] = Helpers.ConvertToInt(model.Cells[6].Text.ToString().Replace(" ",""));
					row[6] = model.Cells[7].Text;
					row[7] = model.Cells[8].Text;
					// Order mode exports the carry number from cell 9; every other mode exports
					// the linked invoice number from cell 10.
					if(m_IsOrder)
						row[8] = model.Cells[9].Text;
					else
						row[8] = model.Cells[10].Text;
					row[9] = model.Cells[11].Text;
					row[10] = model.Cells[12].Text;
					row[11] = model.Cells[13].Text;

					dt.Rows.Add(row);
				}
				
				//Create dataset to insert in excel
				DataSet ds = new DataSet();
				ds.Tables.Add(dt);
								
				// Combining "Excel" with an empty string gives "Excel", so the dialog starts in an
				// Excel folder under the application base directory.
				String initialDir = String.Empty;
				initialDir = System.IO.Path.Combine("Excel",initialDir);
				initialDir = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(),initialDir);
				if(!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(initialDir)))
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(initialDir));

				saveFileDialog.InitialDirectory = initialDir;
				saveFileDialog.Title = "Adja meg a mentendő file nevét";
				saveFileDialog.Filter = "Excel file (*.xls)|*.xls";
				if(saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// The chosen file's folder is created when missing before the export writes to
					// it.
					initialDir = saveFileDialog.FileName.ToString();
					if(!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(initialDir)))
						System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(initialDir));

					//Export the dataset to excel
					CashFlow.BusinessLogic.Helpers.ExportToExcel(ds,initialDir);
					MessageBox.Show("Az adatok sikeresen mentésre kerültek!","");
				}

			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Also handles cbFilter.CheckedChanged and cmbFilter.SelectedIndexChanged, so every filter
		/// change goes through this reload.
		/// </summary>
		private void dtpFrom_CloseUp(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Opens frmInvoiceEdit in correction mode for the selected record, passing along the
		/// list's mode flags; carry notes again need Helpers.OfficeAccess().
		/// </summary>
		private void btnJovairo_Click(object sender, System.EventArgs e)
		{
			if(m_IsCarry && !Helpers.OfficeAccess())
				return;

			Guid invoiceID = Helpers.GetSelectedID(table);
			if(invoiceID != Guid.Empty)
			{                				
				frmInvoiceEdit dlg = new frmInvoiceEdit();
				dlg.IsOrder = m_IsOrder;
				dlg.IsCarry = m_IsCarry;
				dlg.IsEngInvoice = m_IsEngInvoice;
				dlg.IsCorrection = true;
                dlg.InProgressID = invoiceID;
				dlg.ShowDialog();				
			}
			else
				MessageBox.Show("Nincs kiválasztva bizonylat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
		}

		/// <summary>
		/// Stores the selected ID on Helpers.actUser.InvoiceClippboard and names the document in a
		/// message; this method does not put anything on the Windows clipboard.
		/// </summary>
		private void btnCopyClipboard_Click(object sender, System.EventArgs e)
		{
			Guid invoiceID = Helpers.GetSelectedID(table);
			Invoice inv = new Invoice();
			String message = String.Empty;
			if(invoiceID != Guid.Empty)
			{
				Helpers.actUser.InvoiceClippboard = invoiceID;
                message = String.Format("A {0} számla adatai mentésre kerültek a vágólapra.",inv.SelectInvoiceNumber(invoiceID));
                MessageBox.Show(message,"",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			else
				MessageBox.Show("Nincs kiválasztva bizonylat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
		
		/// <summary>
		/// Works like the print preview but uses the *_SAVE printing types, or the storno types for
		/// reversed records, and sets SecretPrint on the viewer; it has no diff branch, so diff
		/// records fall to the SZLAKI case.
		/// </summary>
		private void PrintSecretCopy()
		{
			try
			{
				Invoice objInvoice = new Invoice();
				Guid invoiceID = Guid.Empty;
				frmReportViewer dlg = new frmReportViewer();
				dlg.FormBorderStyle = FormBorderStyle.Sizable;                
                
				invoiceID = Helpers.GetSelectedID(table);				
				if(invoiceID != Guid.Empty)
				{
					dlg.InvoiceData = objInvoice.CreateInvoiceData(invoiceID);
					dlg.InvoiceItems = objInvoice.CreateInvoiceItems(invoiceID);
						
					invoiceID = Helpers.GetSelectedID(table);
					bool bIsStorno = false;
					if(CashFlow.BusinessLogic.Helpers.IsSlave())					
						bIsStorno = Helpers.webSrv.InvoiceIsStorno(invoiceID);
					else
						bIsStorno = objInvoice.InvoiceIsStorno(invoiceID);                    

					// Each mode sets InvoiceType together with its printing type, so no branch
					// leaves the viewer half set up.
					if(m_IsOrder)
					{
						dlg.InvoiceType = "ORDER";
						if(bIsStorno)
							dlg.PrintingType = "ORDER_IN_STORNO";
						else
							dlg.PrintingType = "ORDER_SAVE";
					}
					else if (m_IsCarry)
					{
						dlg.InvoiceType = "SZALKI";
						if(bIsStorno)
							dlg.PrintingType = "CARRY_OUT_STORNO";
						else
							dlg.PrintingType = "CARRY_SAVE";
					}
					else
					{
						dlg.InvoiceType = "SZLAKI";
						if(bIsStorno)
							dlg.PrintingType = "INVOICE_OUT_STORNO";
						else
							dlg.PrintingType = "INVOICE_SAVE";
					}
					
                    dlg.SecretPrint = true;
					dlg.ShowDialog();                    
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Runs only when Control, Shift and Alt are all held; with only Ctrl+Shift the masked
		/// value lacks Alt and the comparison fails.
		/// </summary>
		private void labIg_DoubleClick(object sender, System.EventArgs e)
		{
			if((Control.ModifierKeys & (Keys.Control | Keys.Shift | Keys.Alt)) == (Keys.Control | Keys.Shift | Keys.Alt))
				PrintSecretCopy();
		}

		/// <summary>
		/// Turns the selected order into a carry note, or the selected carry note into an invoice,
		/// after refusing records that already have the next document.
		/// </summary>
		private void btnInvoice_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(table);
				if(ID != Guid.Empty)
				{						
					if(m_IsCarry)
					{
						// For carry notes the OUT speditor status must allow invoicing: statuses
						// "1", "3" and "4" stop with a message, and any other value continues.
						string strPartner = Helpers.SQLOneValue("nStatus","SpeditorItem","uInvoiceID = " + Helpers.SQLstr(ID.ToString()) + " AND cType = 'OUT' AND bIsDeleted = 'False'");
						switch(strPartner)
						{   
							case "1":
								MessageBox.Show("Ez a szállító még nem lett kiszállítva!\nSzállítási állapota: Függőben lévő","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
								return;                                
                            case "3":
                                MessageBox.Show("Ez a szállító nem számlázható!\nSzállítási állapota: Visszavett", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            case "4":
                                MessageBox.Show("Ez a szállító nem számlázható!\nSzállítási állapota: Feltételesen átvett", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
						}
					}

					if(m_IsOrder)												
					{
						// Cell 9 holds the carry number of an order; when it is filled, the carry
						// note already exists.
						string carryNumber = table.TableModel.Rows[table.SelectedIndicies[0]].Cells[9].Text;
						if(carryNumber != "")
						{
							MessageBox.Show(String.Format("Ebből a rendelésből már elkészült a {0} szállítólevél!",carryNumber),"",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							return;
						}

						frmInvoiceEdit dlg = new frmInvoiceEdit();						
						dlg.IsCarry = true;
						dlg.ItemFromOrder = true;						
						dlg.InProgressID = ID;
						dlg.OrderInvoiceNr = table.TableModel.Rows[table.SelectedIndicies[0]].Cells[1].Text;						
						dlg.ShowDialog();
						FillDatagrid(Guid.Empty);
					}
					else
					{
						// This branch is reached in carry mode, the only non-order mode that shows
						// the invoice button; cell 10 holds the linked invoice number.
						string invoiceNumber = table.TableModel.Rows[table.SelectedIndicies[0]].Cells[10].Text;

						if(invoiceNumber != "")
						{
							MessageBox.Show(String.Format("Ebből a szállítóból már elkészült a {0} számla!",invoiceNumber),"",MessageBoxButtons.OK,MessageBoxIcon.Warning);
							return;
						}

						frmInvoiceEdit dlg = new frmInvoiceEdit();						
						dlg.IsCarry = false;
						dlg.ItemFromCarry = true;						
						dlg.InProgressID = ID;
						dlg.CarryInvoiceNr = table.TableModel.Rows[table.SelectedIndicies[0]].Cells[1].Text;
						dlg.OrderInvoiceNr = table.TableModel.Rows[table.SelectedIndicies[0]].Cells[9].Text;
						dlg.ShowDialog();
						FillDatagrid(Guid.Empty);
					}
				}
				else
					MessageBox.Show("Nincs kiválasztva bizonylat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Drops the selected order by saving a copy whose items are negated and tagged with a
		/// chosen reason; by default it is saved as CARRYDIFF, and as DROPINVOICE only when the
		/// hidden prompt is answered No.
		/// </summary>
		private void btnDrop_Click(object sender, System.EventArgs e)
		{
			try
			{
				bool bShowRemark = false;								
				bool bCreateInvoice = true;

				// The prompt that can skip the shortage document only appears when Control, Shift
				// and Alt are all held during the click.
				if((Control.ModifierKeys & (Keys.Control | Keys.Shift | Keys.Alt)) == (Keys.Control | Keys.Shift | Keys.Alt))
					bShowRemark = true;				

				Invoice objInvoice = new Invoice();
				ArrayList target = new ArrayList();				
				Guid orderID = Helpers.GetSelectedID(table);
				Guid resultID = Guid.Empty;

				if(orderID == Guid.Empty)
				{
					MessageBox.Show("Nincs kiválasztva bizonylat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);			
					return;
				}
				
				string question = "Biztos elveti a rendelést?";
				if(MessageBox.Show(question,"",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.No)							
					return;

				
				if(bShowRemark)
					if(MessageBox.Show("A rendelésről készüljön hiány bizonylat?","",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.No)
						bCreateInvoice = false;

				DataSet invoiceData = objInvoice.CreateInvoiceData(orderID);
				target = objInvoice.CreateInvoiceItems(orderID);                
				CashFlow.BusinessLogic.Helpers.InvoiceProductItem productItem = new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();				
                                
                // Cancelling the reason dialog aborts before anything is saved, after the user has
                // already confirmed the drop.
                frmRemarkSelect dlg = new frmRemarkSelect();
                dlg.IsSelectedMode = true;                

                
                if(dlg.ShowDialog() == DialogResult.OK)
                {
                    for(int i=0;i<target.Count;i++)                
                    {
                        productItem = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)target[i];					
                        productItem.ResonRemark = dlg.SelectedRemark;
                        // Negation flips each quantity's sign, for example 5 becomes -5 and -2
                        // becomes 2.
                        productItem.Quantity = -1 * productItem.Quantity;                    
                    }
                }
                else
                    return;
                

				// Only the first row of the first table is marked, and only when the data has a
				// table.
				if(invoiceData.Tables.Count > 0)		
					invoiceData.Tables[0].Rows[0]["stornoInvoiceNumber"] = "Elvetve";

				// The grid reloads only when Save returns a non-empty ID.
				resultID = objInvoice.Save(invoiceData,target,bCreateInvoice ? "CARRYDIFF" : "DROPINVOICE");
				if(resultID != Guid.Empty)
					FillDatagrid(Guid.Empty);
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Hidden repair for order mode, run with Control, Shift and Alt held: it fills the carry
		/// link on orders whose cOrderCarryNumber is empty but which a SZALKI record points back to
		/// through uCarryOrderID.
		/// </summary>
		private void lblSearch_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if((Control.ModifierKeys & (Keys.Control | Keys.Shift | Keys.Alt)) == (Keys.Control | Keys.Shift | Keys.Alt) && m_IsOrder)				
				{                    
					if(MessageBox.Show("Szeretné javítani azokat a rendeléseket, amikből készült szállító?","",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.No)
						return;

					string sql = string.Empty;
									
					// This condition is the WHERE clause for the count below and is repeated in
					// the SELECT, so both find the same rows.
					sql = @"R.cType = 'ORDER' AND S.cType = 'SZALKI'
						AND ( R.cOrderCarryNumber IS NULL OR R.cOrderCarryNumber = '' )";

					// int.Parse throws if the result is not numeric, and the catch below then
					// reports it.
					string cnt = Helpers.SQLOneValue("COUNT(*) AS CNT","Invoice R INNER JOIN Invoice S ON S.uCarryOrderID = R.uID",sql);

					if(int.Parse(cnt) == 0)
					{
						MessageBox.Show("Nincs javítandó bizonylat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						return;
					}
					
					sql = @"SELECT R.uID, S.uID AS CarryID, S.cInvoiceNumber FROM Invoice R
						INNER JOIN Invoice S ON S.uCarryOrderID = R.uID
						WHERE R.cType = 'ORDER' AND S.cType = 'SZALKI'
						AND ( R.cOrderCarryNumber IS NULL OR R.cOrderCarryNumber = '' )";

					DataSet dsInvoice = SqlHelpers.RunSqlReturnDataSet(sql);		
					DataRow row = null;
                    
					// One UPDATE per joined pair; an order matched by more than one carry note is
					// updated once per match, and the last one stays.
					for(int i=0;i<dsInvoice.Tables[0].Rows.Count;i++)
					{
						row = dsInvoice.Tables[0].Rows[i];
						sql = @" UPDATE Invoice SET"
							+ " uOrderCarryID = " + Helpers.SQLstr(row["CarryID"].ToString())
							+ " ,cOrderCarryNumber = " + Helpers.SQLstr(row["cInvoiceNumber"].ToString())
							+ " WHERE uID = " + Helpers.SQLstr(row["uID"].ToString());

						SqlHelpers.RunSql(sql);
					}

					// Reports the count from before the updates, which is the number of joined
					// pairs found.
					MessageBox.Show("Javított bizonylat összesen: " + cnt.ToString(),"",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					FillDatagrid(Guid.Empty);
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Only Enter in select mode does anything: it stores the selected ID and closes, like the
		/// select button.
		/// </summary>
		private void table_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				try
				{
					if(m_IsSelect)
					{
					
						Invoice objInvoice = new Invoice();
						m_InvoiceID = Helpers.GetSelectedID(table);
						if(m_InvoiceID != Guid.Empty)
							Close();
					}
				}
				catch(Exception ex)
				{
					throw ex;
				}
			}
		}
	}
}
