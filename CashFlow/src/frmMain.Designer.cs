namespace CashFlow
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public partial class frmMain
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuInvoice = new System.Windows.Forms.MenuItem();
			this.mnuInvoiceEdit = new System.Windows.Forms.MenuItem();
			this.mnuInvoiceSelect = new System.Windows.Forms.MenuItem();
			this.mnuSep1 = new System.Windows.Forms.MenuItem();
			this.mnuCarryEdit = new System.Windows.Forms.MenuItem();
			this.mnuCarrySelect = new System.Windows.Forms.MenuItem();
			this.mnuSep2 = new System.Windows.Forms.MenuItem();
			this.mnuOrderEdit = new System.Windows.Forms.MenuItem();
			this.mnuOrderSelect = new System.Windows.Forms.MenuItem();
			this.mnuSep3 = new System.Windows.Forms.MenuItem();
			this.mnuInvoiceEngEdit = new System.Windows.Forms.MenuItem();
			this.mnuInvoiceEngSelect = new System.Windows.Forms.MenuItem();
			this.mnuSep4 = new System.Windows.Forms.MenuItem();
			this.mnuCostEdit = new System.Windows.Forms.MenuItem();
			this.mnuCostSelect = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.mnuInvoiceInProgress = new System.Windows.Forms.MenuItem();
			this.mnuInvoiceTransfer = new System.Windows.Forms.MenuItem();
			this.menuInvoiceCheck = new System.Windows.Forms.MenuItem();
			this.mnuDiff = new System.Windows.Forms.MenuItem();
			this.mnuRepair = new System.Windows.Forms.MenuItem();
			this.mnuCarryRepair = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.mnuStockInOutSelect = new System.Windows.Forms.MenuItem();
			this.mnuStockInEdit = new System.Windows.Forms.MenuItem();
			this.mnuStockOutEdit = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.mnuInventorySelect = new System.Windows.Forms.MenuItem();
			this.mnuStoreChange = new System.Windows.Forms.MenuItem();
			this.mnuCashPoints = new System.Windows.Forms.MenuItem();
			this.mnuCashPoint = new System.Windows.Forms.MenuItem();
			this.mnuCashPointClosed = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.mnuAdvance = new System.Windows.Forms.MenuItem();
			this.mnuExpenses = new System.Windows.Forms.MenuItem();
			this.mnuCashPointAnalize = new System.Windows.Forms.MenuItem();
			this.mnuSpeditor = new System.Windows.Forms.MenuItem();
			this.mnuSpeditorOutEdit = new System.Windows.Forms.MenuItem();
			this.mnuSpeditorInEdit = new System.Windows.Forms.MenuItem();
			this.mnuSpeditorCondInEdit = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuSpeditorSelect = new System.Windows.Forms.MenuItem();
			this.mnuSpeditorInOutSelect = new System.Windows.Forms.MenuItem();
			this.mnuActionsMain = new System.Windows.Forms.MenuItem();
			this.mnuActions = new System.Windows.Forms.MenuItem();
			this.mnuActionsCreate = new System.Windows.Forms.MenuItem();
			this.mnuActionsAnalyze = new System.Windows.Forms.MenuItem();
			this.mnuActionsList = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.mnuAActionsCreate = new System.Windows.Forms.MenuItem();
			this.mnuAActionsAnalyze = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.mnuActionsStock = new System.Windows.Forms.MenuItem();
			this.mnuActionsCalendar = new System.Windows.Forms.MenuItem();
			this.mnuActionsPartnerCalendarList = new System.Windows.Forms.MenuItem();
			this.mnuActionsAnalyzeList = new System.Windows.Forms.MenuItem();
			this.mnuClassing = new System.Windows.Forms.MenuItem();
			this.mnuActionsPeriod = new System.Windows.Forms.MenuItem();
			this.mnuSections = new System.Windows.Forms.MenuItem();
			this.mnuAgentLevel = new System.Windows.Forms.MenuItem();
			this.mnuCommissionMenu = new System.Windows.Forms.MenuItem();
			this.mnuCommission = new System.Windows.Forms.MenuItem();
			this.mnuCommissionData = new System.Windows.Forms.MenuItem();
			this.mnuCodeTable = new System.Windows.Forms.MenuItem();
			this.mnuPartnerSelect = new System.Windows.Forms.MenuItem();
			this.mnuProductSelect = new System.Windows.Forms.MenuItem();
			this.mnuCodeTableSep1 = new System.Windows.Forms.MenuItem();
			this.mnuProductGroup = new System.Windows.Forms.MenuItem();
			this.mnuQuantityUnit = new System.Windows.Forms.MenuItem();
			this.mnuKsh = new System.Windows.Forms.MenuItem();
			this.mnuCodeTableSep2 = new System.Windows.Forms.MenuItem();
			this.mnuStock = new System.Windows.Forms.MenuItem();
			this.mnuAgent = new System.Windows.Forms.MenuItem();
			this.mnuCodeTableSep3 = new System.Windows.Forms.MenuItem();
			this.mnuCurrency = new System.Windows.Forms.MenuItem();
			this.mnuCodeTableSep4 = new System.Windows.Forms.MenuItem();
			this.mnuRemark = new System.Windows.Forms.MenuItem();
			this.mnuReport = new System.Windows.Forms.MenuItem();
			this.mnuProfit = new System.Windows.Forms.MenuItem();
			this.mnuProfitDetail = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.mnuStockList = new System.Windows.Forms.MenuItem();
			this.mnuStockReport = new System.Windows.Forms.MenuItem();
			this.mnuCustomLists = new System.Windows.Forms.MenuItem();
			this.mnuCustomPriceCode = new System.Windows.Forms.MenuItem();
			this.mnuCustomPriceCodePartners = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.mnuOwnData = new System.Windows.Forms.MenuItem();
			this.mnuInvoiceSettings = new System.Windows.Forms.MenuItem();
			this.mnuSettingsSep1 = new System.Windows.Forms.MenuItem();
			this.mnuPasswordChange = new System.Windows.Forms.MenuItem();
			this.mnuUserAdmin = new System.Windows.Forms.MenuItem();
			this.mnuSettingsSep2 = new System.Windows.Forms.MenuItem();
			this.mnuDBSave = new System.Windows.Forms.MenuItem();
			this.mnuDBRestore = new System.Windows.Forms.MenuItem();
			this.mnuSettingsSep3 = new System.Windows.Forms.MenuItem();
			this.mnuImport = new System.Windows.Forms.MenuItem();
			this.mnuDBSync = new System.Windows.Forms.MenuItem();
			this.mnuInvoiceExport = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
			this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
			this.imgToolbar = new System.Windows.Forms.ImageList(this.components);
			this.imageListTaskItem = new System.Windows.Forms.ImageList(this.components);
			this.timerAutoSave = new System.Windows.Forms.Timer(this.components);
			this.timerBannerCheck = new System.Windows.Forms.Timer(this.components);
			this.timerCP = new System.Windows.Forms.Timer(this.components);
			this.fileDialog = new System.Windows.Forms.OpenFileDialog();
			this.textColumn1 = new XPTable.Models.TextColumn();
			this.textColumn2 = new XPTable.Models.TextColumn();
			this.textColumn3 = new XPTable.Models.TextColumn();
			this.statBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pictureMain = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.picMain = new System.Windows.Forms.PictureBox();
			this.picBanner = new System.Windows.Forms.PictureBox();
			this.lnkBelleMex = new System.Windows.Forms.LinkLabel();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.mozPanel = new Pabo.MozBar.MozPane();
			this.mozInvoice = new Pabo.MozBar.MozItem();
			this.mozCarry = new Pabo.MozBar.MozItem();
			this.mozOrder = new Pabo.MozBar.MozItem();
			this.mozSplit0 = new Pabo.MozBar.MozItem();
			this.mozStoreIn = new Pabo.MozBar.MozItem();
			this.mozStoreOut = new Pabo.MozBar.MozItem();
			this.mozSplit1 = new Pabo.MozBar.MozItem();
			this.mozProfit = new Pabo.MozBar.MozItem();
			this.mozItem1 = new Pabo.MozBar.MozItem();
			this.mozDBSave = new Pabo.MozBar.MozItem();
			this.mozItem7 = new Pabo.MozBar.MozItem();
			this.taskPane1 = new XPExplorerBar.TaskPane();
			this.expBanner = new XPExplorerBar.Expando();
			this.expAlerts = new XPExplorerBar.Expando();
			this.tiAlert1 = new XPExplorerBar.TaskItem();
			this.expInvoice = new XPExplorerBar.Expando();
			this.expInvoiceEdit = new XPExplorerBar.TaskItem();
			this.expMenuInvoiceSelect = new XPExplorerBar.TaskItem();
			this.expInvoiceCarryEdit = new XPExplorerBar.TaskItem();
			this.expInvoiceCarrySelect = new XPExplorerBar.TaskItem();
			this.expInvoiceOrderEdit = new XPExplorerBar.TaskItem();
			this.expInvoiceOrderSelect = new XPExplorerBar.TaskItem();
			this.expInvoiceInProgress = new XPExplorerBar.TaskItem();
			this.expInvoiceTransfer = new XPExplorerBar.TaskItem();
			this.expInvoiceCheck = new XPExplorerBar.TaskItem();
			this.expCost = new XPExplorerBar.Expando();
			this.expCostEdit = new XPExplorerBar.TaskItem();
			this.expCostSelect = new XPExplorerBar.TaskItem();
			this.expInvoiceIn = new XPExplorerBar.Expando();
			this.expMenuInvoiceInEdit = new XPExplorerBar.TaskItem();
			this.expMenuInvoiceInSelect = new XPExplorerBar.TaskItem();
			this.expQuery = new XPExplorerBar.Expando();
			this.expStockInOutSelect = new XPExplorerBar.TaskItem();
			this.expStockInEdit = new XPExplorerBar.TaskItem();
			this.expStockOutEdit = new XPExplorerBar.TaskItem();
			this.expInventory = new XPExplorerBar.TaskItem();
			this.expProfit = new XPExplorerBar.TaskItem();
			this.expCashPoint = new XPExplorerBar.Expando();
			this.expMenuCashPoint = new XPExplorerBar.TaskItem();
			this.expMenuCashPointClosed = new XPExplorerBar.TaskItem();
			this.expMenuCashPointList = new XPExplorerBar.TaskItem();
			this.expMenuAdvance = new XPExplorerBar.TaskItem();
			this.expCodeTable = new XPExplorerBar.Expando();
			this.expPartnerSelect = new XPExplorerBar.TaskItem();
			this.expProductSelect = new XPExplorerBar.TaskItem();
			this.expProductGroupSelect = new XPExplorerBar.TaskItem();
			this.expQuantitativeUnitSelect = new XPExplorerBar.TaskItem();
			this.expKshSelect = new XPExplorerBar.TaskItem();
			this.expStockSelect = new XPExplorerBar.TaskItem();
			this.expSettings = new XPExplorerBar.Expando();
			this.expOwnData = new XPExplorerBar.TaskItem();
			this.expInvoiceSettings = new XPExplorerBar.TaskItem();
			this.expStoreChange = new XPExplorerBar.Expando();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.taskPane1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expBanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expAlerts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expInvoice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expCost)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expInvoiceIn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expQuery)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expCashPoint)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expCodeTable)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expSettings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.expStoreChange)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.panel2.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.mozPanel.SuspendLayout();
			this.taskPane1.SuspendLayout();
			this.expBanner.SuspendLayout();
			this.expAlerts.SuspendLayout();
			this.expInvoice.SuspendLayout();
			this.expCost.SuspendLayout();
			this.expInvoiceIn.SuspendLayout();
			this.expQuery.SuspendLayout();
			this.expCashPoint.SuspendLayout();
			this.expCodeTable.SuspendLayout();
			this.expSettings.SuspendLayout();
			this.expStoreChange.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuInvoice,
				this.menuItem22,
				this.mnuCashPoints,
				this.mnuSpeditor,
				this.mnuActionsMain,
				this.mnuCodeTable,
				this.mnuReport,
				this.mnuSettings,
				this.menuItem4});
			this.mnuInvoice.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuInvoiceEdit,
				this.mnuInvoiceSelect,
				this.mnuSep1,
				this.mnuCarryEdit,
				this.mnuCarrySelect,
				this.mnuSep2,
				this.mnuOrderEdit,
				this.mnuOrderSelect,
				this.mnuSep3,
				this.mnuInvoiceEngEdit,
				this.mnuInvoiceEngSelect,
				this.mnuSep4,
				this.mnuCostEdit,
				this.mnuCostSelect,
				this.menuItem12,
				this.mnuInvoiceInProgress,
				this.mnuInvoiceTransfer,
				this.menuInvoiceCheck,
				this.mnuDiff,
				this.mnuRepair});
			this.mnuInvoice.Text = "Bizonylatok";
			this.mnuInvoiceEdit.Text = "Számla kiállítása";
			this.mnuInvoiceEdit.Click += new System.EventHandler(this.mnuInvoiceEdit_Click);
			this.mnuInvoiceSelect.Text = "Számla lista";
			this.mnuInvoiceSelect.Click += new System.EventHandler(this.mnuInvoiceSelect_Click);
			this.mnuSep1.Text = "-";
			this.mnuCarryEdit.Text = "Szállító készítése";
			this.mnuCarryEdit.Click += new System.EventHandler(this.mnuCarryEdit_Click);
			this.mnuCarrySelect.Text = "Szállító lista";
			this.mnuCarrySelect.Click += new System.EventHandler(this.mnuCarrySelect_Click);
			this.mnuSep2.Text = "-";
			this.mnuOrderEdit.Text = "Rendelés készítése";
			this.mnuOrderEdit.Click += new System.EventHandler(this.mnuOrderEdit_Click);
			this.mnuOrderSelect.Text = "Rendelés lista";
			this.mnuOrderSelect.Click += new System.EventHandler(this.mnuOrderSelect_Click);
			this.mnuSep3.Text = "-";
			this.mnuInvoiceEngEdit.Text = "Angol nyelvű számla kiállítása";
			this.mnuInvoiceEngEdit.Click += new System.EventHandler(this.mnuInvoiceEngEdit_Click);
			this.mnuInvoiceEngSelect.Text = "Angol nyelvű számlák listája";
			this.mnuInvoiceEngSelect.Click += new System.EventHandler(this.mnuInvoiceEngSelect_Click);
			this.mnuSep4.Text = "-";
			this.mnuCostEdit.Text = "Költség készítése";
			this.mnuCostEdit.Click += new System.EventHandler(this.expCostEdit_Click);
			this.mnuCostSelect.Text = "Költség lista";
			this.menuItem12.Text = "-";
			this.mnuInvoiceInProgress.Text = "Felfüggesztett bizonylatok";
			this.mnuInvoiceInProgress.Click += new System.EventHandler(this.mnuInvoiceInProgress_Click);
			this.mnuInvoiceTransfer.Text = "Számla likvidáció";
			this.mnuInvoiceTransfer.Click += new System.EventHandler(this.mnuInvoiceTransfer_Click);
			this.menuInvoiceCheck.Text = "Számla ellenőrzés és engedélyezés";
			this.menuInvoiceCheck.Click += new System.EventHandler(this.menuInvoiceCheck_Click);
			this.mnuDiff.Text = "Hiány listák";
			this.mnuDiff.Click += new System.EventHandler(this.mnuDiff_Click);
			this.mnuRepair.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuCarryRepair});
			this.mnuRepair.Text = "Javítás";
			this.mnuCarryRepair.Text = "Szállító javítása";
			this.menuItem22.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuStockInOutSelect,
				this.mnuStockInEdit,
				this.mnuStockOutEdit,
				this.menuItem14,
				this.mnuInventorySelect,
				this.mnuStoreChange});
			this.menuItem22.Text = "Raktár";
			this.mnuStockInOutSelect.Text = "Raktári mozgások";
			this.mnuStockInOutSelect.Click += new System.EventHandler(this.mnuStockInOutSelect_Click);
			this.mnuStockInEdit.Text = "Raktárba felvesz";
			this.mnuStockInEdit.Click += new System.EventHandler(this.mnuStockInEdit_Click);
			this.mnuStockOutEdit.Text = "Raktárból kiad";
			this.mnuStockOutEdit.Click += new System.EventHandler(this.mnuStockOutEdit_Click);
			this.menuItem14.Text = "-";
			this.mnuInventorySelect.Text = "Leltározás";
			this.mnuInventorySelect.Click += new System.EventHandler(this.mnuInventorySelect_Click);
			this.mnuStoreChange.Text = "Raktárváltás";
			this.mnuCashPoints.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuCashPoint,
				this.mnuCashPointClosed,
				this.menuItem10,
				this.mnuAdvance,
				this.mnuExpenses,
				this.mnuCashPointAnalize});
			this.mnuCashPoints.Text = "Pénztár";
			this.mnuCashPoint.Text = "Napi pénztár";
			this.mnuCashPoint.Click += new System.EventHandler(this.mnuCashPoint_Click);
			this.mnuCashPointClosed.Text = "Lezárt pénztárak";
			this.mnuCashPointClosed.Click += new System.EventHandler(this.mnuCashPointClosed_Click);
			this.menuItem10.Text = "-";
			this.mnuAdvance.Text = "Előlegek";
			this.mnuAdvance.Click += new System.EventHandler(this.mnuAdvance_Click);
			this.mnuExpenses.Text = "Jogcímek";
			this.mnuExpenses.Click += new System.EventHandler(this.mnuExpenses_Click);
			this.mnuCashPointAnalize.Text = "Pénztár analitika";
			this.mnuCashPointAnalize.Click += new System.EventHandler(this.mnuCashPointAnalize_Click);
			this.mnuSpeditor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuSpeditorOutEdit,
				this.mnuSpeditorInEdit,
				this.mnuSpeditorCondInEdit,
				this.menuItem11,
				this.mnuSpeditorSelect,
				this.mnuSpeditorInOutSelect});
			this.mnuSpeditor.Text = "Szállítás";
			this.mnuSpeditorOutEdit.Text = "Szállítási jegyzőkönyvek";
			this.mnuSpeditorOutEdit.Click += new System.EventHandler(this.mnuSpeditorOutEdit_Click);
			this.mnuSpeditorInEdit.Text = "Áruátvételi jegyzőkönyvek";
			this.mnuSpeditorInEdit.Click += new System.EventHandler(this.mnuSpeditorInEdit_Click);
			this.mnuSpeditorCondInEdit.Text = "Feltételesen átvett szállítók teljesítése";
			this.mnuSpeditorCondInEdit.Click += new System.EventHandler(this.mnuSpeditorCondInEdit_Click);
			this.menuItem11.Text = "-";
			this.mnuSpeditorSelect.Text = "Szállítási jegyzőkönyvek listája";
			this.mnuSpeditorSelect.Click += new System.EventHandler(this.mnuSpeditorSelect_Click);
			this.mnuSpeditorInOutSelect.Text = "Áruátvételi jegyzőkönyvek listája";
			this.mnuSpeditorInOutSelect.Click += new System.EventHandler(this.mnuSpeditorInOutSelect_Click);
			this.mnuActionsMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuActions,
				this.menuItem16,
				this.menuItem15,
				this.mnuActionsStock,
				this.mnuActionsCalendar,
				this.mnuActionsPartnerCalendarList,
				this.mnuActionsAnalyzeList,
				this.mnuClassing,
				this.mnuActionsPeriod,
				this.mnuSections,
				this.mnuAgentLevel,
				this.mnuCommissionMenu});
			this.mnuActionsMain.Text = "Akciók";
			this.mnuActions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuActionsCreate,
				this.mnuActionsAnalyze,
				this.mnuActionsList});
			this.mnuActions.Text = "Akciós tervek";
			this.mnuActionsCreate.Text = "Akciós terv készítése";
			this.mnuActionsCreate.Click += new System.EventHandler(this.mnuActionsCreate_Click);
			this.mnuActionsAnalyze.Text = "Akciós terv lista";
			this.mnuActionsAnalyze.Click += new System.EventHandler(this.mnuActionsAnalyze_Click);
			this.mnuActionsList.Text = "Akciós tervek nyomtatása";
			this.menuItem16.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuAActionsCreate,
				this.mnuAActionsAnalyze});
			this.menuItem16.Text = "Akciós ajánlatok";
			this.mnuAActionsCreate.Text = "Akciós ajánlat készítése";
			this.mnuAActionsCreate.Click += new System.EventHandler(this.mnuAActionsCreate_Click);
			this.mnuAActionsAnalyze.Text = "Akciós ajánlat lista";
			this.mnuAActionsAnalyze.Click += new System.EventHandler(this.mnuAActionsAnalyze_Click);
			this.menuItem15.Text = "-";
			this.mnuActionsStock.Text = "Készletfigyelés";
			this.mnuActionsStock.Click += new System.EventHandler(this.mnuActionsStock_Click);
			this.mnuActionsCalendar.Text = "Akciós naptár";
			this.mnuActionsCalendar.Click += new System.EventHandler(this.mnuActionsCalendar_Click);
			this.mnuActionsPartnerCalendarList.Text = "Partnerek akciós naptára";
			this.mnuActionsAnalyzeList.Text = "Akciók elemzése";
			this.mnuClassing.Text = "Termékbesorolások";
			this.mnuClassing.Click += new System.EventHandler(this.mnuClassing_Click);
			this.mnuActionsPeriod.Text = "Akciós időszakok";
			this.mnuActionsPeriod.Click += new System.EventHandler(this.mnuActionsPeriod_Click);
			this.mnuSections.Text = "Szegmensek";
			this.mnuSections.Click += new System.EventHandler(this.mnuSections_Click);
			this.mnuAgentLevel.Text = "Ügynöki szintek";
			this.mnuAgentLevel.Click += new System.EventHandler(this.mnuAgentLevel_Click);
			this.mnuCommissionMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuCommission,
				this.mnuCommissionData});
			this.mnuCommissionMenu.Text = "Jutalékok";
			this.mnuCommission.Text = "Termék jutalékalap";
			this.mnuCommission.Click += new System.EventHandler(this.mnuCommission_Click);
			this.mnuCommissionData.Text = "Jutalék alapadatok";
			this.mnuCommissionData.Click += new System.EventHandler(this.mnuCommissionData_Click);
			this.mnuCodeTable.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuPartnerSelect,
				this.mnuProductSelect,
				this.mnuCodeTableSep1,
				this.mnuProductGroup,
				this.mnuQuantityUnit,
				this.mnuKsh,
				this.mnuCodeTableSep2,
				this.mnuStock,
				this.mnuAgent,
				this.mnuCodeTableSep3,
				this.mnuCurrency,
				this.mnuCodeTableSep4,
				this.mnuRemark});
			this.mnuCodeTable.Text = "Törzsadatok";
			this.mnuPartnerSelect.Text = "Ügyféltörzs";
			this.mnuPartnerSelect.Click += new System.EventHandler(this.mnuPartnerSelect_Click);
			this.mnuProductSelect.Text = "Terméktörzs";
			this.mnuProductSelect.Click += new System.EventHandler(this.mnuProductSelect_Click);
			this.mnuCodeTableSep1.Text = "-";
			this.mnuProductGroup.Text = "Termékcsoport";
			this.mnuProductGroup.Click += new System.EventHandler(this.mnuProductGroup_Click);
			this.mnuQuantityUnit.Text = "Mennyiségi egységek";
			this.mnuQuantityUnit.Click += new System.EventHandler(this.mnuQuantityUnit_Click);
			this.mnuKsh.Text = "KSH besorolás";
			this.mnuKsh.Click += new System.EventHandler(this.mnuKsh_Click);
			this.mnuCodeTableSep2.Text = "-";
			this.mnuStock.Text = "Raktárak";
			this.mnuStock.Click += new System.EventHandler(this.mnuStock_Click);
			this.mnuAgent.Text = "Ügynökök";
			this.mnuAgent.Click += new System.EventHandler(this.mnuAgent_Click);
			this.mnuCodeTableSep3.Text = "-";
			this.mnuCurrency.Text = "Valuták";
			this.mnuCurrency.Click += new System.EventHandler(this.mnuCurrency_Click);
			this.mnuCodeTableSep4.Text = "-";
			this.mnuRemark.Text = "Megjegyzések";
			this.mnuRemark.Click += new System.EventHandler(this.mnuRemark_Click);
			this.mnuReport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuProfit,
				this.mnuProfitDetail,
				this.menuItem20,
				this.mnuStockList,
				this.mnuStockReport,
				this.mnuCustomLists});
			this.mnuReport.Text = "Kimutatások";
			this.mnuProfit.Text = "Számla forgalom";
			this.mnuProfit.Click += new System.EventHandler(this.mnuProfit_Click);
			this.mnuProfitDetail.Text = "Számla forgalom (részletes)";
			this.mnuProfitDetail.Click += new System.EventHandler(this.mnuProfitDetail_Click);
			this.menuItem20.Text = "-";
			this.mnuStockList.Text = "Raktárkészlet";
			this.mnuStockList.Click += new System.EventHandler(this.mnuStockList_Click);
			this.mnuStockReport.Text = "Raktári mozgások";
			this.mnuStockReport.Click += new System.EventHandler(this.expStockInOutSelect_Click);
			this.mnuCustomLists.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuCustomPriceCode,
				this.mnuCustomPriceCodePartners});
			this.mnuCustomLists.Text = "Egyedi árak és kódok";
			this.mnuCustomPriceCode.Text = "Egyedi ár és kód elemzés";
			this.mnuCustomPriceCode.Click += new System.EventHandler(this.mnuCustomPriceCode_Click);
			this.mnuCustomPriceCodePartners.Text = "Egyedi áras és kódos partnerek";
			this.mnuCustomPriceCodePartners.Click += new System.EventHandler(this.mnuCustomPriceCodePartners_Click);
			this.mnuSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuOwnData,
				this.mnuInvoiceSettings,
				this.mnuSettingsSep1,
				this.mnuPasswordChange,
				this.mnuUserAdmin,
				this.mnuSettingsSep2,
				this.mnuDBSave,
				this.mnuDBRestore,
				this.mnuSettingsSep3,
				this.mnuImport,
				this.mnuDBSync,
				this.mnuInvoiceExport,
				this.menuItem13,
				this.mnuExit});
			this.mnuSettings.Text = "Beállítás";
			this.mnuOwnData.Text = "Saját adatok";
			this.mnuOwnData.Click += new System.EventHandler(this.mnuOwnData_Click);
			this.mnuInvoiceSettings.Text = "Számlázás beállításai";
			this.mnuInvoiceSettings.Click += new System.EventHandler(this.mnuInvoiceSettings_Click);
			this.mnuSettingsSep1.Text = "-";
			this.mnuPasswordChange.Text = "Jelszó változtatás";
			this.mnuPasswordChange.Click += new System.EventHandler(this.mnuPasswordChange_Click);
			this.mnuUserAdmin.Text = "Felhasználók";
			this.mnuUserAdmin.Click += new System.EventHandler(this.mnuUserAdmin_Click);
			this.mnuSettingsSep2.Text = "-";
			this.mnuDBSave.Text = "Adatbázis mentés";
			this.mnuDBSave.Click += new System.EventHandler(this.mnuDBSave_Click);
			this.mnuDBRestore.Text = "Adatbázis visszaállítás";
			this.mnuDBRestore.Click += new System.EventHandler(this.mnuDBRestore_Click);
			this.mnuSettingsSep3.Text = "-";
			this.mnuImport.Text = "Adatok importálása";
			this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
			this.mnuDBSync.Text = "Adatbázis szinkronizáció";
			this.mnuDBSync.Click += new System.EventHandler(this.mnuDBSync_Click);
			this.mnuInvoiceExport.Text = "Számlák kimentése";
			this.mnuInvoiceExport.Click += new System.EventHandler(this.mnuInvoiceExport_Click);
			this.menuItem13.Text = "-";
			this.mnuExit.Text = "Kilépés";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.mnuHelp,
				this.mnuAbout});
			this.menuItem4.Text = "Súgó";
			this.mnuHelp.Text = "Súgó";
			this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			this.mnuAbout.Text = "Névjegy";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// menuEx1
			// 
			this.menuEx1.ImageList = this.imgToolbar;
			this.menuEx1.MenuPainter = this.visualStudioMenuPainter1;
			// 
			// imgToolbar
			// 
			this.imgToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imgToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.imgToolbar.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// imageListTaskItem
			// 
			this.imageListTaskItem.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListTaskItem.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTaskItem.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// timerAutoSave
			// 
			this.timerAutoSave.Interval = 7200000;
			this.timerAutoSave.Tick += new System.EventHandler(this.timerAutoSave_Tick);
			// 
			// timerBannerCheck
			// 
			this.timerBannerCheck.Interval = 1000;
			this.timerBannerCheck.Tick += new System.EventHandler(this.timerBannerCheck_Tick);
			// 
			// timerCP
			// 
			this.timerCP.Interval = 60000;
			this.timerCP.Tick += new System.EventHandler(this.timerCP_Tick);
			// 
			// fileDialog
			// 
			this.fileDialog.Filter = "CashFlow adatbázis mentés (*.dat)|*.dat";
			this.fileDialog.Title = "Adatbázis visszaállítás";
			// 
			// textColumn1
			// 
			this.textColumn1.Text = "Név";
			this.textColumn2.Text = "Érték";
			this.textColumn3.Text = "Megjegyzés";
			// 
			// statBar
			// 
			this.statBar.Location = new System.Drawing.Point(0, 878);
			this.statBar.Name = "statBar";
			this.statBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.statusBarPanel1,
				this.statusBarPanel2});
			this.statBar.ShowPanels = true;
			this.statBar.Size = new System.Drawing.Size(1240, 22);
			this.statBar.TabIndex = 4;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Text = "";
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanel2.Text = "";
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(99)), ((System.Byte)(117)), ((System.Byte)(214)));
			this.pnlTop.Controls.Add(this.pictureMain);
			this.pnlTop.Controls.Add(this.panel2);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(1240, 40);
			this.pnlTop.TabIndex = 0;
			// 
			// pictureMain
			// 
			this.pictureMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureMain.Location = new System.Drawing.Point(0, 0);
			this.pictureMain.Name = "pictureMain";
			this.pictureMain.Size = new System.Drawing.Size(1040, 40);
			this.pictureMain.TabIndex = 0;
			this.pictureMain.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.pictureBox1);
			this.panel2.Controls.Add(this.lnkBelleMex);
			this.panel2.Controls.Add(this.linkLabel1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(1040, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(200, 40);
			this.panel2.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(200, 40);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// lnkBelleMex
			// 
			this.lnkBelleMex.Location = new System.Drawing.Point(8, 4);
			this.lnkBelleMex.Name = "lnkBelleMex";
			this.lnkBelleMex.Size = new System.Drawing.Size(184, 16);
			this.lnkBelleMex.TabIndex = 1;
			this.lnkBelleMex.TabStop = true;
			this.lnkBelleMex.Visible = false;
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(8, 20);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(184, 16);
			this.linkLabel1.TabIndex = 1;
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Visible = false;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.mozPanel);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 40);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(88, 838);
			this.pnlLeft.TabIndex = 1;
			// 
			// mozPanel
			// 
			this.mozPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mozPanel.ImageList = this.imgToolbar;
			this.mozPanel.Items.AddRange(new Pabo.MozBar.MozItem[] {
				this.mozInvoice,
				this.mozCarry,
				this.mozOrder,
				this.mozSplit0,
				this.mozStoreIn,
				this.mozStoreOut,
				this.mozSplit1,
				this.mozProfit,
				this.mozItem1,
				this.mozDBSave,
				this.mozItem7});
			this.mozPanel.Location = new System.Drawing.Point(0, 0);
			this.mozPanel.Name = "mozPanel";
			this.mozPanel.Size = new System.Drawing.Size(88, 838);
			this.mozPanel.TabIndex = 0;
			this.mozInvoice.Name = "mozInvoice";
			this.mozInvoice.Size = new System.Drawing.Size(84, 30);
			this.mozInvoice.Text = "Számla";
			this.mozInvoice.Click += new System.EventHandler(this.mozInvoice_Click);
			this.mozCarry.Name = "mozCarry";
			this.mozCarry.Size = new System.Drawing.Size(84, 30);
			this.mozCarry.Text = "Szállító";
			this.mozCarry.Click += new System.EventHandler(this.mozCarry_Click);
			this.mozOrder.Name = "mozOrder";
			this.mozOrder.Size = new System.Drawing.Size(84, 30);
			this.mozOrder.Text = "Rendelés";
			this.mozOrder.Click += new System.EventHandler(this.mozOrder_Click);
			this.mozSplit0.Name = "mozSplit0";
			this.mozSplit0.Size = new System.Drawing.Size(84, 30);
			this.mozSplit0.Text = "";
			this.mozStoreIn.Name = "mozStoreIn";
			this.mozStoreIn.Size = new System.Drawing.Size(84, 30);
			this.mozStoreIn.Text = "Raktárba";
			this.mozStoreIn.Click += new System.EventHandler(this.mozStoreIn_Click);
			this.mozStoreOut.Name = "mozStoreOut";
			this.mozStoreOut.Size = new System.Drawing.Size(84, 30);
			this.mozStoreOut.Text = "Raktárból";
			this.mozStoreOut.Click += new System.EventHandler(this.mozStoreOut_Click);
			this.mozSplit1.Name = "mozSplit1";
			this.mozSplit1.Size = new System.Drawing.Size(84, 30);
			this.mozSplit1.Text = "";
			this.mozProfit.Name = "mozProfit";
			this.mozProfit.Size = new System.Drawing.Size(84, 30);
			this.mozProfit.Text = "Forgalom";
			this.mozProfit.Click += new System.EventHandler(this.mozProfit_Click);
			this.mozItem1.Name = "mozItem1";
			this.mozItem1.Size = new System.Drawing.Size(84, 30);
			this.mozItem1.Text = "";
			this.mozDBSave.Name = "mozDBSave";
			this.mozDBSave.Size = new System.Drawing.Size(84, 30);
			this.mozDBSave.Text = "Mentés";
			this.mozDBSave.Click += new System.EventHandler(this.mozDBSave_Click);
			this.mozItem7.Name = "mozItem7";
			this.mozItem7.Size = new System.Drawing.Size(84, 30);
			this.mozItem7.Text = "";
			// 
			// taskPane1
			// 
			this.taskPane1.AutoScrollMargin = new System.Drawing.Size(12, 12);
			this.taskPane1.Dock = System.Windows.Forms.DockStyle.Left;
			this.taskPane1.Expandos.AddRange(new XPExplorerBar.Expando[] {
				this.expBanner,
				this.expAlerts,
				this.expInvoice,
				this.expCost,
				this.expInvoiceIn,
				this.expQuery,
				this.expCashPoint,
				this.expCodeTable,
				this.expSettings,
				this.expStoreChange});
			this.taskPane1.Location = new System.Drawing.Point(88, 40);
			this.taskPane1.Name = "taskPane1";
			this.taskPane1.Size = new System.Drawing.Size(230, 838);
			this.taskPane1.TabIndex = 2;
			// 
			// expBanner
			// 
			this.expBanner.Animate = true;
			this.expBanner.Collapsed = true;
			this.expBanner.Items.AddRange(new System.Windows.Forms.Control[] {
				this.picBanner});
			this.expBanner.Name = "expBanner";
			this.expBanner.Size = new System.Drawing.Size(206, 100);
			this.expBanner.Text = "Információ";
			this.expBanner.Click += new System.EventHandler(this.expBanner_Click);
			// 
			// expAlerts
			// 
			this.expAlerts.Animate = true;
			this.expAlerts.Items.AddRange(new System.Windows.Forms.Control[] {
				this.tiAlert1});
			this.expAlerts.Name = "expAlerts";
			this.expAlerts.Size = new System.Drawing.Size(206, 100);
			this.expAlerts.SpecialGroup = true;
			this.expAlerts.Text = "Figyelmeztetések";
			this.tiAlert1.ImageList = this.imageListTaskItem;
			this.tiAlert1.Name = "tiAlert1";
			this.tiAlert1.Size = new System.Drawing.Size(182, 16);
			this.tiAlert1.Text = "Negatív a pénztár egyenlege!";
			this.tiAlert1.ForeColor = System.Drawing.Color.Red;
			this.tiAlert1.Visible = false;
			this.tiAlert1.Click += new System.EventHandler(this.tiAlert1_Click);
			// 
			// expInvoice
			// 
			this.expInvoice.Animate = true;
			this.expInvoice.Items.AddRange(new System.Windows.Forms.Control[] {
				this.expInvoiceEdit,
				this.expMenuInvoiceSelect,
				this.expInvoiceCarryEdit,
				this.expInvoiceCarrySelect,
				this.expInvoiceOrderEdit,
				this.expInvoiceOrderSelect,
				this.expInvoiceInProgress,
				this.expInvoiceTransfer,
				this.expInvoiceCheck});
			this.expInvoice.Name = "expInvoice";
			this.expInvoice.Size = new System.Drawing.Size(206, 100);
			this.expInvoice.Text = "Bizonylatok";
			this.expInvoiceEdit.ImageList = this.imageListTaskItem;
			this.expInvoiceEdit.Name = "expInvoiceEdit";
			this.expInvoiceEdit.Size = new System.Drawing.Size(182, 16);
			this.expInvoiceEdit.Text = "Számla kiállítása";
			this.expInvoiceEdit.Click += new System.EventHandler(this.expInvoiceEdit_Click);
			this.expMenuInvoiceSelect.ImageList = this.imageListTaskItem;
			this.expMenuInvoiceSelect.Name = "expMenuInvoiceSelect";
			this.expMenuInvoiceSelect.Size = new System.Drawing.Size(182, 16);
			this.expMenuInvoiceSelect.Text = "Számla lista";
			this.expMenuInvoiceSelect.Click += new System.EventHandler(this.expMenuInvoiceSelect_Click);
			this.expInvoiceCarryEdit.ImageList = this.imageListTaskItem;
			this.expInvoiceCarryEdit.Name = "expInvoiceCarryEdit";
			this.expInvoiceCarryEdit.Size = new System.Drawing.Size(182, 16);
			this.expInvoiceCarryEdit.Text = "Szállító készítése";
			this.expInvoiceCarryEdit.Click += new System.EventHandler(this.expInvoiceCarryEdit_Click);
			this.expInvoiceCarrySelect.ImageList = this.imageListTaskItem;
			this.expInvoiceCarrySelect.Name = "expInvoiceCarrySelect";
			this.expInvoiceCarrySelect.Size = new System.Drawing.Size(182, 16);
			this.expInvoiceCarrySelect.Text = "Szállító lista";
			this.expInvoiceCarrySelect.Click += new System.EventHandler(this.expInvoiceCarrySelect_Click);
			this.expInvoiceOrderEdit.ImageList = this.imageListTaskItem;
			this.expInvoiceOrderEdit.Name = "expInvoiceOrderEdit";
			this.expInvoiceOrderEdit.Size = new System.Drawing.Size(182, 16);
			this.expInvoiceOrderEdit.Text = "Rendelés készítése";
			this.expInvoiceOrderEdit.Click += new System.EventHandler(this.expInvoiceOrderEdit_Click);
			this.expInvoiceOrderSelect.ImageList = this.imageListTaskItem;
			this.expInvoiceOrderSelect.Name = "expInvoiceOrderSelect";
			this.expInvoiceOrderSelect.Size = new System.Drawing.Size(182, 16);
			this.expInvoiceOrderSelect.Text = "Rendelés lista";
			this.expInvoiceOrderSelect.Click += new System.EventHandler(this.expInvoiceOrderSelect_Click);
			this.expInvoiceInProgress.ImageList = this.imageListTaskItem;
			this.expInvoiceInProgress.Name = "expInvoiceInProgress";
			this.expInvoiceInProgress.Size = new System.Drawing.Size(182, 16);
			this.expInvoiceInProgress.Text = "Felfüggesztett bizonylatok";
			this.expInvoiceInProgress.Click += new System.EventHandler(this.expInvoiceInProgress_Click);
			this.expInvoiceTransfer.ImageList = this.imageListTaskItem;
			this.expInvoiceTransfer.Name = "expInvoiceTransfer";
			this.expInvoiceTransfer.Size = new System.Drawing.Size(182, 16);
			this.expInvoiceTransfer.Text = "Számla likvidáció";
			this.expInvoiceTransfer.Click += new System.EventHandler(this.expInvoiceTransfer_Click);
			this.expInvoiceCheck.ImageList = this.imageListTaskItem;
			this.expInvoiceCheck.Name = "expInvoiceCheck";
			this.expInvoiceCheck.Size = new System.Drawing.Size(182, 16);
			this.expInvoiceCheck.Text = "Számla ellenőrzés";
			this.expInvoiceCheck.Click += new System.EventHandler(this.expInvoiceCheck_Click);
			// 
			// expCost
			// 
			this.expCost.Animate = true;
			this.expCost.Collapsed = true;
			this.expCost.Items.AddRange(new System.Windows.Forms.Control[] {
				this.expCostEdit,
				this.expCostSelect});
			this.expCost.Name = "expCost";
			this.expCost.Size = new System.Drawing.Size(206, 100);
			this.expCost.Text = "Költségek";
			this.expCostEdit.ImageList = this.imageListTaskItem;
			this.expCostEdit.Name = "expCostEdit";
			this.expCostEdit.Size = new System.Drawing.Size(182, 16);
			this.expCostEdit.Text = "Költség készítése";
			this.expCostEdit.Click += new System.EventHandler(this.expCostEdit_Click);
			this.expCostSelect.ImageList = this.imageListTaskItem;
			this.expCostSelect.Name = "expCostSelect";
			this.expCostSelect.Size = new System.Drawing.Size(182, 16);
			this.expCostSelect.Text = "Költség lista";
			// 
			// expInvoiceIn
			// 
			this.expInvoiceIn.Animate = true;
			this.expInvoiceIn.Collapsed = true;
			this.expInvoiceIn.Items.AddRange(new System.Windows.Forms.Control[] {
				this.expMenuInvoiceInEdit,
				this.expMenuInvoiceInSelect});
			this.expInvoiceIn.Name = "expInvoiceIn";
			this.expInvoiceIn.Size = new System.Drawing.Size(206, 100);
			this.expInvoiceIn.Text = "Bejövő számlák";
			this.expMenuInvoiceInEdit.ImageList = this.imageListTaskItem;
			this.expMenuInvoiceInEdit.Name = "expMenuInvoiceInEdit";
			this.expMenuInvoiceInEdit.Size = new System.Drawing.Size(182, 16);
			this.expMenuInvoiceInEdit.Text = "Bejövő számla rögzítése";
			this.expMenuInvoiceInEdit.Click += new System.EventHandler(this.expCostEdit_Click);
			this.expMenuInvoiceInSelect.ImageList = this.imageListTaskItem;
			this.expMenuInvoiceInSelect.Name = "expMenuInvoiceInSelect";
			this.expMenuInvoiceInSelect.Size = new System.Drawing.Size(182, 16);
			this.expMenuInvoiceInSelect.Text = "Bejövő számlák listája";
			// 
			// expQuery
			// 
			this.expQuery.Animate = true;
			this.expQuery.Items.AddRange(new System.Windows.Forms.Control[] {
				this.expStockInOutSelect,
				this.expStockInEdit,
				this.expStockOutEdit,
				this.expInventory,
				this.expProfit});
			this.expQuery.Name = "expQuery";
			this.expQuery.Size = new System.Drawing.Size(206, 100);
			this.expQuery.Text = "Raktár";
			this.expStockInOutSelect.ImageList = this.imageListTaskItem;
			this.expStockInOutSelect.Name = "expStockInOutSelect";
			this.expStockInOutSelect.Size = new System.Drawing.Size(182, 16);
			this.expStockInOutSelect.Text = "Raktári mozgások";
			this.expStockInOutSelect.Click += new System.EventHandler(this.expStockInOutSelect_Click);
			this.expStockInEdit.ImageList = this.imageListTaskItem;
			this.expStockInEdit.Name = "expStockInEdit";
			this.expStockInEdit.Size = new System.Drawing.Size(182, 16);
			this.expStockInEdit.Text = "Raktárba felvesz";
			this.expStockInEdit.Click += new System.EventHandler(this.expStockInEdit_Click);
			this.expStockOutEdit.ImageList = this.imageListTaskItem;
			this.expStockOutEdit.Name = "expStockOutEdit";
			this.expStockOutEdit.Size = new System.Drawing.Size(182, 16);
			this.expStockOutEdit.Text = "Raktárból kiad";
			this.expStockOutEdit.Click += new System.EventHandler(this.expStockOutEdit_Click);
			this.expInventory.ImageList = this.imageListTaskItem;
			this.expInventory.Name = "expInventory";
			this.expInventory.Size = new System.Drawing.Size(182, 16);
			this.expInventory.Text = "Leltározás";
			this.expInventory.Click += new System.EventHandler(this.expInventory_Click);
			this.expProfit.ImageList = this.imageListTaskItem;
			this.expProfit.Name = "expProfit";
			this.expProfit.Size = new System.Drawing.Size(182, 16);
			this.expProfit.Text = "Számla forgalom";
			this.expProfit.Click += new System.EventHandler(this.expProfit_Click);
			// 
			// expCashPoint
			// 
			this.expCashPoint.Animate = true;
			this.expCashPoint.Collapsed = true;
			this.expCashPoint.Items.AddRange(new System.Windows.Forms.Control[] {
				this.expMenuCashPoint,
				this.expMenuCashPointClosed,
				this.expMenuCashPointList,
				this.expMenuAdvance});
			this.expCashPoint.Name = "expCashPoint";
			this.expCashPoint.Size = new System.Drawing.Size(206, 100);
			this.expCashPoint.Text = "Pénztár";
			this.expMenuCashPoint.ImageList = this.imageListTaskItem;
			this.expMenuCashPoint.Name = "expMenuCashPoint";
			this.expMenuCashPoint.Size = new System.Drawing.Size(182, 16);
			this.expMenuCashPoint.Text = "Napi pénztár";
			this.expMenuCashPoint.Click += new System.EventHandler(this.expMenuCashPoint_Click);
			this.expMenuCashPointClosed.ImageList = this.imageListTaskItem;
			this.expMenuCashPointClosed.Name = "expMenuCashPointClosed";
			this.expMenuCashPointClosed.Size = new System.Drawing.Size(182, 16);
			this.expMenuCashPointClosed.Text = "Lezárt pénztárak";
			this.expMenuCashPointClosed.Click += new System.EventHandler(this.expMenuCashPointClosed_Click);
			this.expMenuCashPointList.ImageList = this.imageListTaskItem;
			this.expMenuCashPointList.Name = "expMenuCashPointList";
			this.expMenuCashPointList.Size = new System.Drawing.Size(182, 16);
			this.expMenuCashPointList.Text = "Pénztár lista";
			this.expMenuCashPointList.Click += new System.EventHandler(this.mnuCashPointAnalize_Click);
			this.expMenuAdvance.ImageList = this.imageListTaskItem;
			this.expMenuAdvance.Name = "expMenuAdvance";
			this.expMenuAdvance.Size = new System.Drawing.Size(182, 16);
			this.expMenuAdvance.Text = "Előlegek";
			this.expMenuAdvance.Click += new System.EventHandler(this.expMenuAdvance_Click);
			// 
			// expCodeTable
			// 
			this.expCodeTable.Animate = true;
			this.expCodeTable.Collapsed = true;
			this.expCodeTable.Items.AddRange(new System.Windows.Forms.Control[] {
				this.expPartnerSelect,
				this.expProductSelect,
				this.expProductGroupSelect,
				this.expQuantitativeUnitSelect,
				this.expKshSelect,
				this.expStockSelect});
			this.expCodeTable.Name = "expCodeTable";
			this.expCodeTable.Size = new System.Drawing.Size(206, 100);
			this.expCodeTable.Text = "Törzsadatok";
			this.expPartnerSelect.ImageList = this.imageListTaskItem;
			this.expPartnerSelect.Name = "expPartnerSelect";
			this.expPartnerSelect.Size = new System.Drawing.Size(182, 16);
			this.expPartnerSelect.Text = "Ügyféltörzs";
			this.expPartnerSelect.Click += new System.EventHandler(this.expPartnerSelect_Click);
			this.expProductSelect.ImageList = this.imageListTaskItem;
			this.expProductSelect.Name = "expProductSelect";
			this.expProductSelect.Size = new System.Drawing.Size(182, 16);
			this.expProductSelect.Text = "Terméktörzs";
			this.expProductSelect.Click += new System.EventHandler(this.expProductSelect_Click);
			this.expProductGroupSelect.ImageList = this.imageListTaskItem;
			this.expProductGroupSelect.Name = "expProductGroupSelect";
			this.expProductGroupSelect.Size = new System.Drawing.Size(182, 16);
			this.expProductGroupSelect.Text = "Termékcsoport";
			this.expProductGroupSelect.Click += new System.EventHandler(this.expProductGroupSelect_Click);
			this.expQuantitativeUnitSelect.ImageList = this.imageListTaskItem;
			this.expQuantitativeUnitSelect.Name = "expQuantitativeUnitSelect";
			this.expQuantitativeUnitSelect.Size = new System.Drawing.Size(182, 16);
			this.expQuantitativeUnitSelect.Text = "Mennyiségi egységek";
			this.expQuantitativeUnitSelect.Click += new System.EventHandler(this.expQuantitativeUnitSelect_Click);
			this.expKshSelect.ImageList = this.imageListTaskItem;
			this.expKshSelect.Name = "expKshSelect";
			this.expKshSelect.Size = new System.Drawing.Size(182, 16);
			this.expKshSelect.Text = "KSH besorolás";
			this.expKshSelect.Click += new System.EventHandler(this.expKshSelect_Click);
			this.expStockSelect.ImageList = this.imageListTaskItem;
			this.expStockSelect.Name = "expStockSelect";
			this.expStockSelect.Size = new System.Drawing.Size(182, 16);
			this.expStockSelect.Text = "Raktárak";
			this.expStockSelect.Click += new System.EventHandler(this.expStockSelect_Click);
			// 
			// expSettings
			// 
			this.expSettings.Animate = true;
			this.expSettings.Items.AddRange(new System.Windows.Forms.Control[] {
				this.expOwnData,
				this.expInvoiceSettings});
			this.expSettings.Name = "expSettings";
			this.expSettings.Size = new System.Drawing.Size(206, 100);
			this.expSettings.Text = "Beállítás";
			this.expOwnData.ImageList = this.imageListTaskItem;
			this.expOwnData.Name = "expOwnData";
			this.expOwnData.Size = new System.Drawing.Size(182, 16);
			this.expOwnData.Text = "Saját adatok";
			this.expOwnData.Click += new System.EventHandler(this.expOwnData_Click);
			this.expInvoiceSettings.ImageList = this.imageListTaskItem;
			this.expInvoiceSettings.Name = "expInvoiceSettings";
			this.expInvoiceSettings.Size = new System.Drawing.Size(182, 16);
			this.expInvoiceSettings.Text = "Számlázás beállításai";
			this.expInvoiceSettings.Click += new System.EventHandler(this.expInvoiceSettings_Click);
			// 
			// expStoreChange
			// 
			this.expStoreChange.Animate = true;
			this.expStoreChange.Collapsed = true;
			this.expStoreChange.Name = "expStoreChange";
			this.expStoreChange.Size = new System.Drawing.Size(206, 100);
			this.expStoreChange.Text = "Raktárváltás";
			this.expStoreChange.Visible = false;
			// 
			// picBanner
			// 
			this.picBanner.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picBanner.Name = "picBanner";
			this.picBanner.Size = new System.Drawing.Size(182, 120);
			this.picBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBanner.TabIndex = 0;
			this.picBanner.TabStop = false;
			this.picBanner.Click += new System.EventHandler(this.picBanner_Click);
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.Color.White;
			this.pnlMain.Controls.Add(this.picMain);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(318, 40);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(922, 838);
			this.pnlMain.TabIndex = 3;
			// 
			// picMain
			// 
			this.picMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picMain.Location = new System.Drawing.Point(0, 0);
			this.picMain.Name = "picMain";
			this.picMain.Size = new System.Drawing.Size(922, 838);
			this.picMain.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picMain.TabIndex = 0;
			this.picMain.TabStop = false;
			// 
			// frmMain
			// 
			this.ClientSize = new System.Drawing.Size(1240, 900);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.taskPane1);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.statBar);
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CF - Számlázó és raktárkezelő program";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMain_HelpRequested);
			this.Load += new System.EventHandler(this.frmMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expBanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expAlerts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expInvoice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expCost)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expInvoiceIn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expQuery)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expCashPoint)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expCodeTable)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expSettings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.expStoreChange)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.taskPane1)).EndInit();
			this.expBanner.ResumeLayout(false);
			this.expAlerts.ResumeLayout(false);
			this.expInvoice.ResumeLayout(false);
			this.expCost.ResumeLayout(false);
			this.expInvoiceIn.ResumeLayout(false);
			this.expQuery.ResumeLayout(false);
			this.expCashPoint.ResumeLayout(false);
			this.expCodeTable.ResumeLayout(false);
			this.expSettings.ResumeLayout(false);
			this.expStoreChange.ResumeLayout(false);
			this.taskPane1.ResumeLayout(false);
			this.mozPanel.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
