/*
 * Shows suspended documents of one kind (invoices, foreign-currency invoices, delivery notes or
 * orders) in a table, filtered by a date range and an optional partner, and lets the user reopen
 * the selected one in the invoice edit form or delete it. Load arranges the type radio buttons for
 * the application type and calls Refresh. Refresh, each filter change, each radio change, open and
 * delete all end in FillDatagrid. FillDatagrid rebuilds the columns and rows from a DataSet
 * fetched locally or through the web service, then SelectItem looks for a row by ID. The checked
 * radio button and m_PartnerID are the shared state that decides every query.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CashFlow
{
	/// <summary>
	/// List of suspended invoices.
	/// </summary>
	public class frmInvoiceInProgress : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox txtPartner;
		private System.Windows.Forms.Label lblPartner;
		private System.Windows.Forms.LinkLabel lnkPartnerFilterEnd;
		private System.Windows.Forms.Label label4;
		private PinkieControls.ButtonXP btnPartner;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblSearch;
		/// <summary>
		/// Partner filter passed to every query; the clear link sets it back to Guid.Empty, and
		/// that value is passed on as is.
		/// </summary>
		private Guid m_PartnerID = Guid.Empty;
		private bool m_IsCarry = false;
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private System.Windows.Forms.ImageList imageList1;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private System.Windows.Forms.MenuItem mnuExcelSave;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem mnuPrintPreview;
		private System.Windows.Forms.MenuItem mnuStorno;
		private CashFlow.Windows.Controls.InfoBarLite pHeader;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnOpen;
		/// <summary>
		/// Each row keeps the document ID as text in cell 0, which SelectItem compares against.
		/// </summary>
		private XPTable.Models.Table table;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private PinkieControls.ButtonXP btnDelete;
		/// <summary>
		/// The four type buttons share one panel, so exactly one is checked at a time; FillDatagrid
		/// reads them to choose the type code, the query flag and the amount column.
		/// </summary>
		private System.Windows.Forms.RadioButton radSzlaKi;
		private System.Windows.Forms.RadioButton radSzalKi;
		private System.Windows.Forms.RadioButton radOrder;
		private System.Windows.Forms.RadioButton radSzlakiEng;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Invoice or else
		/// </summary>
		public bool IsCarry
		{
			set { m_IsCarry = value; }
		}
		//-------------------------------------------------
		public frmInvoiceInProgress()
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
			if( disposing )
			{
				// components owns the menu, image list and menu painter created with it in
				// InitializeComponent.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call disposes the child controls added to the form.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInvoiceInProgress));
			this.panel2 = new System.Windows.Forms.Panel();
			this.radSzlakiEng = new System.Windows.Forms.RadioButton();
			this.radOrder = new System.Windows.Forms.RadioButton();
			this.radSzalKi = new System.Windows.Forms.RadioButton();
			this.radSzlaKi = new System.Windows.Forms.RadioButton();
			this.txtPartner = new System.Windows.Forms.TextBox();
			this.lblPartner = new System.Windows.Forms.Label();
			this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.btnPartner = new PinkieControls.ButtonXP();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.lblSearch = new System.Windows.Forms.Label();
			this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
			this.mnuExcelSave = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.mnuPrintPreview = new System.Windows.Forms.MenuItem();
			this.mnuStorno = new System.Windows.Forms.MenuItem();
			this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOpen = new PinkieControls.ButtonXP();
			this.btnDelete = new PinkieControls.ButtonXP();
			this.table = new XPTable.Models.Table();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.Control;
			this.panel2.Controls.Add(this.radSzlakiEng);
			this.panel2.Controls.Add(this.radOrder);
			this.panel2.Controls.Add(this.radSzalKi);
			this.panel2.Controls.Add(this.radSzlaKi);
			this.panel2.Controls.Add(this.txtPartner);
			this.panel2.Controls.Add(this.lblPartner);
			this.panel2.Controls.Add(this.lnkPartnerFilterEnd);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.btnPartner);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.dtpTo);
			this.panel2.Controls.Add(this.dtpFrom);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.lblSearch);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(706, 80);
			this.panel2.TabIndex = 1;
			// 
			// radSzlakiEng
			// 
			this.radSzlakiEng.Location = new System.Drawing.Point(144, 25);
			this.radSzlakiEng.Name = "radSzlakiEng";
			this.radSzlakiEng.Size = new System.Drawing.Size(104, 16);
			this.radSzlakiEng.TabIndex = 13;
			this.radSzlakiEng.Text = "Valuta számlák";
			this.radSzlakiEng.CheckedChanged += new System.EventHandler(this.radSzlakiEng_CheckedChanged);
			// 
			// radOrder
			// 
			this.radOrder.Location = new System.Drawing.Point(144, 57);
			this.radOrder.Name = "radOrder";
			this.radOrder.Size = new System.Drawing.Size(104, 16);
			this.radOrder.TabIndex = 12;
			this.radOrder.Text = "Rendelések";
			this.radOrder.CheckedChanged += new System.EventHandler(this.radSzalKi_CheckedChanged);
			// 
			// radSzalKi
			// 
			this.radSzalKi.Location = new System.Drawing.Point(144, 41);
			this.radSzalKi.Name = "radSzalKi";
			this.radSzalKi.Size = new System.Drawing.Size(104, 16);
			this.radSzalKi.TabIndex = 8;
			this.radSzalKi.Text = "Szállítók";
			this.radSzalKi.CheckedChanged += new System.EventHandler(this.radSzalKi_CheckedChanged);
			// 
			// radSzlaKi
			// 
			this.radSzlaKi.Checked = true;
			this.radSzlaKi.Location = new System.Drawing.Point(144, 9);
			this.radSzlaKi.Name = "radSzlaKi";
			this.radSzlaKi.Size = new System.Drawing.Size(104, 16);
			this.radSzlaKi.TabIndex = 4;
			this.radSzlaKi.TabStop = true;
			this.radSzlaKi.Text = "Számlák";
			this.radSzlaKi.CheckedChanged += new System.EventHandler(this.radSzlaKi_CheckedChanged);
			// 
			// txtPartner
			// 
			this.txtPartner.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartner.Location = new System.Drawing.Point(336, 34);
			this.txtPartner.Name = "txtPartner";
			this.txtPartner.ReadOnly = true;
			this.txtPartner.Size = new System.Drawing.Size(232, 20);
			this.txtPartner.TabIndex = 7;
			this.txtPartner.Text = "";
			// 
			// lblPartner
			// 
			this.lblPartner.ForeColor = System.Drawing.Color.Black;
			this.lblPartner.Location = new System.Drawing.Point(280, 38);
			this.lblPartner.Name = "lblPartner";
			this.lblPartner.Size = new System.Drawing.Size(48, 16);
			this.lblPartner.TabIndex = 9;
			this.lblPartner.Text = "Partner :";
			// 
			// lnkPartnerFilterEnd
			// 
			this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(608, 40);
			this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
			this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(88, 16);
			this.lnkPartnerFilterEnd.TabIndex = 11;
			this.lnkPartnerFilterEnd.TabStop = true;
			this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
			this.lnkPartnerFilterEnd.Visible = false;
			this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(576, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "- ig";
			// 
			// btnPartner
			// 
			this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPartner.DefaultScheme = true;
			this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPartner.Hint = "";
			this.btnPartner.Location = new System.Drawing.Point(576, 32);
			this.btnPartner.Name = "btnPartner";
			this.btnPartner.Size = new System.Drawing.Size(24, 24);
			this.btnPartner.TabIndex = 10;
			this.btnPartner.Text = "...";
			this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(436, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "- tól";
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpTo.Location = new System.Drawing.Point(480, 8);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(88, 20);
			this.dtpTo.TabIndex = 2;
			this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
			// 
			// dtpFrom
			// 
			this.dtpFrom.Checked = false;
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpFrom.Location = new System.Drawing.Point(336, 8);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.ShowCheckBox = true;
			this.dtpFrom.Size = new System.Drawing.Size(96, 20);
			this.dtpFrom.TabIndex = 1;
			this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(280, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Időszak :";
			// 
			// lblSearch
			// 
			this.lblSearch.ForeColor = System.Drawing.Color.Black;
			this.lblSearch.Location = new System.Drawing.Point(16, 8);
			this.lblSearch.Name = "lblSearch";
			this.lblSearch.Size = new System.Drawing.Size(104, 16);
			this.lblSearch.TabIndex = 0;
			this.lblSearch.Text = "Szűrési feltételek :";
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
			// mnuExcelSave
			// 
			this.menuEx1.SetImageIndex(this.mnuExcelSave, 1);
			this.mnuExcelSave.Index = 3;
			this.mnuExcelSave.OwnerDraw = true;
			this.mnuExcelSave.Text = "Kimentés Excelben";
			// 
			// menuItem25
			// 
			this.menuEx1.SetImageIndex(this.menuItem25, -1);
			this.menuItem25.Index = 2;
			this.menuItem25.OwnerDraw = true;
			this.menuItem25.Text = "-";
			// 
			// mnuPrintPreview
			// 
			this.menuEx1.SetImageIndex(this.mnuPrintPreview, 2);
			this.mnuPrintPreview.Index = 0;
			this.mnuPrintPreview.OwnerDraw = true;
			this.mnuPrintPreview.Text = "Számla nyomtatási képe";
			// 
			// mnuStorno
			// 
			this.menuEx1.SetImageIndex(this.mnuStorno, 3);
			this.mnuStorno.Index = 1;
			this.mnuStorno.OwnerDraw = true;
			this.mnuStorno.Text = "Számla sztornózása";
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
			this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleRight;
			this.pHeader.ImageOffsetX = 2;
			this.pHeader.ImageOffsetY = 0;
			this.pHeader.Location = new System.Drawing.Point(0, 0);
			this.pHeader.Name = "pHeader";
			this.pHeader.Size = new System.Drawing.Size(706, 48);
			this.pHeader.TabIndex = 0;
			this.pHeader.TabStop = false;
			this.pHeader.Text1 = "Felfüggesztett számlák listája";
			this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text1OffsetX = 0;
			this.pHeader.Text1OffsetY = 0;
			this.pHeader.Text2 = "A listából kiválasztott számlát megnyithatja , törölheti.";
			this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text2OffsetX = 20;
			this.pHeader.Text2OffsetY = 0;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.Controls.Add(this.btnOpen);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 429);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(706, 56);
			this.panel1.TabIndex = 3;
			// 
			// btnOpen
			// 
			this.btnOpen.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnOpen.DefaultScheme = true;
			this.btnOpen.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOpen.Hint = "";
			this.btnOpen.Location = new System.Drawing.Point(16, 16);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(80, 24);
			this.btnOpen.TabIndex = 0;
			this.btnOpen.Text = "Megnyitás";
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnDelete.DefaultScheme = true;
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDelete.Hint = "";
			this.btnDelete.Location = new System.Drawing.Point(109, 16);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 1;
			this.btnDelete.Text = "Törlés";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.Location = new System.Drawing.Point(0, 128);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(706, 301);
			this.table.TabIndex = 2;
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
			// frmInvoiceInProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(706, 485);
			this.ControlBox = false;
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pHeader);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInvoiceInProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Felfüggesztett számlák";
			this.Load += new System.EventHandler(this.frmInvoiceInProgress_Load);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		//-------------------------------------------------
		private void frmInvoiceInProgress_Load(object sender, System.EventArgs e)
		{
			// Errors thrown by Refresh, which rethrows those from FillDatagrid, end in the catch
			// below.
			try
			{
				// Application type
				string strApplicationType = CashFlow.BusinessLogic.Helpers.ApplicationType;

				// INV_STORE and DM keep all four type buttons. INV hides them all, so the list
				// stays on the default invoice type. Other types rearrange them so the visible
				// buttons fill the top slots.
				if (strApplicationType == "INV_STORE" || strApplicationType == "DM")
				{
				}
				else if (strApplicationType == "INV")
				{
					radSzlaKi.Visible = false;
					radSzlakiEng.Visible = false;
					radSzalKi.Visible = false;
					radOrder.Visible = false;
				}
				else if (strApplicationType == "STORE")
				{
					// Delivery notes and orders move into the slots of the two invoice buttons
					// hidden below.
					radSzalKi.Top = radSzlaKi.Top;
					// The tops are copied before the invoice buttons are hidden, so the designer
					// positions 9 and 25 are read.
					radOrder.Top = radSzlakiEng.Top;

					radSzlaKi.Visible = false;
					radSzlakiEng.Visible = false;
					// This fires CheckedChanged on this button and on the default invoice button,
					// so the list is loaded before Refresh loads it again.
					radSzalKi.Checked = true;
				}
				else
				{
					radSzlakiEng.Visible = false;
					// Order matters: orders take the delivery slot before delivery notes move up
					// into the foreign-currency slot.
					radOrder.Top = radSzalKi.Top;
					// With designer tops 25, 41 and 57, orders end at 41 and delivery notes at 25,
					// leaving the 57 slot empty.
					radSzalKi.Top = radSzlakiEng.Top;
				}
				// Applied after the buttons are arranged and before the first load fills the
				// table.
				Helpers.SetShortDateFormat(dtpFrom, dtpTo);
				// Column 1 is the first visible column, because column 0 holds the hidden ID.
				Refresh(1);
			}
			catch (Exception ex)
			{
				// Resetting DialogResult keeps a modal form open after the error is shown.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		public void Refresh(int selectedItem)
		{
			// Exceptions are passed up to the caller, which in this form is the Load handler.
			try
			{
				// selectedItem is used as the column index in row 0, not as a row number.
				FillDatagrid(Guid.Empty);
				// Select first row
				table.TableModel.Selections.SelectCell(0,selectedItem);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		//-------------------------------------------------
		private void FillDatagrid(Guid ID)
		{
			// ID is the row to select after the rebuild; every caller in this form passes
			// Guid.Empty, so SelectItem only moves the selection if a row's ID text equals the
			// empty Guid.
			try
			{
				// The column model and table model are rebuilt on every call, so earlier rows and
				// columns never survive a reload.
				table.BeginUpdate();

				try
				{
					// Kept as column 0 so each row can carry its ID without showing it.
					XPTable.Models.TextColumn columnID = new XPTable.Models.TextColumn();
					columnID.Text = "ID";
					columnID.Editable = false;
					columnID.Visible = false;
					columnID.Width = 100;

					XPTable.Models.TextColumn columnName = new XPTable.Models.TextColumn();
					columnName.Text = "Vevő neve";
					columnName.Editable = false;
					columnName.Width = 240;

					XPTable.Models.TextColumn columnDate = new XPTable.Models.TextColumn();
					columnDate.Text = "Dátum";
					columnDate.Editable = false;
					columnDate.Width = 120;

					XPTable.Models.TextColumn columnAmount = new XPTable.Models.TextColumn();
					columnAmount.Text = "Végösszeg";
					columnAmount.Editable = false;
					columnAmount.Width = 100;
					columnAmount.Alignment = XPTable.Models.ColumnAlignment.Right;

					XPTable.Models.TextColumn columnPayMode = new XPTable.Models.TextColumn();
					columnPayMode.Text = "Fiz. mód";
					columnPayMode.Editable = false;
					columnPayMode.Width = 100;

					// The order of this array fixes the cell positions: 0 ID, 1 buyer name, 2
					// date, 3 amount, 4 payment mode. The cells built per row below must follow
					// the same order.
					table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] {columnID, columnName, columnDate, columnAmount, columnPayMode});

					// Used only on the local query paths below.
					CashFlow.BusinessLogic.Invoice invoice = new CashFlow.BusinessLogic.Invoice();
					// Replaced by whichever query runs next.
					DataSet theDataSet = new DataSet();
					// Inv type
					string strInvType = string.Empty;

					// Invoices and foreign-currency invoices share one type code. Locally they are
					// told apart by the last argument of SelectAll.
					if (radSzlaKi.Checked == true || radSzlakiEng.Checked == true)
						strInvType = "SZLAKI_TMP";
					else if (radSzalKi.Checked == true)
						strInvType = "SZALKI_TMP";
					else
						strInvType = "ORDER_TMP";
					
					// With the From checkbox cleared, a fixed early date is used as the lower
					// bound, so only the To date limits the range.
					DateTime fromDate = new DateTime(2006, 1, 1);
					// dtpFrom shows a checkbox and starts unchecked in the designer, so the first
					// load uses the fixed lower bound; dtpTo always sets the upper bound.
					if (dtpFrom.Checked)
						fromDate = dtpFrom.Value;

					// Slave installations read through the web service; every other case queries
					// locally.
					if (CashFlow.BusinessLogic.Helpers.IsSlave() == true)
						theDataSet = Helpers.webSrv.InvoiceSelectAll(strInvType, "", fromDate, dtpTo.Value, m_PartnerID, Guid.Empty);
					else if (radSzlakiEng.Checked == true)
						theDataSet = invoice.SelectAll(strInvType, "", fromDate, dtpTo.Value, m_PartnerID, Guid.Empty, false, false, false, Guid.Empty, false, true);
					else
						theDataSet = invoice.SelectAll(strInvType, "", fromDate, dtpTo.Value, m_PartnerID, Guid.Empty, false, false, false, Guid.Empty, false, false);

					// A fresh model per call; assigning it below drops the previous rows.
					XPTable.Models.TableModel truckTableModel = new XPTable.Models.TableModel();
					// Only a placeholder; each loop pass assigns a new row.
					XPTable.Models.Row row = new XPTable.Models.Row();

					// Szamok szama
					int size = theDataSet.Tables.Count;

					// Rekordok szama
					if (size > 0)
						size = theDataSet.Tables[0].Rows.Count;

					// An empty DataSet or a table with no rows leaves an empty model, and the
					// table shows its no-items text.
					if (size > 0)
					{
						// Rekordok szama
						for (int i = 0; i < size; i++)
						{
							// Cikk vegosszeg brutto vagy netto
							int nAmount = 0;

							// Foreign-currency invoices show the net total, all others the gross
							// total, both converted to whole numbers.
							if (radSzlakiEng.Checked == true)
								nAmount = CashFlow.BusinessLogic.Helpers.ConvertToInt(theDataSet.Tables[0].Rows[i]["nNettoSum"].ToString());
							else
								nAmount = CashFlow.BusinessLogic.Helpers.ConvertToInt(theDataSet.Tables[0].Rows[i]["nBruttoSum"].ToString());

							// The uID must stay in cell 0: SelectItem matches on that cell's text.
							row = new XPTable.Models.Row(new XPTable.Models.Cell[] { new XPTable.Models.Cell(theDataSet.Tables[0].Rows[i]["uID"].ToString()),
																						new XPTable.Models.Cell(theDataSet.Tables[0].Rows[i]["cBuyerName"].ToString()),
																						new XPTable.Models.Cell(theDataSet.Tables[0].Rows[i]["dRecordingDate"].ToString()),
																						new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(nAmount.ToString())),
																						new XPTable.Models.Cell(theDataSet.Tables[0].Rows[i]["cPaymentModeName"].ToString()) });

							// Rows keep the DataSet's order; nothing here sorts them.
							truckTableModel.Rows.Add(row);
						}
					}
					// From this point the table shows the new rows, and the selection is reset to
					// row 0.
					table.TableModel = truckTableModel;
					// Select first row
					table.TableModel.Selections.SelectCell(0,1); 
					// The header renderer is set again on every reload.
					table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
					// The model is new each time, so the extra height never accumulates across
					// reloads.
					table.TableModel.RowHeight+=3;
					// A single selected cell, such as column 1 of row 0, is then shown as a whole
					// selected row.
					table.FullRowSelect = true;
				}
				finally
				{
					// EndUpdate is in finally so a failed query does not leave the table
					// suspended.
					table.EndUpdate();
				}

				// Kivalasztjuk 
				SelectItem(ID);
			}
			catch (Exception ex)
			{
				// Rethrown to the event handler or Refresh that called this method.
				throw ex;
			}
		}
		//-------------------------------------------------
		private void SelectItem(System.Guid ID)
		{
			try
			{
				// A lista mover
				XPTable.Models.TableModel model = new XPTable.Models.TableModel();
				model = this.table.TableModel;

				// Melyik sor legyen kivalasztva
				int cnt = 0;
				// Every row is checked with no early exit, so if two rows have the same ID the
				// later one ends up selected.
				foreach (XPTable.Models.Row row in model.Rows)
				{
					// If no row matches, the selection set in FillDatagrid (row 0) remains.
					if (row.Cells[0].Text.ToString() == ID.ToString())
						this.table.TableModel.Selections.SelectCell(cnt, 1);
					// foreach gives no index, so cnt tracks the row number passed to SelectCell.
					cnt+=1;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		//-------------------------------------------------
		private void dtpFrom_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The picker also raises ValueChanged when its checkbox is toggled, so switching
				// the lower bound on or off reloads the list too.
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				// Keeps the form open after a failed reload, as in the other handlers.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		private void dtpTo_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Each change of the upper date reloads straight away, so scrolling through dates
				// queries once per step.
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				// We call the partner form
				frmPartnerSelect frm = new frmPartnerSelect();
				frm.SelectMode = true;
				// Blocks until the partner form closes; its result is then read from the form's
				// DialogResult.
				frm.ShowDialog();

				// Any result other than OK leaves the current partner filter and the list
				// unchanged.
				if (frm.DialogResult == DialogResult.OK)
				{
					m_PartnerID = frm.SelectedItemID;
					txtPartner.Text = frm.SelectedItemName;
					lnkPartnerFilterEnd.Visible = true;
					// An OK with an empty ID shows the clear link but does not reload the list.
					if (m_PartnerID != Guid.Empty)
						FillDatagrid(Guid.Empty);
				}
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				m_PartnerID = Guid.Empty;
				txtPartner.Text = string.Empty;
				lnkPartnerFilterEnd.Visible = false;

				// Reloads with the partner filter cleared but the date range and type kept.
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		private void btnOpen_Click(object sender, System.EventArgs e)
		{
			try
			{	
				// We call the invoice modifier form
				CashFlow.frmInvoiceEdit frm = new  CashFlow.frmInvoiceEdit();
				// The selected row's ID tells the edit form which suspended document to reopen.
				frm.InProgressID = Helpers.GetSelectedID(table);

				// The type flags on the edit form follow the checked button: delivery notes set
				// IsCarry, orders set IsOrder, foreign-currency invoices set IsEngInvoice.
				if (radSzalKi.Checked == true)
				{
					
					// Szalligazolo
					frm.IsCarry = true;
					// A failed demo check returns before the edit form opens, and the list is not
					// reloaded.
					if (CashFlow.BusinessLogic.Helpers.IsDEMO == true && Helpers.DemoInvoiceAccess("SZALKI") == false)
						return;
				}
				else if (radOrder.Checked == true)
				{
					frm.IsOrder = true;
					if (CashFlow.BusinessLogic.Helpers.IsDEMO == true && Helpers.DemoInvoiceAccess("ORDER") == false)
						return;
				}

				// This check is separate from the one above. For a delivery note in demo mode,
				// "SZALKI" is checked first, then the else branch also checks "SZLAKI", and both
				// must pass before the form opens.
				if (radSzlakiEng.Checked == true)
				{
					frm.IsEngInvoice = true;
					if (CashFlow.BusinessLogic.Helpers.IsDEMO == true && Helpers.DemoInvoiceAccess("SZLAKI") == false)
						return;
				}
				else
				{
					if (CashFlow.BusinessLogic.Helpers.IsDEMO == true && Helpers.DemoInvoiceAccess("SZLAKI") == false)
						return;
				}

				// Modal, so the reload below runs only after the edit form has closed.
				frm.ShowDialog();
				// The list reloads however the edit form was closed, because the document may have
				// been finished or changed.
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				CashFlow.BusinessLogic.Invoice openInvoice = new  CashFlow.BusinessLogic.Invoice();
				// The ID comes from the selected row.
				Guid ID = Helpers.GetSelectedID(table);

				// An empty ID is treated as no selection, and nothing is deleted.
				if (ID == Guid.Empty)
					return;

				// Answering No leaves both the data and the list as they are.
				if (MessageBox.Show("Biztos, hogy törölni akarja ?", "",
					System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					// Deletion goes through the same local or web-service route as loading, so the
					// reloaded list reflects it.
					if (CashFlow.BusinessLogic.Helpers.IsSlave() == true)
						Helpers.webSrv.DeleteInvoiceInProgress(ID);
					else
						openInvoice.DeleteInvoiceInProgress(ID);

					// Reloading after a delete does not keep the selection on a neighbouring row;
					// it goes back to row 0.
					FillDatagrid(Guid.Empty);
				}
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{	
				// btnOpen_Click already reloads and handles its own errors, so a double-click
				// loads the list twice.
				btnOpen_Click(null,null);
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				// Unlike the other handlers, this one does not reset DialogResult before showing
				// the error.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		private void radSzlaKi_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also fires when this button loses its check because another type was chosen.
			try
			{	
				// CheckedChanged fires for the button losing the check and for the one gaining it,
				// so switching type reloads twice.
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		private void radSzalKi_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{	
				// Delivery-note and order buttons share this handler. FillDatagrid reads which one
				// is checked.
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				// The error is shown, and the table keeps whatever state the failed reload left it
				// in.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		//-------------------------------------------------
		private void radSzlakiEng_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{	
				// The net-or-gross choice and the query flag in FillDatagrid both depend on this
				// button, so the reload changes both.
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
	}
}
