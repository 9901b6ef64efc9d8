/*
 * Shows a filterable list of action plans, or of offers when IsOffer is set before the form loads,
 * and lets the user act on the selected row. The filters are the dtpFrom/dtpTo range, a partner
 * picked through frmPartnerSelect, cmbFelelos and four status radio buttons. Every filter control
 * is wired to dtpFrom_ValueChanged, which calls load_data to rebuild the whole table from
 * Actions.LoadAnalyze unless m_Updating is set. A double-click opens the row in
 * frmReportViewerActions. The context menu can storno the row or, in offer mode, build an
 * agreement from it; both reload the list afterwards.
 */
namespace CashFlow
{
  using System;
  using System.Windows.Forms;
  using System.Data;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.Drawing.Printing;
  using System.Resources;
  using System.ComponentModel;

  public class frmActionsAnalyze : System.Windows.Forms.Form
	{
    #region Localy used variables
    private CashFlow.Windows.Controls.InfoBarLite pHeader;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.TextBox txtPartner;
    private System.Windows.Forms.Label label3;
    private PinkieControls.ButtonXP btnPartner;
    private System.Windows.Forms.LinkLabel lnkPartnerFilterEnd;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.DateTimePicker dtpTo;
    private System.Windows.Forms.DateTimePicker dtpFrom;
    private System.Windows.Forms.Label label1;
    private XPTable.Models.Table table;
    private CashFlow.Windows.Controls.TextComboBox cmbFelelos;
    private System.Windows.Forms.Label label8;
    private ControlVault.MenuSuite.MenuEx menuEx1;
    private System.Windows.Forms.ImageList imageList1;
    private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
    private System.Windows.Forms.ContextMenu cMenu;
    private System.Windows.Forms.RadioButton radAll;
    private System.Windows.Forms.RadioButton radOld;
    private System.Windows.Forms.RadioButton radStorno;
    private System.Windows.Forms.RadioButton radLive;
    private System.Windows.Forms.MenuItem mnuStorno;
    private System.Windows.Forms.MenuItem mnuActions;
    private System.Windows.Forms.MenuItem mnuLine;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Read by the Load handler and by load_data, so it must be set before the form is shown;
    /// setting it later does not retitle the form or change the menus.
    /// </summary>
    private bool      m_IsOffer   = false;
    public bool IsOffer { set { m_IsOffer  = value; } }
    /// <summary>
    /// Partner filter passed to LoadAnalyze; Guid.Empty means no partner was chosen or the filter
    /// was cleared.
    /// </summary>
    private Guid      m_PartnerID = Guid.Empty;
    private Guid      m_ProductID = Guid.Empty;
    /// <summary>
    /// Set while the Load handler fills the filter controls, so the change events they raise do not
    /// each trigger a reload.
    /// </summary>
    private bool      m_Updating = false;
    #endregion

    #region Public methods
    public frmActionsAnalyze()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    #endregion

    #region Cleaning up       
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
		#endregion

