/*
 * Declares the application's main window as a Windows Forms form. Its fields hold the menu items,
 * status bar, picture boxes, panels and timers, along with task-pane and side-bar items taken from
 * third-party control libraries. The constructor builds those controls through
 * InitializeComponent, and Dispose releases the shared components container when the form is
 * disposed explicitly. A small set of public fields describes an info message (a type, a file, a
 * text, a period value and a threading timer) that other code can read and set. Two private flags
 * start out true.
 */
namespace CashFlow
{
	using System.Data.SqlClient;
	using Microsoft.Win32;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Security;
	using System.Security.Cryptography;
	using CashFlow.BusinessLogic;
	using ControlVault.MenuSuite;
	using System.Threading;
	using System.Timers;
	
	public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every control field is null until InitializeComponent assigns it, so code that reads any
		/// of them before that call has finished gets a NullReferenceException.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.StatusBar statBar;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.PictureBox picMain;
		private System.Windows.Forms.MenuItem mnuOwnData;
		private System.Windows.Forms.MenuItem mnuInvoiceEdit;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ImageList imageListTaskItem;
		private XPTable.Models.TextColumn textColumn1;
		private XPTable.Models.TextColumn textColumn2;
		private XPTable.Models.TextColumn textColumn3;
		private System.Windows.Forms.Panel pnlMain;
		/// <summary>
		/// Unlike its siblings, this image list is protected internal rather than private, so
		/// subclasses of the form and any code in the same assembly can reach it directly.
		/// </summary>
		protected internal System.Windows.Forms.ImageList imgToolbar;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private System.Windows.Forms.Panel pnlTop;
		private XPExplorerBar.TaskPane taskPane1;
		private XPExplorerBar.Expando expInvoiceIn;
		private XPExplorerBar.Expando expQuery;
		private XPExplorerBar.Expando expCodeTable;
		private XPExplorerBar.TaskItem expProductSelect;
		private XPExplorerBar.TaskItem expPartnerSelect;
		private XPExplorerBar.Expando expSettings;
		private XPExplorerBar.TaskItem expOwnData;
		private System.Windows.Forms.Panel pnlLeft;
		private Pabo.MozBar.MozItem mozItem7;
		private Pabo.MozBar.MozItem mozInvoice;
		private XPExplorerBar.TaskItem expProductGroupSelect;
		private XPExplorerBar.TaskItem expStockSelect;
		private XPExplorerBar.TaskItem expQuantitativeUnitSelect;
		private XPExplorerBar.TaskItem expKshSelect;
		private XPExplorerBar.TaskItem expInvoiceSettings;
		private System.Windows.Forms.MenuItem mnuInvoiceSelect;
		private System.Windows.Forms.MenuItem mnuProductSelect;
		private System.Windows.Forms.MenuItem mnuPartnerSelect;
		private System.Windows.Forms.MenuItem mnuInvoiceSettings;
		private XPExplorerBar.Expando expBanner;
		private XPExplorerBar.Expando expStoreChange;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuProductGroup;
		private System.Windows.Forms.MenuItem mnuQuantityUnit;
		private System.Windows.Forms.MenuItem mnuKsh;
		private System.Windows.Forms.MenuItem mnuStock;
		private System.Windows.Forms.MenuItem mnuAgent;
		private System.Windows.Forms.MenuItem mnuImport;
		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread through the message loop. Its
		/// handlers can touch controls without marshaling, but a long-running handler freezes the
		/// window while it runs.
		/// </summary>
		private System.Windows.Forms.Timer timerAutoSave;
		private XPExplorerBar.TaskItem expMenuInvoiceInSelect;
		private XPExplorerBar.TaskItem expMenuInvoiceInEdit;
		private System.Windows.Forms.PictureBox pictureMain;
		private XPExplorerBar.TaskItem expStockOutEdit;
		private XPExplorerBar.TaskItem expStockInEdit;
		private XPExplorerBar.TaskItem expProfit;
		private Pabo.MozBar.MozItem mozCarry;
		private Pabo.MozBar.MozItem mozProfit;
		private XPExplorerBar.TaskItem expStockInOutSelect;
		private XPExplorerBar.TaskItem expInventory;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem mnuCarrySelect;
		private System.Windows.Forms.MenuItem mnuCarryEdit;
		private System.Windows.Forms.MenuItem mnuStockInOutSelect;
		private System.Windows.Forms.MenuItem mnuStockOutEdit;
		private System.Windows.Forms.MenuItem mnuStockInEdit;
		private System.Windows.Forms.MenuItem mnuInventorySelect;
		private System.Windows.Forms.MenuItem mnuProfit;
		private XPExplorerBar.Expando expInvoice;
		private XPExplorerBar.TaskItem expMenuInvoiceSelect;
		private XPExplorerBar.TaskItem expInvoiceEdit;
		private XPExplorerBar.TaskItem expInvoiceCarrySelect;
		private XPExplorerBar.TaskItem expInvoiceCarryEdit;
		private Pabo.MozBar.MozItem mozDBSave;
		private Pabo.MozBar.MozItem mozItem1;
		private System.Windows.Forms.MenuItem mnuDBSave;
		private System.Windows.Forms.MenuItem mnuDBRestore;
		private System.Windows.Forms.OpenFileDialog fileDialog;
		private System.Windows.Forms.MenuItem mnuInvoiceInProgress;
		private System.Windows.Forms.MenuItem mnuInvoiceTransfer;
		private System.Windows.Forms.LinkLabel lnkBelleMex;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem menuItem4;
		private XPExplorerBar.Expando expCost;
		private XPExplorerBar.TaskItem expCostSelect;
		private XPExplorerBar.TaskItem expCostEdit;
		private System.Windows.Forms.MenuItem mnuStockList;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuPasswordChange;
		private XPExplorerBar.TaskItem expInvoiceTransfer;
		private XPExplorerBar.TaskItem expInvoiceInProgress;
		private System.Windows.Forms.MenuItem mnuInvoiceExport;
		private System.Windows.Forms.PictureBox picBanner;
		private System.Windows.Forms.Timer timerBannerCheck;
		private System.Windows.Forms.MenuItem mnuProfitDetail;
		private Pabo.MozBar.MozPane mozPanel;
		private System.Windows.Forms.MenuItem mnuSep1;
		private System.Windows.Forms.MenuItem mnuCodeTable;
		private System.Windows.Forms.MenuItem mnuSettings;
		private System.Windows.Forms.MenuItem mnuStoreChange;
		private System.Windows.Forms.MenuItem mnuInvoice;
		private Pabo.MozBar.MozItem mozStoreOut;
		private Pabo.MozBar.MozItem mozStoreIn;
		private Pabo.MozBar.MozItem mozSplit1;
		private System.Windows.Forms.MenuItem mnuStockReport;
		private Pabo.MozBar.MozItem mozSplit0;
		private System.Windows.Forms.MenuItem mnuCostEdit;
		private System.Windows.Forms.MenuItem mnuCostSelect;
		private System.Windows.Forms.MenuItem mnuDBSync;
		private System.Windows.Forms.MenuItem mnuUserAdmin;
		private Pabo.MozBar.MozItem mozOrder;
		private System.Windows.Forms.MenuItem mnuOrderEdit;
		private System.Windows.Forms.MenuItem mnuOrderSelect;
		private XPExplorerBar.TaskItem expInvoiceOrderSelect;
		private XPExplorerBar.TaskItem expInvoiceOrderEdit;
		private System.Windows.Forms.MenuItem mnuCashPoints;
		private System.Windows.Forms.MenuItem mnuCashPoint;
		private System.Windows.Forms.MenuItem mnuRemark;
		private System.Windows.Forms.MenuItem mnuExpenses;
		private System.Windows.Forms.MenuItem mnuDiff;
		private System.Windows.Forms.MenuItem mnuSpeditorOutEdit;
		private System.Windows.Forms.MenuItem mnuSpeditorInOutSelect;
		private System.Windows.Forms.MenuItem mnuSpeditorInEdit;
		private System.Windows.Forms.MenuItem mnuSpeditorSelect;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem mnuSpeditorCondInEdit;
		private System.Windows.Forms.MenuItem mnuCashPointClosed;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem mnuAdvance;
		private System.Windows.Forms.MenuItem mnuCashPointAnalize;
		private System.Windows.Forms.Timer timerCP;
		private XPExplorerBar.TaskItem tiAlert1;
		private XPExplorerBar.Expando expAlerts;
		private System.Windows.Forms.MenuItem mnuRepair;
		private System.Windows.Forms.MenuItem mnuCarryRepair;
		private System.Windows.Forms.MenuItem mnuActions;
		private System.Windows.Forms.MenuItem mnuActionsCreate;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem mnuActionsList;
		private System.Windows.Forms.MenuItem mnuActionsStock;
		private System.Windows.Forms.MenuItem mnuActionsAnalyze;
		private XPExplorerBar.TaskItem expInvoiceCheck;
		private System.Windows.Forms.MenuItem mnuAActionsCreate;
		private System.Windows.Forms.MenuItem mnuAActionsAnalyze;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem mnuCustomLists;
		private System.Windows.Forms.MenuItem mnuCustomPriceCode;
		private System.Windows.Forms.MenuItem mnuCustomPriceCodePartners;
		private System.Windows.Forms.MenuItem menuInvoiceCheck;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem mnuClassing;
		private System.Windows.Forms.MenuItem mnuActionsPeriod;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem mnuActionsCalendar;
		private System.Windows.Forms.MenuItem mnuActionsPartnerCalendarList;
		private System.Windows.Forms.MenuItem mnuActionsAnalyzeList;
		private System.Windows.Forms.MenuItem mnuSections;
		private System.Windows.Forms.MenuItem mnuAgentLevel;
		private System.Windows.Forms.MenuItem mnuCommission;
		private System.Windows.Forms.MenuItem mnuCommissionMenu;
		private System.Windows.Forms.MenuItem mnuCommissionData;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem mnuCurrency;
		private System.Windows.Forms.MenuItem mnuInvoiceEngEdit;
		private System.Windows.Forms.MenuItem mnuInvoiceEngSelect;
		private XPExplorerBar.Expando expCashPoint;
		private XPExplorerBar.TaskItem expMenuCashPoint;
		private XPExplorerBar.TaskItem expMenuCashPointClosed;
		private XPExplorerBar.TaskItem expMenuCashPointList;
		private XPExplorerBar.TaskItem expMenuAdvance;
		private System.Windows.Forms.MenuItem mnuSpeditor;
		private System.Windows.Forms.MenuItem mnuActionsMain;
		private System.Windows.Forms.MenuItem mnuCodeTableSep1;
		private System.Windows.Forms.MenuItem mnuCodeTableSep2;
		private System.Windows.Forms.MenuItem mnuCodeTableSep3;
		private System.Windows.Forms.MenuItem mnuCodeTableSep4;
		private System.Windows.Forms.MenuItem mnuSettingsSep1;
		private System.Windows.Forms.MenuItem mnuSettingsSep2;
		private System.Windows.Forms.MenuItem mnuSettingsSep3;
		private System.Windows.Forms.MenuItem mnuReport;
		private System.Windows.Forms.MenuItem mnuSep2;
		private System.Windows.Forms.MenuItem mnuSep3;
		private System.Windows.Forms.MenuItem mnuSep4;
		/// <summary>
		/// Holds components owned by the form so that Dispose can release all of them in one call.
		/// It can be null when nothing was added to it, and Dispose checks for that case.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// This is a public mutable field rather than a const, so any code holding the form can
		/// change it at run time. It defaults to 20000 and is a long, so passing it where an int is
		/// expected needs an explicit cast.
		/// </summary>
		public long INFOPERIOD = 20000;
		/// <summary>
		/// The three info strings start as empty strings rather than null, so readers can call
		/// string members on them without a null check until something assigns null.
		/// </summary>
		public string m_infoType = string.Empty;
		public string m_infoFile = string.Empty;
		public string m_infoMessage = string.Empty;
		/// <summary>
		/// The type is written fully qualified because both System.Threading and System.Timers are
		/// imported, and a bare Timer would be ambiguous and fail to compile. A
		/// System.Threading.Timer runs its callback on a thread-pool thread, so a callback that
		/// updates controls must marshal back to the UI thread, for example with Invoke. The field
		/// stays null until some code creates a timer.
		/// </summary>
		public System.Threading.Timer m_infoTmr = null;
		
		/// <summary>
		/// InitializeComponent must run first because it creates every control field. Any statement
		/// placed before it would see all of those fields as null.
		/// </summary>
		public frmMain()
		{
			InitializeComponent();
			
		}

		/// <summary>
		/// When disposing is true (an explicit Dispose call), managed resources such as the
		/// components container are released. When it is false (a call from the finalizer), only
		/// the base class runs, because other managed objects may already have been finalized.
		/// base.Dispose runs in both cases and runs last, so the form's own resources are released
		/// after its components.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is null when nothing was added to it, and this check keeps that case
				// from throwing a NullReferenceException.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Both flags are set to true by field initializers, which run before the constructor body.
		/// They therefore already hold true while InitializeComponent executes.
		/// </summary>
		private bool m_BannerCollapse = true;
		private bool m_QuestionOnExit = true;
	}
}