    #region Designer initialization
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmActionsAnalyze));
      this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
      this.panel2 = new System.Windows.Forms.Panel();
      this.radOld = new System.Windows.Forms.RadioButton();
      this.radStorno = new System.Windows.Forms.RadioButton();
      this.radLive = new System.Windows.Forms.RadioButton();
      this.radAll = new System.Windows.Forms.RadioButton();
      this.cmbFelelos = new CashFlow.Windows.Controls.TextComboBox();
      this.label8 = new System.Windows.Forms.Label();
      this.txtPartner = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.btnPartner = new PinkieControls.ButtonXP();
      this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
      this.label4 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.dtpTo = new System.Windows.Forms.DateTimePicker();
      this.dtpFrom = new System.Windows.Forms.DateTimePicker();
      this.label1 = new System.Windows.Forms.Label();
      this.table = new XPTable.Models.Table();
      this.cMenu = new System.Windows.Forms.ContextMenu();
      this.mnuStorno = new System.Windows.Forms.MenuItem();
      this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
      this.mnuActions = new System.Windows.Forms.MenuItem();
      this.mnuLine = new System.Windows.Forms.MenuItem();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
      this.SuspendLayout();
      // 
      // pHeader
      // 
      this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
      this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Image;
      this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
      this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Raised;
      this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.pHeader.GradientEndColor = System.Drawing.Color.White;
      this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
      this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
      this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
      this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.CenterRight;
      this.pHeader.ImageOffsetX = 2;
      this.pHeader.ImageOffsetY = 0;
      this.pHeader.Location = new System.Drawing.Point(0, 0);
      this.pHeader.Name = "pHeader";
      this.pHeader.Size = new System.Drawing.Size(800, 48);
      this.pHeader.TabIndex = 4;
      this.pHeader.TabStop = false;
      this.pHeader.Text1 = "Akciós terv lista";
      this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
      this.pHeader.Text1OffsetX = 0;
      this.pHeader.Text1OffsetY = 0;
      this.pHeader.Text2 = "A listából kiválasztott akciós tervet megtekintheti";
      this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
      this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
      this.pHeader.Text2OffsetX = 20;
      this.pHeader.Text2OffsetY = 0;
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.SystemColors.Control;
      this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                         this.radOld,
                                                                         this.radStorno,
                                                                         this.radLive,
                                                                         this.radAll,
                                                                         this.cmbFelelos,
                                                                         this.label8,
                                                                         this.txtPartner,
                                                                         this.label3,
                                                                         this.btnPartner,
                                                                         this.lnkPartnerFilterEnd,
                                                                         this.label4,
                                                                         this.label2,
                                                                         this.dtpTo,
                                                                         this.dtpFrom,
                                                                         this.label1});
      this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
      this.panel2.Location = new System.Drawing.Point(0, 48);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(800, 88);
      this.panel2.TabIndex = 5;
      // 
      // radOld
      // 
      this.radOld.ForeColor = System.Drawing.Color.Black;
      this.radOld.Location = new System.Drawing.Point(464, 48);
      this.radOld.Name = "radOld";
      this.radOld.Size = new System.Drawing.Size(176, 19);
      this.radOld.TabIndex = 8;
      this.radOld.TabStop = true;
      this.radOld.Text = "Lejárt akciós tervek";
      this.radOld.CheckedChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
      // 
      // radStorno
      // 
      this.radStorno.ForeColor = System.Drawing.Color.Black;
      this.radStorno.Location = new System.Drawing.Point(464, 66);
      this.radStorno.Name = "radStorno";
      this.radStorno.Size = new System.Drawing.Size(184, 19);
      this.radStorno.TabIndex = 9;
      this.radStorno.TabStop = true;
      this.radStorno.Text = "Stornózott akciós tervek";
      this.radStorno.CheckedChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
      // 
      // radLive
      // 
      this.radLive.ForeColor = System.Drawing.Color.Black;
      this.radLive.Location = new System.Drawing.Point(464, 30);
      this.radLive.Name = "radLive";
      this.radLive.Size = new System.Drawing.Size(184, 19);
      this.radLive.TabIndex = 7;
      this.radLive.TabStop = true;
      this.radLive.Text = "Élő akciós tervek";
      this.radLive.CheckedChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
      // 
      // radAll
      // 
      this.radAll.Checked = true;
      this.radAll.ForeColor = System.Drawing.Color.Black;
      this.radAll.Location = new System.Drawing.Point(464, 10);
      this.radAll.Name = "radAll";
      this.radAll.Size = new System.Drawing.Size(160, 19);
      this.radAll.TabIndex = 6;
      this.radAll.TabStop = true;
      this.radAll.Text = "Minden tétel";
      this.radAll.CheckedChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
      // 
      // cmbFelelos
      // 
      this.cmbFelelos.AllowNull = true;
      this.cmbFelelos.BreakSort = false;
      this.cmbFelelos.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbFelelos.Location = new System.Drawing.Point(74, 56);
      this.cmbFelelos.MaxLength = 50;
      this.cmbFelelos.Name = "cmbFelelos";
      this.cmbFelelos.NullErrorMessage = "Kötelezően kitöltendő mező!";
      this.cmbFelelos.Size = new System.Drawing.Size(232, 21);
      this.cmbFelelos.TabIndex = 5;
      this.cmbFelelos.ToolBarUse = false;
      this.cmbFelelos.ValidationErrorMessage = "Érvénytelen karakter!";
      this.cmbFelelos.SelectedValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
      // 
      // label8
      // 
      this.label8.ForeColor = System.Drawing.Color.Black;
      this.label8.Location = new System.Drawing.Point(12, 56);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(78, 16);
      this.label8.TabIndex = 0;
      this.label8.Text = "Felelős :";
      // 
      // txtPartner
      // 
      this.txtPartner.BackColor = System.Drawing.SystemColors.ControlLight;
      this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.txtPartner.Enabled = false;
      this.txtPartner.Location = new System.Drawing.Point(74, 32);
      this.txtPartner.Name = "txtPartner";
      this.txtPartner.ReadOnly = true;
      this.txtPartner.Size = new System.Drawing.Size(232, 20);
      this.txtPartner.TabIndex = 0;
      this.txtPartner.Text = "";
      // 
      // label3
      // 
      this.label3.ForeColor = System.Drawing.Color.Black;
      this.label3.Location = new System.Drawing.Point(12, 33);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(68, 16);
      this.label3.TabIndex = 0;
      this.label3.Text = "Megrendelő :";
      // 
      // btnPartner
      // 
      this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
      this.btnPartner.DefaultScheme = true;
      this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
      this.btnPartner.Hint = "";
      this.btnPartner.Location = new System.Drawing.Point(314, 31);
      this.btnPartner.Name = "btnPartner";
      this.btnPartner.Size = new System.Drawing.Size(24, 24);
      this.btnPartner.TabIndex = 4;
      this.btnPartner.Text = "...";
      this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
      // 
      // lnkPartnerFilterEnd
      // 
      this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(346, 33);
      this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
      this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(88, 16);
      this.lnkPartnerFilterEnd.TabIndex = 0;
      this.lnkPartnerFilterEnd.TabStop = true;
      this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
      this.lnkPartnerFilterEnd.Visible = false;
      this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(314, 8);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(32, 16);
      this.label4.TabIndex = 0;
      this.label4.Text = "- ig";
      // 
      // label2
      // 
      this.label2.ForeColor = System.Drawing.Color.Black;
      this.label2.Location = new System.Drawing.Point(172, 11);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(32, 16);
      this.label2.TabIndex = 0;
      this.label2.Text = "- tól";
      // 
      // dtpTo
      // 
      this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpTo.Location = new System.Drawing.Point(218, 8);
      this.dtpTo.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
      this.dtpTo.Name = "dtpTo";
      this.dtpTo.Size = new System.Drawing.Size(88, 20);
      this.dtpTo.TabIndex = 2;
      this.dtpTo.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
      // 
      // dtpFrom
      // 
      this.dtpFrom.Checked = false;
      this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      this.dtpFrom.Location = new System.Drawing.Point(74, 8);
      this.dtpFrom.Name = "dtpFrom";
      this.dtpFrom.Size = new System.Drawing.Size(96, 20);
      this.dtpFrom.TabIndex = 1;
      this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
      // 
      // label1
      // 
      this.label1.ForeColor = System.Drawing.Color.Black;
      this.label1.Location = new System.Drawing.Point(12, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(44, 16);
      this.label1.TabIndex = 0;
      this.label1.Text = "Időszak :";
      // 
      // table
      // 
      this.table.BackColor = System.Drawing.Color.Lavender;
      this.table.ContextMenu = this.cMenu;
      this.table.Dock = System.Windows.Forms.DockStyle.Fill;
      this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
      this.table.FullRowSelect = true;
      this.table.Location = new System.Drawing.Point(0, 136);
      this.table.Name = "table";
      this.table.NoItemsText = "Üres lista";
      this.table.Size = new System.Drawing.Size(800, 366);
      this.table.TabIndex = 7;
      this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
      // 
      // cMenu
      // 
      this.cMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                          this.mnuActions,
                                                                          this.mnuLine,
                                                                          this.mnuStorno});
      // 
      // mnuStorno
      // 
      this.menuEx1.SetImageIndex(this.mnuStorno, 3);
      this.mnuStorno.Index = 2;
      this.mnuStorno.OwnerDraw = true;
      this.mnuStorno.Text = "Stornózás";
      this.mnuStorno.Click += new System.EventHandler(this.mnuExcelSave_Click);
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
      // mnuActions
      // 
      this.menuEx1.SetImageIndex(this.mnuActions, 4);
      this.mnuActions.Index = 0;
      this.mnuActions.OwnerDraw = true;
      this.mnuActions.Text = "Akciós megállapodás készítése";
      this.mnuActions.Click += new System.EventHandler(this.mnuActions_Click);
      // 
      // mnuLine
      // 
      this.menuEx1.SetImageIndex(this.mnuLine, -1);
      this.mnuLine.Index = 1;
      this.mnuLine.Text = "-";
      // 
      // frmActionsAnalyze
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(800, 502);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.table,
                                                                  this.panel2,
                                                                  this.pHeader});
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmActionsAnalyze";
      this.ShowInTaskbar = false;
      this.Text = "Akciós terv lista";
      this.Load += new System.EventHandler(this.frmActionsAnalyze_Load);
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    private void frmActionsAnalyze_Load(object sender, System.EventArgs e)
    {
      try
      {
        // Storno is disabled, and creating an agreement further down is also disabled, whenever
        // Helpers.IsWareHouse() returns true.
        mnuStorno.Enabled = !Helpers.IsWareHouse();
        // The agreement item and its separator line are shown only in offer mode.
        mnuActions.Visible = m_IsOffer;
        mnuLine.Visible = m_IsOffer;
        if (Helpers.IsWareHouse()) mnuActions.Enabled = false;
        // In offer mode the window title, header and status radio texts are replaced with their
        // offer wording.
        if (m_IsOffer)
        {
          this.Text = "Akciós ajánlat lista";
          pHeader.Text1 = "Akciós ajánlat lista";
          pHeader.Text2 = "A listából kiválasztott akciós ajánlatot megtekintheti";
          radLive.Text = "Élő ajánlatok";
          radOld.Text = "Lejárt ajánlatok";
          radStorno.Text = "Stornózott ajánlatok";
        }
        // Assigning dtpFrom/dtpTo raises ValueChanged, and adding combo items may raise
        // SelectedValueChanged. With the flag set those handlers return at once, and load_data
        // runs once at the end instead.
        m_Updating = true;
        try
        {
          CashFlow.BusinessLogic.Partner m = new CashFlow.BusinessLogic.Partner();
          // The default range runs from day 1 of the current month to the current moment.
          dtpFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
          dtpTo.Value = DateTime.Now;
        
          DataSet ds = m.SelectAll("INCHARGE","");
          // The leading empty item lets the user pick a blank cmbFelelos text, which is what
          // LoadAnalyze receives before any selection is made.
          cmbFelelos.Items.Add("");
          if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
          {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
              DataRow row = ds.Tables[0].Rows[i];
              cmbFelelos.Items.Add(row["cName"].ToString());            
            }
          }
        
          // The finally block clears m_Updating even if loading throws, so later filter changes
          // still reload the list.
          load_data();
        }
        finally { m_Updating = false; }
      }
      catch (Exception exc) 
			{ 
  		  ErrorHandler.DisplayError("Nem várt hiba lépett fel.", exc); 
			}
    }

    private void btnPartner_Click(object sender, System.EventArgs e)
    {
      try
      {
        CashFlow.BusinessLogic.Partner m = new CashFlow.BusinessLogic.Partner();        
        
        frmPartnerSelect frm = new frmPartnerSelect();
				frm.SelectMode = true;
				frm.ShowDialog();
				Guid selectedID = frm.SelectedItemID;
        // An empty Guid from the dialog is treated as a cancelled pick, and the existing partner
        // filter stays as it was.
        if (selectedID == Guid.Empty)
          return;
        // m_PartnerID is stored before the lookup. If SelectByID returns no row, the text box and
        // link are left untouched, but the next reload still uses this ID.
        m_PartnerID = selectedID;

        DataSet ds = m.SelectByID(m_PartnerID);
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
        {
          txtPartner.Text = ds.Tables[0].Rows[0]["cName"].ToString();
          lnkPartnerFilterEnd.Visible = true;
          load_data();
        }
      }
      catch (Exception exc) 
			{ 
  		  ErrorHandler.DisplayError("Nem várt hiba lépett fel.", exc); 
			}      
    }

    private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
      try
      {
        // Resets all three pieces of partner-filter state together: the link, the ID and the
        // displayed name.
        lnkPartnerFilterEnd.Visible = false;
        m_PartnerID = Guid.Empty; 
        txtPartner.Text = "";
        load_data(); 
      }
      catch (Exception exc) 
			{ 
  		  ErrorHandler.DisplayError("Nem várt hiba lépett fel.", exc); 
			}
    }

    private void load_data()
    {
      try
      {
				// BeginUpdate suspends redrawing while the model is replaced; EndUpdate in the
				// finally block runs even when loading fails.
				table.BeginUpdate();
				try
        {
          // The column model is rebuilt on every call because m_IsOffer changes some headers.
          // Column 0 holds the hidden row ID, and column 9 holds the cross-reference number that
          // mnuActions_Click checks.
          table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] {
                new XPTable.Models.TextColumn("ID")
                  { Editable = false, Visible = false },
                new XPTable.Models.TextColumn("Sorszám")
                  { Editable = false, Width = 90 },
                new XPTable.Models.TextColumn("Megrendelő")
                  { Editable = false, Width = 130 },
                new XPTable.Models.TextColumn("Megállapodás")
                  { Editable = false, Width = 90 },
                new XPTable.Models.TextColumn(m_IsOffer ? "Ajánlat kezdete" : "Akció kezdete")
                  { Editable = false, Width = 90 },
                new XPTable.Models.TextColumn(m_IsOffer ? "Ajánlat vége" : "Akció vége")
                  { Editable = false, Width = 90 },
                new XPTable.Models.TextColumn("Számlázás kezdete")
                  { Editable = false, Width = 90 },
                new XPTable.Models.TextColumn("Számlázás vége")
                  { Editable = false, Width = 90 },
                new XPTable.Models.TextColumn("Felelős")
                  { Editable = false, Width = 120 },
                new XPTable.Models.TextColumn(m_IsOffer ? "Megállapodás" : "Ajánlat")                  
                  { Editable = false, Width = 120 }
                });

          CashFlow.BusinessLogic.Actions act = new CashFlow.BusinessLogic.Actions();
          // Every filter is passed on each call, including all four radio states; the radios share
          // one panel, so normally only one of them is checked.
          DataSet ds = act.LoadAnalyze(dtpFrom.Value, dtpTo.Value, m_PartnerID, cmbFelelos.Text, radAll.Checked, radLive.Checked, radOld.Checked, radStorno.Checked, m_IsOffer);

          XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
          XPTable.Models.Row row = new XPTable.Models.Row();

          // This counts tables in the DataSet, not rows. Rows are read only when at least one
          // table came back.
          int rowCount = ds.Tables.Count;
          string offerNumber = "";
          if (rowCount > 0)            
          {
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
              // Column 9 shows uActionsRefNumber in offer mode and uOfferNumber otherwise.
              if (m_IsOffer)
                offerNumber = ds.Tables[0].Rows[i]["uActionsRefNumber"].ToString(); 
              else
                offerNumber = ds.Tables[0].Rows[i]["uOfferNumber"].ToString(); 

              // Each date field keeps only the first 10 characters of its string form; for
              // example, a 19-character date-time string becomes its first 10 characters.
              row = new XPTable.Models.Row(
                      new XPTable.Models.Cell[]{
                        new XPTable.Models.Cell(ds.Tables[0].Rows[i]["uID"].ToString()),
                        new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cActionsNumber"].ToString()),
                        new XPTable.Models.Cell(ds.Tables[0].Rows[i]["PartnerName"].ToString()),
                        new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dActionsDate"].ToString().Substring(0, 10)),
                        new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dActionsBegin"].ToString().Substring(0, 10)),
                        new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dActionsEnd"].ToString().Substring(0, 10)),
                        new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dInvoiceStart"].ToString().Substring(0, 10)),
                        new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dInvoiceEnd"].ToString().Substring(0, 10)),
                        new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cFelelos"].ToString()),
                        new XPTable.Models.Cell(offerNumber)                        
                      });

              // In offer mode, a row with a non-empty uActionsRefNumber is grey and any other
              // offer is blue; in plan mode rows keep the table's default colour.
              if (m_IsOffer && ds.Tables[0].Rows[i]["uActionsRefNumber"].ToString().Length > 0)
                  row.ForeColor = Color.Gray;
              else
                if (m_IsOffer)
                  row.ForeColor = Color.Blue;
              
              tm.Rows.Add(row);
            } //for
          }

          table.TableModel = tm;
          table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
          // The +3 is applied to the freshly created model, so repeated reloads do not make rows
          // keep growing.
          table.TableModel.RowHeight += 3;
          table.FullRowSelect = true;
				}
				finally {table.EndUpdate();} 
      }
      catch (Exception exc) 
			{ 
  		  ErrorHandler.DisplayError("Kivétel keletkezett az adatok betöltése közben.", exc); 
			}
    }

    private void dtpFrom_ValueChanged(object sender, System.EventArgs e)
    {
      // Skips reloads while the Load handler is setting initial filter values.
      if (m_Updating)
        return;

      load_data();
    }

    private void mnuExcelSave_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Although the handler is named for an Excel save, it is wired to mnuStorno and stornos
        // the selected row; an empty Guid means nothing is selected.
        Guid uMainID = Helpers.GetSelectedID(table);
        if (uMainID == Guid.Empty)
          {
          MessageBox.Show("Nincs kiválasztva tétel!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
          return;
        }
      
        // Only an explicit No aborts the storno.
        if (MessageBox.Show("Biztos szeretné sztornózni a kiválasztott tételt?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) 
          return;
        
        CashFlow.BusinessLogic.Actions act = new CashFlow.BusinessLogic.Actions();
        act.StornoItem(uMainID);
        // Reloads so the row reflects its new status under the current radio filter.
        load_data ();
      }
      catch (Exception exc)
        {ErrorHandler.DisplayError("Kivétel keletkezett az adatok stronózása közben.", exc);}
    }

    private void table_DoubleClick(object sender, System.EventArgs e)
    {
      try
      {
        Guid uID = Helpers.GetSelectedID(table);
        if (uID == Guid.Empty)
          {
          MessageBox.Show("Nincs kiválasztva tétel!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
          return;
        }

        // The viewer opens modally. IsView is taken from radStorno, so it is true only while the
        // storno filter is active.
        frmReportViewerActions frm = new frmReportViewerActions();
        frm.IsOffer = m_IsOffer;
        frm.IsList = true;
        frm.IsView = radStorno.Checked;
        frm.ActionsID = uID;    
        frm.ShowDialog();
      }
      catch (Exception exc)
        {ErrorHandler.DisplayError("Kivétel keletkezett az adatok listázása közben.", exc);}
    }

    private void mnuActions_Click(object sender, System.EventArgs e)
    {
      try
      {
        // Helpers.WareHouseAccess() must return true before anything else is checked; otherwise
        // the handler returns without a message.
        if (!Helpers.WareHouseAccess())
          return;

        Guid uID = Helpers.GetSelectedID(table);
        if (uID == Guid.Empty)
          {
          MessageBox.Show("Nincs kiválasztva tétel!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
          return;
        }

        // Column 9 holds uActionsRefNumber in offer mode (this menu item is shown only in that
        // mode). Any non-empty value means an agreement was already created from this offer, and
        // the user is told its number.
        string check = Helpers.GetTableData(table, 9);
        if (check != "")
        {
          string msg = "Ebbol az ajánlatból már elkészült a " + check + " sorszámú megállapodás!";
          MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
          return;
        }

        frmActionsEdit frm = new frmActionsEdit();
        frm.IsActionsFromOffer = true;
        frm.OfferID = uID;    
        frm.ShowDialog();
        // Reloads after the editor closes so that a newly created agreement greys out the source
        // offer.
        load_data();
      }
      catch (Exception exc)
        {ErrorHandler.DisplayError("Nem várt hiba lépett fel.", exc);}  
    }
  }
}
