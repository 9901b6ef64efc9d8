/*
 * Runs the main window's menus, task-panel items (exp…) and side-bar items (moz…): many menu
 * handlers forward to the matching task-panel handler, which either opens a modal dialog through
 * OpenDialog or shows a list docked into pnlMain through ShowList and AddList, keyed by a control
 * name. On load, EnableMenus switches items on from the logged-in user's group rights, or switches
 * all of them on for an admin with no group, and the timers start: auto-save from the
 * AutoSavePeriod setting, a cash-point balance check and a banner check. A System.Threading.Timer
 * polls for info content off the UI thread, stores it in form fields and hands display back to the
 * UI thread with BeginInvoke. The banner timer reopens the banner once that poll clears
 * m_BannerCollapse. Closing asks for confirmation once, guarded by m_QuestionOnExit.
 */
using System;
using System.Data;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Policy;
using CashFlow.BusinessLogic;
using CashFlow.Windows.Controls;    
using System.Data.SqlClient;                                         
using Pabo.MozBar;
    
namespace CashFlow {
    public partial class frmMain : System.Windows.Forms.Form 
    {
        /// <summary>
        /// The menu item and the task-panel item each create and show their own instance of the
        /// own-data dialog modally.
        /// </summary>
        private void mnuOwnData_Click(object sender, System.EventArgs e)
        {
            frmOwnData form_ = new frmOwnData();
            form_.ShowDialog();
        }
        
        private void expOwnData_Click(object sender, System.EventArgs e)
        {
            frmOwnData form_ = new frmOwnData();
            form_.ShowDialog();
        }

        private void mnuInvoiceSettings_Click(object sender, System.EventArgs e)
        {
            // Passes a null sender and null arguments; the settings handler reads neither, so the
            // menu and the task-panel item behave the same.
            expInvoiceSettings_Click(null, null);
        }

        private void expInvoiceSettings_Click(object sender, System.EventArgs e)
        {
            // INV = szamlazo 
            // STORE = raktarkezelo
            // CASHPOINT = energiaszolgaltatoknak penztar alkalmazas
            // INV_STORE - szamlazo es raktarkezelo

            String applicationType_ = Helpers.ApplicationType; 

            // An application type that matches no case opens no dialog, but the AutoSavePeriod
            // setting is still reread below.
            switch (applicationType_)
            {
                case "INV":

                    frmSettingsInv form_ = new frmSettingsInv();
                    form_.ShowDialog();

                    break;

                case "STORE":

                    // RAKTARKEZELO BEALLITASI FORMJA
                    frmSettingsStore formStore_ = new frmSettingsStore();
                    formStore_.ShowDialog();
                    break;

                case "CASHPOINT":
                    // PENZTARI BEALLITASI FORMJA
                    frmSettingsCashPoint formCashPoint_ = new frmSettingsCashPoint();
                    formCashPoint_.ShowDialog();
                    break;

                case "INV_STORE":

                    // SZAMLAZO + RAKTARKEZELO BEALLITASI FORMJA
                    frmSettingsInvStore formInvStore_ = new frmSettingsInvStore();
                    formInvStore_.ShowDialog();
                    break;

                // DM has no type-specific form and uses the generic settings dialog; only this
                // type rebuilds the window title below.
                case "DM":
                    frmSettings form_DM = new frmSettings();
                    form_DM.ShowDialog();
                    break;
            }

            // Runs after the modal dialog has closed, so a changed AutoSavePeriod takes effect at
            // once. Example: 5 minutes gives Interval 60000 × 5 = 300000 ms.
            CashFlow.BusinessLogic.Settings st = new CashFlow.BusinessLogic.Settings();
            int period_ = Helpers.ConvertToInt(st.ReadInvoiceSetting("AutoSavePeriod"));
            if (period_ == 0)
                this.timerAutoSave.Enabled = false;
            else
            {
                // Disabling before enabling restarts the countdown, so the next auto-save comes a
                // full period after the settings change rather than on the old schedule.
                this.timerAutoSave.Enabled = false;
                this.timerAutoSave.Enabled = true;
            }
            // Only a positive period sets the interval, so a negative value leaves the timer
            // enabled with its previous interval.
            if (period_ > 0)
                this.timerAutoSave.Interval = 60000 * period_;

            String strText = String.Empty;
            if (applicationType_ == "DM")
            {
                // Only Office and WareHouse add a suffix; any other ProgramType leaves strText
                // empty and the title ends with a bare dash.
                switch (st.ReadInvoiceSetting("ProgramType"))
                {
                    case "Office":
                        strText = "- (IRODA)";
                        break;
                    case "WareHouse":
                        strText = "- (RAKTÁR)";
                        break;
                    default:
                        break;
                }

            this.Text = string.Format("CF - {1} - Számlázó és raktárkezelő program - (Verzió: 2.3.1.{0}) - {2}", st.ReadInvoiceSetting("DatabaseVersion").ToString(), this.statusBarPanel1.Text.ToString().ToUpper(), strText);
            }
        }

        private void mnuHelp_Click(object sender, System.EventArgs e)
        {
            Helpers.ShowHelp();
        }

        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            frmAbout form_ = new frmAbout();
            form_.ShowDialog();
        }

        /// <summary>
        /// Raised by the F1 key, so the key and the help menu both reach the same help display.
        /// </summary>
        private void frmMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Helpers.ShowHelp();
        }

        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            // Close raises frmMain_Closing, which may still cancel the exit after asking the user.
            this.Close();
        }

    /// <summary>
    /// Turning Enabled off and back on always ends with the item enabled, whatever state it had
    /// before the call.
    /// </summary>
    private void init_mozbar( MozItem item ) 
    {
      item.Enabled = false;
      item.Enabled = true;
    }
	
    /// <summary>
    /// OpenDialog blocks until the editor closes, so init_mozbar runs only after the user has
    /// finished with the invoice.
    /// </summary>
    private void mozInvoice_Click(object sender, System.EventArgs e)
    {
      this.expInvoiceEdit_Click( null, null );
      init_mozbar(this.mozInvoice);
    }

    private void mozCarry_Click(object sender, System.EventArgs e)
    {
        this.expInvoiceCarryEdit_Click( null, null );
      init_mozbar(this.mozCarry);
	}
    
    private void mozOrder_Click(object sender, System.EventArgs e)
        {
        // The order editor's code lives in the menu handler, so the side-bar item calls that one
        // directly.
        this.mnuOrderEdit_Click(null, null);
        init_mozbar(this.mozOrder);
        }        
    private void mozProfit_Click(object sender, System.EventArgs e)
    {
      this.expProfit_Click( null, null );
      init_mozbar(this.mozProfit);
	}

    private void mozDBSave_Click(object sender, System.EventArgs e)
    {
      try 
      {
        // The success message and init_mozbar are reached only when CreateBackUp returns without
        // an exception; any failure goes to DisplayError instead.
        Helpers.CreateBackUp();
        MessageBox.Show("Az adatbázist sikeresen kimentettük!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        init_mozbar(this.mozDBSave);
      } 
      catch (Exception ex) 
      {
        ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
      }
      }

    /// <summary>
    /// Unlike the other side-bar items, the stock-out and stock-in items do not pass through
    /// init_mozbar.
    /// </summary>
    private void mozStoreOut_Click(object sender, System.EventArgs e)
        {
      this.expStockOutEdit_Click( null, null );
        }
        
    private void mozStoreIn_Click(object sender, System.EventArgs e)
    {
      this.expStockInEdit_Click( null, null );
	}
    /// <summary>
    /// Shows info content in the banner. It runs on the UI thread, either from OnInfoDataExchange
    /// through BeginInvoke or as an event handler, and uses m_infoType and m_infoFile as the last
    /// poll left them.
    /// </summary>
    private void expMenuInfoSelect_Click(object sender, EventArgs e)
        {
        try
            {
            // Slave installations never show polled content here, which matches frmMain_Load
            // starting no info poll for them.
            if( Helpers.IsSlave() )
                return;

            switch( m_infoType )
                {
                // HTML info types are accepted but leave the banner image unchanged.
                case "htm":
                case "html":
                    break;
                case "gif":
                case "jpg":
                case "jpeg":
                    {
                    // A file name that does not exist on disk leaves the current image in place;
                    // only an empty name falls back to the file named in the settings.
                    if( m_infoFile.Length > 0 )
                        {
                        if( File.Exists( m_infoFile ) )
                            picBanner.Image = Image.FromFile( m_infoFile );
                        }
                    else
                        ShowSettingsInfoFile();
                    break;
                    }
                default:
                    // Ezzel bebizonyítottuk hogy a frissebb Info-téma fölülírja a settings-ben tárolt korábbit                                                                                    
                    ShowSettingsInfoFile();
                    break;
                }

            }
        catch( Exception xe )
            {
            // Any failure, such as an image file that cannot be loaded, is reported here instead
            // of escaping to the BeginInvoke caller.
            System.Windows.Forms.MessageBox.Show(
                        string.Format("Hiba lépett fel az informiós ablak megjelenítése során.\n{0}", BusinessLogic.ExHelpers.FormatExceptionString(xe)),
                        "Számlázó és raktárkezelo",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

    /// <summary>
    /// Loads the banner from the InfoFile setting; an empty setting or a missing file leaves
    /// picBanner untouched.
    /// </summary>
    private void ShowSettingsInfoFile()
        {
        CashFlow.BusinessLogic.Settings settings = new CashFlow.BusinessLogic.Settings();
        String file = settings.ReadInvoiceSetting("InfoFile");
        if( file.Length > 0 && File.Exists( file ) )
            picBanner.Image = Image.FromFile( file );
        }

    /// <summary>
    /// Timer callback on a thread-pool thread, and static, so the form and the timer reach it
    /// through the InfoTimerContext passed as state.
    /// </summary>
    private static void OnInfoDataExchange(object context)
        {
        try
            {
            InfoTimerContext ctx = (InfoTimerContext)context;
            // An Infinite due time stops further callbacks while GetInfo runs, so a slow fetch
            // cannot overlap the next tick.
            ctx.m_tmr.Change(System.Threading.Timeout.Infinite, ctx.m_frmMain.INFOPERIOD);            
            if( BusinessLogic.Info.GetInfo() )
                {
                // These fields are written on the timer thread and read later on the UI thread by
                // expMenuInfoSelect_Click.
                ctx.m_frmMain.m_infoType = CashFlow.BusinessLogic.Info.Type;
                ctx.m_frmMain.m_infoFile = CashFlow.BusinessLogic.Info.File;
                ctx.m_frmMain.m_infoMessage = CashFlow.BusinessLogic.Info.Message;
                // Only newly arrived content triggers a redisplay; clearing m_BannerCollapse lets
                // timerBannerCheck_Tick expand the banner on its next tick on the UI thread.
                if( CashFlow.BusinessLogic.Info.NewArrived )
                    {
                    // Marshalled from the timer thread to the UI thread, so the banner image is
                    // assigned there.
                    ctx.m_frmMain.BeginInvoke( new EventHandler( ctx.m_frmMain.expMenuInfoSelect_Click ), new object[] { null, EventArgs.Empty } );
                    // Újonnan lett beolvasva. Hagyjuk kinyitva a kiértesítést miután minden más visszaállt                                                                             
                    ctx.m_frmMain.m_BannerCollapse = false;
                    }
                }
            // Rearms the timer so the next poll comes one INFOPERIOD after this one finished.
            ctx.m_tmr.Change( ctx.m_frmMain.INFOPERIOD, ctx.m_frmMain.INFOPERIOD );            
            }
        catch( Exception xe )
            {
            string msg = CashFlow.BusinessLogic.ExHelpers.FormatExceptionString( xe );
            }
        }

    /// <summary>
    /// The tick only ever expands; while m_BannerCollapse is true the banner is left as the user
    /// set it.
    /// </summary>
    private void timerBannerCheck_Tick(object sender, EventArgs e)
        {
        if( m_BannerCollapse == false )
            {
            expBanner.Collapsed = m_BannerCollapse;
            expBanner.Refresh();
            }
        }

        /// <summary>
        /// A click on the expanded banner sets m_BannerCollapse, which stops timerBannerCheck_Tick
        /// from expanding it again until OnInfoDataExchange clears the flag for new content.
        /// </summary>
        private void expBanner_Click( object sender, EventArgs e )
            {
            if( expBanner.Collapsed == false )
                m_BannerCollapse = true;
            }

        /// <summary>
        /// ShowDialog blocks until the splash form closes; the calling thread then sleeps three
        /// more seconds.
        /// </summary>
        private void StartSplash() 
        {
            frmSplash form = new frmSplash();
            form.ShowDialog();
            Thread.Sleep(3000);
        }

        /// <summary>
        /// Periodic backup through BackupDatabase, while the manual save item uses CreateBackUp.
        /// </summary>
        private void timerAutoSave_Tick(object sender, System.EventArgs e)
        {
            Helpers.BackupDatabase();
        }

    private void timerCP_Tick(object sender, System.EventArgs e)
    {
      // Any failure while reading the balance is swallowed, so the timer keeps ticking and the
      // alert keeps its previous state.
      try 
      {
        double balance_ = CashPoint.GetCashPointBalance();

        // Strictly below zero: a balance of -0.01 raises the alert, while exactly 0.00 clears it.
        if (balance_ < 0.00) 
        {
          // A negative balance sets expAlerts collapsed, clears CanCollapse so its state is
          // locked, and shows tiAlert1.
          expAlerts.Collapsed = true;
          expAlerts.CanCollapse = false;
          tiAlert1.Visible = true;
        } 
        else 
        {
          // Otherwise the alert is hidden and collapsing is allowed again; each check skips a
          // property that already has the target value.
          if (tiAlert1.Visible)
            tiAlert1.Visible = false;
          
          if (! expAlerts.CanCollapse)
            expAlerts.CanCollapse = true;

          }
        }
      catch {}
    }
    /// <summary>
    /// Clicking the alert reruns the balance check at once, so the alert disappears if the balance
    /// is no longer negative.
    /// </summary>
    private void tiAlert1_Click(object sender, System.EventArgs e)
    {
      this.timerCP_Tick( null, null );
	}

    #region private Object IsActiveWindow( String className )
    /// <summary>
    /// Linear search of pnlMain's direct children by Name; returns the first match, or null when no
    /// child has that name.
    /// </summary>
    private Object IsActiveWindow( String className )
    {
        Object win_ = null;
      
        foreach (Control ch_ in this.pnlMain.Controls)
            if (ch_.Name.Equals(className))
            {
                win_ = ch_;
                break;
            }
        
        return win_;
    }

    #endregion
    #region private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    /// <summary>
    /// Asks once before exiting; on Yes it logs a slave client out and closes, and on No it cancels
    /// the close.
    /// </summary>
    private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
                // With the flag cleared the close goes ahead with no prompt; the Yes path below
                // clears it before calling Close.
                if (m_QuestionOnExit == false)
                    return;
                
        if (
          MessageBox.Show(
          "Biztos, hogy ki akar lépni a programból ?", 
          "", 
          MessageBoxButtons.YesNo, 
          MessageBoxIcon.Exclamation
          ) == DialogResult.Yes
          )
        {
          // A failed logout is ignored so that the exit still goes ahead.
          if (Helpers.IsSlave())
          {
            try { Helpers.m_Client.Logout(Helpers.actUser.ClientID); }
            catch {}
          }

                    // Cleared before Close so that the Closing event raised again by this.Close
                    // returns at the flag check instead of asking a second time.
                    m_QuestionOnExit = false;
          this.Close();
        }
        else
          e.Cancel = true;
      }
      catch (Exception ex)
      {
        // On an unexpected error the message is shown and e.Cancel is left as it was.
        this.DialogResult = DialogResult.None;
        ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
      }
    }

    #endregion
    #region public void EnableMenus()
    /// <summary>
    /// Rebuilds the enabled state of the rights-controlled items from the database for
    /// Helpers.actUser. On the way it also refreshes actUser's group, admin, speditor-admin and
    /// cash-point flags.
    /// </summary>
    public void EnableMenus()
    {
          // Starting with everything off means any right missing from the group's rows leaves its
          // items disabled.
          DisableAllMenus();

          // rights
                CashFlow.BusinessLogic.User user_ = new CashFlow.BusinessLogic.User();
          // Helpers.actUser.UserID is text; new Guid throws on text that is not a GUID.
          DataSet dsUser_ = user_.SelectByID( new Guid(Helpers.actUser.UserID) );

                if ((dsUser_.Tables.Count > 0) && (dsUser_.Tables[0].Rows.Count > 0))
                {
                    string sUserGroupID = dsUser_.Tables[0].Rows[0]["uUserGroupRef"].ToString();

                    // An empty group reference keeps whatever UserGroupID actUser already had.
                    if (sUserGroupID.Length > 0)
            Helpers.actUser.UserGroupID = new Guid(dsUser_.Tables[0].Rows[0]["uUserGroupRef"].ToString());

                    // bool.Parse accepts only True or False text, in any case, so an empty column
                    // throws; when called from frmMain_Load, its catch reports the error.
                    Helpers.actUser.UserIsAdmin = bool.Parse(dsUser_.Tables[0].Rows[0]["bIsAdmin"].ToString());
            
                    Helpers.actUser.UserIsSAdmin = bool.Parse(dsUser_.Tables[0].Rows[0]["bIsSpeditorAdmin"].ToString());

                    // frmMain_Load checks CashPointAccess after this call to decide whether
                    // timerCP starts.
                    Helpers.actUser.CashPointAccess = bool.Parse(dsUser_.Tables[0].Rows[0]["bIsCashPointAccess"].ToString());
          }
                
          // A user in a group gets exactly the rights listed for that group; a user with no group
          // gets everything only as an admin, and otherwise all items stay off.
          if (Helpers.actUser.UserGroupID != Guid.Empty)
          {
                    CashFlow.BusinessLogic.UserGroupRight rgr_ = new CashFlow.BusinessLogic.UserGroupRight();
                    DataSet ds_ = rgr_.SelectByGroupID(Helpers.actUser.UserGroupID);

                    // A group with no right rows enables nothing, even for an admin, except
                    // mnuUserAdmin, which DisableAllMenus already set from the admin flag.
                    if ((ds_.Tables.Count > 0) && (ds_.Tables[0].Rows.Count > 0))
                    {
                        for (int i = 0; i < ds_.Tables[0].Rows.Count; i++)
                        {
                            DataRow row_ = ds_.Tables[0].Rows[i];

                            String rightName_ = row_["cRightName"].ToString();

                    // Example: rows InvoiceEdit and DBSave enable mnuInvoiceEdit, expInvoiceEdit,
                    // mozInvoice, mnuDBSave and mozDBSave. Unknown names fall through with no
                    // effect, and a repeated name sets the same items again.
                    switch (rightName_)
                    {
                                    case "InvoiceEdit":
                                    {
                                        this.mnuInvoiceEdit.Enabled = true;
                                        this.expInvoiceEdit.Enabled = true;
                                        this.mozInvoice.Enabled = true;
                                        break;
                                    }
                                    case "InvoiceSelect":
                                    {
                                        this.mnuInvoiceSelect.Enabled = true;
                                        this.expMenuInvoiceSelect.Enabled = true;
                    break;
                                    }
                                    case "CarryEdit":
                                    {
                                        this.mnuCarryEdit.Enabled = true;
                                        this.expInvoiceCarryEdit.Enabled = true;
                                        this.mozCarry.Enabled = true;
                                        break;
                                    }
                                    case "CarrySelect":
                                    {
                                        this.mnuCarrySelect.Enabled = true;
                                        this.expInvoiceCarrySelect.Enabled = true;
                    break;
                  }
                                    case "OrderEdit":
                                    {
                                        this.mnuOrderEdit.Enabled = true;
                                        this.expInvoiceOrderEdit.Enabled = true;
                                        this.mozOrder.Enabled = true;
                                        break;
                }
                                    case "OrderSelect":
                                    {
                                        this.mnuOrderSelect.Enabled = true;
                                        this.expInvoiceOrderSelect.Enabled = true;
                                        break;
                                    }
                                    case "CostEdit":
                  {
                    this.mnuCostEdit.Enabled = true;
                    this.expCostEdit.Enabled = true;
                                        break;
                  }
                                    case "CostSelect":
                                    {
                    this.mnuCostSelect.Enabled = true;
                    this.expCostSelect.Enabled = true;
                                        break;
                  }
                                    case "InvoiceInProgress":
                  {
                    this.mnuInvoiceInProgress.Enabled = true;
                    this.expInvoiceInProgress.Enabled = true;
                                        break;
                  }
                                    case "InvoiceTransfer":
                                    {
                                        this.mnuInvoiceTransfer.Enabled = true;
                                        this.expInvoiceTransfer.Enabled = true;
                                        break;
                }
                                    case "StockInOutSelect":
                  {
                    this.mnuStockInOutSelect.Enabled = true;
                    this.expStockInOutSelect.Enabled = true;
                                        break;
                  }
                                    case "StockOutEdit":
                                    {
                    this.mnuStockOutEdit.Enabled = true;
                    this.expStockOutEdit.Enabled = true;
                                        break;
                  }
                                    case "StockInEdit":
                                    {
                    this.mnuStockInEdit.Enabled = true;
                    this.expStockInEdit.Enabled = true;
                                        break;
                  }
                                    case "InventorySelect":
                                    {
                    this.mnuInventorySelect.Enabled = true;
                    this.expInventory.Enabled = true;
                                        break;
                }
                                    case "PartnerSelect":
                                    {
                                        this.mnuPartnerSelect.Enabled = true;
                                        this.expPartnerSelect.Enabled = true;
                                        break;
                                    }
                                    case "ProductSelect":
                                    {
                                        this.mnuProductSelect.Enabled = true;
                                        this.expProductSelect.Enabled = true;
                                        break;
                                    }
                                    case "ProductGroupSelect":
                                    {
                                        this.mnuProductGroup.Enabled = true;
                                        this.expProductGroupSelect.Enabled = true;
                                        break;
                                    }
                                    case "VtszKshSelect":
                                    {
                                        this.mnuKsh.Enabled = true;
                                        this.expKshSelect.Enabled = true;
                                        break;
                                    }
                case "QuantitativeUnitSelect":
                {
                    this.mnuQuantityUnit.Enabled = true;
                    this.expQuantitativeUnitSelect.Enabled = true;
                    break;
                }
                                    case "StockSelect":
                                    {
                                        this.mnuStock.Enabled = true;
                                        this.expStockSelect.Enabled = true;
                                        break;
                                    }
                                    // AgentSelect, DBRestore, ImportData, ImportFromDB, Export and
                                    // the reports below switch on a menu item only, with no
                                    // task-panel item.
                                    case "AgentSelect":
                                    {
                                        this.mnuAgent.Enabled = true;
                    break;
                }
                                    case "DBSave":
                                    {
                                        this.mnuDBSave.Enabled = true;
                                        this.mozDBSave.Enabled = true;
                                        break;
                                    }
                                    case "DBRestore":
                                    {
                                        this.mnuDBRestore.Enabled = true;
                                        break;
                                    }
                                    case "ImportData":
                                    {
                                        this.mnuDBSync.Enabled = true; 
                                        break;
                                    }
                                    case "ImportFromDB":
                                    {
                                        this.mnuImport.Enabled = true; 
                                        break;
                                    }
                                    case "Export":
                                    {
                                        this.mnuInvoiceExport.Enabled = true;
                                        break;
                                    }
                case "LoginSetPassword":
                {
                    this.mnuPasswordChange.Enabled = true;
                    break;
                }
                case "UserAdminSelect":
                {
                                        // Without the admin flag this right does not enable user
                                        // administration.
                                        if (Helpers.actUser.UserIsAdmin)
                    this.mnuUserAdmin.Enabled = true;
                    break;
                }
                case "OwnData":
                {
                    this.mnuOwnData.Enabled = true;
                    this.expOwnData.Enabled = true;
                    break;
                }
                case "InvoiceSettings":
                {
                    this.mnuInvoiceSettings.Enabled = true;
                    this.expInvoiceSettings.Enabled = true;
                    break;
                }
          case "InvoiceReport":
          {
            this.mnuProfit.Enabled = true;
            this.mozProfit.Enabled = true;
            break;
          }
          case "InvoiceReportExtended":
          {
            this.mnuProfitDetail.Enabled = true;
            break;
          }
          case "StockMovingReport":
          {
            this.mnuStockReport.Enabled = true;
            break;
          }
          case "StockReport":
          {
            this.mnuStockList.Enabled = true;
            break;
          }
                    }
            }
          }
            }
            else
          {
                // UserIsAdmin here is the value just read from the user row, or the earlier value
                // when no row was found.
                if (Helpers.actUser.UserIsAdmin)
                    this.EnableAllMenus();
          }
    }

    #endregion
    #region private void DisableAllMenus()
    /// <summary>
    /// Turns off every item that EnableMenus can switch on. Items not listed here, such as the cash
    /// point, shipping and actions menus, keep their designer state.
    /// </summary>
    private void DisableAllMenus()
    {
      this.mnuInvoiceEdit.Enabled = false;
      this.expInvoiceEdit.Enabled = false;
      this.mozInvoice.Enabled = false;      

      this.mnuInvoiceSelect.Enabled = false;
        this.expMenuInvoiceSelect.Enabled = false;

      this.mnuCarryEdit.Enabled = false;
      this.expInvoiceCarryEdit.Enabled = false;
        this.mozCarry.Enabled = false;
       
        this.mnuCarrySelect.Enabled = false;
      this.expInvoiceCarrySelect.Enabled = false;

            this.mnuOrderEdit.Enabled = false;
            this.expInvoiceOrderEdit.Enabled = false;
            this.mozOrder.Enabled = false;

            this.mnuOrderSelect.Enabled = false;
            this.expInvoiceOrderSelect.Enabled = false;

      this.mnuCostEdit.Enabled = false;
      this.expCostEdit.Enabled = false;

      this.mnuCostSelect.Enabled = false;
      this.expCostSelect.Enabled = false;

      this.mnuInvoiceInProgress.Enabled = false;
      this.expInvoiceInProgress.Enabled = false;

      this.mnuInvoiceTransfer.Enabled = false;
      this.expInvoiceTransfer.Enabled = false;
        
            this.mnuStockInOutSelect.Enabled = false;
      this.expStockInOutSelect.Enabled = false;
        
      this.mnuStockOutEdit.Enabled = false;
      this.expStockOutEdit.Enabled = false;

      this.mnuStockInEdit.Enabled = false;
      this.expStockInEdit.Enabled = false;
        
      this.mnuInventorySelect.Enabled = false;
      this.expInventory.Enabled = false;
        
            this.mnuPartnerSelect.Enabled = false;
            this.expPartnerSelect.Enabled = false;

            this.mnuProductSelect.Enabled = false;
            this.expProductSelect.Enabled = false;

            this.mnuProductGroup.Enabled = false;
            this.expProductGroupSelect.Enabled = false;

            this.mnuKsh.Enabled = false;
            this.expKshSelect.Enabled = false;

            this.mnuQuantityUnit.Enabled = false;
            this.expQuantitativeUnitSelect.Enabled = false;

            this.mnuStock.Enabled = false;
            this.expStockSelect.Enabled = false;

            this.mnuAgent.Enabled = false;

      this.mnuDBSave.Enabled = false;
      this.mozDBSave.Enabled = false;

      this.mnuDBRestore.Enabled = false;

      this.mnuDBSync.Enabled = false;

      this.mnuImport.Enabled = false;
      this.mnuInvoiceExport.Enabled = false;

            this.mnuPasswordChange.Enabled = false;

      // User administration is the one item that follows the admin flag here rather than being
      // turned off.
      if (Helpers.actUser.UserIsAdmin)
        this.mnuUserAdmin.Enabled = true;
      else
        this.mnuUserAdmin.Enabled = false;

      this.mnuOwnData.Enabled = false;
      this.expOwnData.Enabled = false;

      this.mnuInvoiceSettings.Enabled = false;
      this.expInvoiceSettings.Enabled = false;

      this.mnuProfit.Enabled = false;
      this.mozProfit.Enabled = false;

     this.mnuProfitDetail.Enabled = false;
     this.mnuStockReport.Enabled = false;            
     this.mnuStockList.Enabled = false;           
    }

    #endregion
    #region private void EnableAllMenus()
    /// <summary>
    /// Counterpart of DisableAllMenus for an admin with no group; mnuUserAdmin is only ever
    /// switched on here, never off.
    /// </summary>
    private void EnableAllMenus()
    {
      this.mnuInvoiceEdit.Enabled = true;
      this.expInvoiceEdit.Enabled = true;
      this.mozInvoice.Enabled = true;
  
      this.mnuInvoiceSelect.Enabled = true;
      this.expMenuInvoiceSelect.Enabled = true;

      this.mnuCarryEdit.Enabled = true;
      this.expInvoiceCarryEdit.Enabled = true;
      this.mozCarry.Enabled = true;
      
      this.mnuCarrySelect.Enabled = true;
      this.expInvoiceCarrySelect.Enabled = true;

            this.mnuOrderEdit.Enabled = true;
            this.expInvoiceOrderEdit.Enabled = true;
            this.mozOrder.Enabled = true;

            this.mnuOrderSelect.Enabled = true;
            this.expInvoiceOrderSelect.Enabled = true;

      this.mnuCostEdit.Enabled = true;
      this.expCostEdit.Enabled = true;

      this.mnuCostSelect.Enabled = true;
      this.expCostSelect.Enabled = true;

      this.mnuInvoiceInProgress.Enabled = true;
      this.expInvoiceInProgress.Enabled = true;

      this.mnuInvoiceTransfer.Enabled = true;
      this.expInvoiceTransfer.Enabled = true;

            this.mnuStockInOutSelect.Enabled = true;
      this.expStockInOutSelect.Enabled = true;
        
      this.mnuStockOutEdit.Enabled = true;
      this.expStockOutEdit.Enabled = true;

      this.mnuStockInEdit.Enabled = true;
      this.expStockInEdit.Enabled = true;
        
      this.mnuInventorySelect.Enabled = true;
      this.expInventory.Enabled = true;
        
            this.mnuPartnerSelect.Enabled = true;
            this.expPartnerSelect.Enabled = true;

            this.mnuProductSelect.Enabled = true;
            this.expProductSelect.Enabled = true;

            this.mnuProductGroup.Enabled = true;
            this.expProductGroupSelect.Enabled = true;

            this.mnuKsh.Enabled = true;
            this.expKshSelect.Enabled = true;

            this.mnuQuantityUnit.Enabled = true;
            this.expQuantitativeUnitSelect.Enabled = true;

            this.mnuStock.Enabled = true;
            this.expStockSelect.Enabled = true;

            this.mnuAgent.Enabled = true;

      this.mnuDBSave.Enabled = true;
      this.mozDBSave.Enabled = true;
      this.mnuDBRestore.Enabled = true;

      this.mnuDBSync.Enabled = true;
      this.mnuImport.Enabled = true;
      this.mnuInvoiceExport.Enabled = true;

      this.mnuPasswordChange.Enabled = true;

      if (Helpers.actUser.UserIsAdmin)
        this.mnuUserAdmin.Enabled = true;

      this.mnuOwnData.Enabled = true;
      this.expOwnData.Enabled = true;

      this.mnuInvoiceSettings.Enabled = true;
      this.expInvoiceSettings.Enabled = true;

      this.mnuProfit.Enabled = true;
      this.mozProfit.Enabled = true;

      this.mnuProfitDetail.Enabled = true;
      this.mnuStockReport.Enabled = true;
            this.mnuStockList.Enabled = true;
        }

    #endregion                   
                          
        /// <summary>
        /// Starts a browser process on a fixed address; the click does nothing visible if the
        /// process cannot be started.
        /// </summary>
        private void picBanner_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = @"iexplore";
                p.StartInfo.Arguments = "http://www.vendor.example/"; 
                p.Start();
            }
            catch { } // Ha nem sikerült elindítani akkor nem baj                   
        }        

        #region frmMain_Load
        /// <summary>
        /// The menus follow the logged-in user's rights; the timers start as the settings say (the
        /// info banner's only when this is not a slave installation); the status bar shows the own
        /// company (the title takes it over) and the user.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Runs first because it loads actUser.CashPointAccess, which the timerCP check
                // below depends on.
                EnableMenus();

                // AutoSavePeriod is in minutes; 0 leaves the auto-save timer off, as after the
                // settings dialog.
                CashFlow.BusinessLogic.Settings st = new CashFlow.BusinessLogic.Settings();
                int period_ = Helpers.ConvertToInt(st.ReadInvoiceSetting("AutoSavePeriod"));
                if (period_ > 0)
                {
                    this.timerAutoSave.Interval = 60000 * period_;
                    this.timerAutoSave.Enabled = true;
                }
                // The banner timer always runs; it acts only after the info poll clears
                // m_BannerCollapse.
                this.timerBannerCheck.Enabled = true;

                // The negative cash balance alert is for the users of the cash point.
                if (Helpers.actUser.CashPointAccess)
                {
                    this.timerCP.Enabled = true;
                    // Calling the tick handler directly shows a negative balance at startup
                    // instead of after the first interval.
                    this.timerCP_Tick(null, null);
                }

                // The stored info file shows at once; the poll below may replace it with newer
                // content.
                ShowSettingsInfoFile();
                if (!Helpers.IsSlave())
                {
                    InfoTimerContext ctx = new InfoTimerContext(this);
                    // Created with an Infinite due time so that it cannot fire before ctx.m_tmr is
                    // set, because the callback calls Change on that field.
                    m_infoTmr = new System.Threading.Timer(new TimerCallback(OnInfoDataExchange), ctx, Timeout.Infinite, INFOPERIOD);
                    ctx.m_tmr = m_infoTmr;
                    // Due time 0 starts the first poll right away on a thread-pool thread, and
                    // later polls follow every INFOPERIOD.
                    m_infoTmr.Change(0, INFOPERIOD);
                }

                // Without an own-data row statusBarPanel1 keeps its designer text, and that text
                // then goes into the title.
                DataSet dsOwn_ = new OwnData().Read();
                if ((dsOwn_.Tables.Count > 0) && (dsOwn_.Tables[0].Rows.Count > 0))
                    this.statusBarPanel1.Text = dsOwn_.Tables[0].Rows[0]["cName"].ToString();
                this.statusBarPanel2.Text = "Felhasználó: " + Helpers.actUser.UserName;

                String strText = String.Empty;
                switch (st.ReadInvoiceSetting("ProgramType"))
                {
                    case "Office":
                        strText = "- (IRODA)";
                        break;
                    case "WareHouse":
                        strText = "- (RAKTÁR)";
                        break;
                }
                // Same title layout as the settings handler builds for DM, but here it is built
                // for every application type.
                this.Text = string.Format("CF - {1} - Számlázó és raktárkezelő program - (Verzió: 2.3.1.{0}) - {2}", st.ReadInvoiceSetting("DatabaseVersion"), this.statusBarPanel1.Text.ToUpper(), strText);
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        #endregion
        #region Dialogs and lists
        /// <summary>
        /// Shows a dialog opened from a menu, a task item or the side bar.
        /// </summary>
        private void OpenDialog( Form form )
        {
            try
            {
                // The main window becomes the owner and the call blocks until the dialog closes;
                // an exception thrown out of the dialog is shown instead of reaching the caller.
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// The lists that have no close button of their own live in pnlMain, each under its own
        /// name (IsActiveWindow finds it); the one asked for comes to the front. False when it is
        /// not open yet.
        /// </summary>
        private bool ShowList( String name )
        {
            // The cast expects a Form under that name, which holds for every control AddList puts
            // into the panel.
            Form win_ = (Form)IsActiveWindow( name );
            if (win_ == null)
                return false;
            // Brings the existing instance forward instead of creating another, so each of these
            // list handlers keeps at most one list per name.
            win_.BringToFront();
            try
            {
                // A document list shown again reloads as its Load does, so the documents saved
                // since (from a menu or another list) appear in it.
                if (win_ is frmInvoiceSelect)
                    ((frmInvoiceSelect)win_).Refresh(1);
                else if (win_ is frmInvoiceInProgress)
                    ((frmInvoiceInProgress)win_).Refresh(1);
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
            return true;
        }

        /// <summary>
        /// Puts a new list into pnlMain under the given name, filling the panel.
        /// </summary>
        private void AddList( Form form, String name )
        {
            try
            {
                // The name is the key ShowList looks up later; one form class can sit in the panel
                // several times under different names, such as frmInvoiceSelect under
                // frmInvoiceSelectCarry.
                form.Name = name;
                // TopLevel must be false before a Form can be added to another control's Controls
                // collection; WinForms rejects a top-level control there.
                form.TopLevel = false;
                form.FormBorderStyle = FormBorderStyle.None;
                // Dock Fill without a border makes the list fill the main panel; BringToFront puts
                // it above lists already there.
                form.Dock = DockStyle.Fill;
                this.pnlMain.Controls.Add( form );
                form.Show();
                form.BringToFront();
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        #endregion
        #region Documents
        /// <summary>
        /// Plain invoice editor; the other document editors reuse frmInvoiceEdit with one flag set.
        /// </summary>
        private void expInvoiceEdit_Click(object sender, System.EventArgs e)
        {
            frmInvoiceEdit form_ = new frmInvoiceEdit();
            OpenDialog(form_);
        }

        private void mnuInvoiceEdit_Click(object sender, System.EventArgs e)
        {
            this.expInvoiceEdit_Click(null, null);
        }

        /// <summary>
        /// Cost entries use the invoice editor with IsInvoiceIn set.
        /// </summary>
        private void expCostEdit_Click(object sender, System.EventArgs e)
        {
            frmInvoiceEdit form_ = new frmInvoiceEdit();
            form_.IsInvoiceIn = true;
            OpenDialog(form_);
        }

        /// <summary>
        /// Reuses the open invoice list, which ShowList also reloads, or creates it under the key
        /// frmInvoiceSelect.
        /// </summary>
        private void expMenuInvoiceSelect_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmInvoiceSelect"))
            {
                frmInvoiceSelect form_ = new frmInvoiceSelect();
                AddList(form_, "frmInvoiceSelect");
            }
        }

        private void mnuInvoiceSelect_Click(object sender, System.EventArgs e)
        {
            this.expMenuInvoiceSelect_Click(null, null);
        }

        private void expInvoiceCarryEdit_Click(object sender, System.EventArgs e)
        {
            frmInvoiceEdit form_ = new frmInvoiceEdit();
            form_.IsCarry = true;
            OpenDialog(form_);
        }

        private void mnuCarryEdit_Click(object sender, System.EventArgs e)
        {
            this.expInvoiceCarryEdit_Click(null, null);
        }

        /// <summary>
        /// The carry list has its own key, so it and the invoice list can both be open in pnlMain
        /// at once.
        /// </summary>
        private void expInvoiceCarrySelect_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmInvoiceSelectCarry"))
            {
                frmInvoiceSelect form_ = new frmInvoiceSelect();
                form_.IsCarry = true;
                AddList(form_, "frmInvoiceSelectCarry");
            }
        }

        private void mnuCarrySelect_Click(object sender, System.EventArgs e)
        {
            this.expInvoiceCarrySelect_Click(null, null);
        }

        /// <summary>
        /// This menu handler holds the order editor code; the task-panel item and the side-bar item
        /// forward here.
        /// </summary>
        private void mnuOrderEdit_Click(object sender, System.EventArgs e)
        {
            frmInvoiceEdit form_ = new frmInvoiceEdit();
            form_.IsOrder = true;
            OpenDialog(form_);
        }

        private void expInvoiceOrderEdit_Click(object sender, System.EventArgs e)
        {
            this.mnuOrderEdit_Click(null, null);
        }

        private void expInvoiceOrderSelect_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmInvoiceSelectOrder"))
            {
                frmInvoiceSelect form_ = new frmInvoiceSelect();
                form_.IsOrder = true;
                AddList(form_, "frmInvoiceSelectOrder");
            }
        }

        private void mnuOrderSelect_Click(object sender, System.EventArgs e)
        {
            this.expInvoiceOrderSelect_Click(null, null);
        }

        /// <summary>
        /// The English invoice editor and list, and the difference list, are not among the items
        /// EnableMenus switches.
        /// </summary>
        private void mnuInvoiceEngEdit_Click(object sender, System.EventArgs e)
        {
            frmInvoiceEdit form_ = new frmInvoiceEdit();
            form_.IsEngInvoice = true;
            OpenDialog(form_);
        }

        private void mnuInvoiceEngSelect_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmInvoiceSelectEng"))
            {
                frmInvoiceSelect form_ = new frmInvoiceSelect();
                form_.IsEngInvoice = true;
                AddList(form_, "frmInvoiceSelectEng");
            }
        }

        /// <summary>
        /// IsDiff gives another frmInvoiceSelect instance, kept under its own key
        /// frmInvoiceSelectDiff.
        /// </summary>
        private void mnuDiff_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmInvoiceSelectDiff"))
            {
                frmInvoiceSelect form_ = new frmInvoiceSelect();
                form_.IsDiff = true;
                AddList(form_, "frmInvoiceSelectDiff");
            }
        }

        /// <summary>
        /// The in-progress list is one of the two lists that ShowList reloads when it is shown
        /// again.
        /// </summary>
        private void expInvoiceInProgress_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmInvoiceInProgress"))
            {
                frmInvoiceInProgress form_ = new frmInvoiceInProgress();
                AddList(form_, "frmInvoiceInProgress");
            }
        }

        private void mnuInvoiceInProgress_Click(object sender, System.EventArgs e)
        {
            this.expInvoiceInProgress_Click(null, null);
        }

        /// <summary>
        /// The liquidation has two steps behind the one item: the transfer proposal (SUGG) and
        /// the transfer allowance (ALLOW) of the proposed invoices; the user picks the step.
        /// </summary>
        private void expInvoiceTransfer_Click(object sender, System.EventArgs e)
        {
            // Yes maps to SUGG and No to ALLOW; Cancel, or closing the box, which also returns
            // Cancel, opens nothing.
            DialogResult answer = MessageBox.Show("Utalási javaslatot készít?\n(Nem: utalási engedély)", "Számla likvidáció",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel) return;
            frmTransferEdit form_ = new frmTransferEdit();
            form_.TransferType = answer == DialogResult.Yes ? "SUGG" : "ALLOW";
            OpenDialog(form_);
        }

        private void mnuInvoiceTransfer_Click(object sender, System.EventArgs e)
        {
            this.expInvoiceTransfer_Click(null, null);
        }

        /// <summary>
        /// Invoice check list, kept in pnlMain under frmInvoiceCheck.
        /// </summary>
        private void expInvoiceCheck_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmInvoiceCheck"))
            {
                frmInvoiceCheck form_ = new frmInvoiceCheck();
                AddList(form_, "frmInvoiceCheck");
            }
        }

        private void menuInvoiceCheck_Click(object sender, System.EventArgs e)
        {
            this.expInvoiceCheck_Click(null, null);
        }

        #endregion
        #region Stock
        private void expStockInOutSelect_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmStockInOutSelect"))
            {
                frmStockInOutSelect form_ = new frmStockInOutSelect();
                AddList(form_, "frmStockInOutSelect");
            }
        }

        private void mnuStockInOutSelect_Click(object sender, System.EventArgs e)
        {
            this.expStockInOutSelect_Click(null, null);
        }

        /// <summary>
        /// Stock in and stock out share frmStockInOutEdit; this handler sets InvoiceType RAKBE and
        /// the stock-out handler sets RAKKI.
        /// </summary>
        private void expStockInEdit_Click(object sender, System.EventArgs e)
        {
            frmStockInOutEdit form_ = new frmStockInOutEdit();
            form_.InvoiceType = "RAKBE";
            OpenDialog(form_);
        }

        private void mnuStockInEdit_Click(object sender, System.EventArgs e)
        {
            this.expStockInEdit_Click(null, null);
        }

        private void expStockOutEdit_Click(object sender, System.EventArgs e)
        {
            frmStockInOutEdit form_ = new frmStockInOutEdit();
            form_.InvoiceType = "RAKKI";
            OpenDialog(form_);
        }

        private void mnuStockOutEdit_Click(object sender, System.EventArgs e)
        {
            this.expStockOutEdit_Click(null, null);
        }

        /// <summary>
        /// The inventory opens as a modal dialog, not as a docked list.
        /// </summary>
        private void expInventory_Click(object sender, System.EventArgs e)
        {
            frmInventorySelect form_ = new frmInventorySelect();
            OpenDialog(form_);
        }

        private void mnuInventorySelect_Click(object sender, System.EventArgs e)
        {
            this.expInventory_Click(null, null);
        }

        #endregion
        #region Cash point
        /// <summary>
        /// The cash point dialogs are modal and are not among the items EnableMenus switches.
        /// </summary>
        private void expMenuCashPoint_Click(object sender, System.EventArgs e)
        {
            frmCashPoint form_ = new frmCashPoint();
            OpenDialog(form_);
        }

        private void mnuCashPoint_Click(object sender, System.EventArgs e)
        {
            this.expMenuCashPoint_Click(null, null);
        }

        private void expMenuCashPointClosed_Click(object sender, System.EventArgs e)
        {
            frmCashPointClosed form_ = new frmCashPointClosed();
            OpenDialog(form_);
        }

        private void mnuCashPointClosed_Click(object sender, System.EventArgs e)
        {
            this.expMenuCashPointClosed_Click(null, null);
        }

        private void expMenuAdvance_Click(object sender, System.EventArgs e)
        {
            frmAdvance form_ = new frmAdvance();
            OpenDialog(form_);
        }

        private void mnuAdvance_Click(object sender, System.EventArgs e)
        {
            this.expMenuAdvance_Click(null, null);
        }

        private void mnuExpenses_Click(object sender, System.EventArgs e)
        {
            frmExpense form_ = new frmExpense();
            form_.IsSelected = false;
            OpenDialog(form_);
        }

        /// <summary>
        /// The cash point analysis is the only docked list in this group, keyed
        /// frmCashPointAnalyze.
        /// </summary>
        private void mnuCashPointAnalize_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmCashPointAnalyze"))
            {
                frmCashPointAnalyze form_ = new frmCashPointAnalyze();
                AddList(form_, "frmCashPointAnalyze");
            }
        }

        #endregion
        #region Shipping
        /// <summary>
        /// Outgoing and incoming entries share frmSpeditorEdit; SpeditorOut is true for outgoing
        /// entries.
        /// </summary>
        private void mnuSpeditorOutEdit_Click(object sender, System.EventArgs e)
        {
            frmSpeditorEdit form_ = new frmSpeditorEdit();
            form_.SpeditorOut = true;
            OpenDialog(form_);
        }

        private void mnuSpeditorInEdit_Click(object sender, System.EventArgs e)
        {
            frmSpeditorEdit form_ = new frmSpeditorEdit();
            form_.SpeditorOut = false;
            OpenDialog(form_);
        }

        /// <summary>
        /// The conditional entry is an incoming entry with IsCondition set as well.
        /// </summary>
        private void mnuSpeditorCondInEdit_Click(object sender, System.EventArgs e)
        {
            frmSpeditorEdit form_ = new frmSpeditorEdit();
            form_.SpeditorOut = false;
            form_.IsCondition = true;
            OpenDialog(form_);
        }

        /// <summary>
        /// The selector opens with SpeditorOut true here and false in the in/out variant below.
        /// </summary>
        private void mnuSpeditorSelect_Click(object sender, System.EventArgs e)
        {
            frmSpeditorSelect form_ = new frmSpeditorSelect();
            form_.SpeditorOut = true;
            OpenDialog(form_);
        }

        private void mnuSpeditorInOutSelect_Click(object sender, System.EventArgs e)
        {
            frmSpeditorSelect form_ = new frmSpeditorSelect();
            form_.SpeditorOut = false;
            OpenDialog(form_);
        }

        #endregion
        #region Actions
        /// <summary>
        /// IsOffer is false here and true in the next handler; the two analysis lists below use
        /// separate keys for the two values, so both can stay open.
        /// </summary>
        private void mnuActionsCreate_Click(object sender, System.EventArgs e)
        {
            frmActionsEdit form_ = new frmActionsEdit();
            form_.IsOffer = false;
            OpenDialog(form_);
        }

        private void mnuAActionsCreate_Click(object sender, System.EventArgs e)
        {
            frmActionsEdit form_ = new frmActionsEdit();
            form_.IsOffer = true;
            OpenDialog(form_);
        }

        private void mnuActionsAnalyze_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmActionsAnalyze"))
            {
                frmActionsAnalyze form_ = new frmActionsAnalyze();
                form_.IsOffer = false;
                AddList(form_, "frmActionsAnalyze");
            }
        }

        private void mnuAActionsAnalyze_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmActionsAnalyzeOffer"))
            {
                frmActionsAnalyze form_ = new frmActionsAnalyze();
                form_.IsOffer = true;
                AddList(form_, "frmActionsAnalyzeOffer");
            }
        }

        private void mnuActionsStock_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmActionsWarnings"))
            {
                frmActionsWarnings form_ = new frmActionsWarnings();
                AddList(form_, "frmActionsWarnings");
            }
        }

        private void mnuActionsCalendar_Click(object sender, System.EventArgs e)
        {
            frmActionsCalendarEdit form_ = new frmActionsCalendarEdit();
            form_.IsSelected = false;
            OpenDialog(form_);
        }

        /// <summary>
        /// One type selector serves classing, periods and sections; each handler sets only its own
        /// flag.
        /// </summary>
        private void mnuClassing_Click(object sender, System.EventArgs e)
        {
            frmActionsTypeSelect form_ = new frmActionsTypeSelect();
            form_.Classing = true;
            OpenDialog(form_);
        }

        private void mnuActionsPeriod_Click(object sender, System.EventArgs e)
        {
            frmActionsTypeSelect form_ = new frmActionsTypeSelect();
            form_.ActionsPeriod = true;
            OpenDialog(form_);
        }

        private void mnuSections_Click(object sender, System.EventArgs e)
        {
            frmActionsTypeSelect form_ = new frmActionsTypeSelect();
            form_.Sections = true;
            OpenDialog(form_);
        }

        /// <summary>
        /// The agent selector opens in level mode here and in plain mode from mnuAgent.
        /// </summary>
        private void mnuAgentLevel_Click(object sender, System.EventArgs e)
        {
            frmAgentSelect form_ = new frmAgentSelect();
            form_.IsAgentLevel = true;
            OpenDialog(form_);
        }

        private void mnuCommission_Click(object sender, System.EventArgs e)
        {
            frmCommission form_ = new frmCommission();
            OpenDialog(form_);
        }

        private void mnuCommissionData_Click(object sender, System.EventArgs e)
        {
            frmCommissionData form_ = new frmCommissionData();
            OpenDialog(form_);
        }

        #endregion
        #region Code tables
        /// <summary>
        /// Each code table opens as a modal dialog; the task-panel handler holds the code and the
        /// menu item forwards to it.
        /// </summary>
        private void expPartnerSelect_Click(object sender, System.EventArgs e)
        {
            frmPartnerSelect form_ = new frmPartnerSelect();
            OpenDialog(form_);
        }

        private void mnuPartnerSelect_Click(object sender, System.EventArgs e)
        {
            this.expPartnerSelect_Click(null, null);
        }

        private void expProductSelect_Click(object sender, System.EventArgs e)
        {
            frmProductSelect form_ = new frmProductSelect();
            OpenDialog(form_);
        }

        private void mnuProductSelect_Click(object sender, System.EventArgs e)
        {
            this.expProductSelect_Click(null, null);
        }

        private void expProductGroupSelect_Click(object sender, System.EventArgs e)
        {
            frmProductGroupSelect form_ = new frmProductGroupSelect();
            OpenDialog(form_);
        }

        private void mnuProductGroup_Click(object sender, System.EventArgs e)
        {
            this.expProductGroupSelect_Click(null, null);
        }

        private void expQuantitativeUnitSelect_Click(object sender, System.EventArgs e)
        {
            frmQuantitativeUnitSelect form_ = new frmQuantitativeUnitSelect();
            OpenDialog(form_);
        }

        private void mnuQuantityUnit_Click(object sender, System.EventArgs e)
        {
            this.expQuantitativeUnitSelect_Click(null, null);
        }

        private void expKshSelect_Click(object sender, System.EventArgs e)
        {
            frmVtszKshSelect form_ = new frmVtszKshSelect();
            OpenDialog(form_);
        }

        private void mnuKsh_Click(object sender, System.EventArgs e)
        {
            this.expKshSelect_Click(null, null);
        }

        private void expStockSelect_Click(object sender, System.EventArgs e)
        {
            frmStockSelect form_ = new frmStockSelect();
            OpenDialog(form_);
        }

        private void mnuStock_Click(object sender, System.EventArgs e)
        {
            this.expStockSelect_Click(null, null);
        }

        private void mnuAgent_Click(object sender, System.EventArgs e)
        {
            frmAgentSelect form_ = new frmAgentSelect();
            form_.IsAgentLevel = false;
            OpenDialog(form_);
        }

        private void mnuCurrency_Click(object sender, System.EventArgs e)
        {
            frmCurrency form_ = new frmCurrency();
            OpenDialog(form_);
        }

        private void mnuRemark_Click(object sender, System.EventArgs e)
        {
            frmRemarkSelect form_ = new frmRemarkSelect();
            form_.IsSelectedMode = false;
            OpenDialog(form_);
        }

        #endregion
        #region Reports
        /// <summary>
        /// The profit task item and the side-bar item open frmTrade, while the detailed profit menu
        /// opens frmProfit.
        /// </summary>
        private void expProfit_Click(object sender, System.EventArgs e)
        {
            frmTrade form_ = new frmTrade();
            OpenDialog(form_);
        }

        private void mnuProfit_Click(object sender, System.EventArgs e)
        {
            this.expProfit_Click(null, null);
        }

        private void mnuProfitDetail_Click(object sender, System.EventArgs e)
        {
            frmProfit form_ = new frmProfit();
            OpenDialog(form_);
        }

        private void mnuStockList_Click(object sender, System.EventArgs e)
        {
            frmStockActReport form_ = new frmStockActReport();
            OpenDialog(form_);
        }

        /// <summary>
        /// The price-code list and its partner variant are one form class under two keys, told
        /// apart by IsPartnerList.
        /// </summary>
        private void mnuCustomPriceCode_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmCustomList"))
            {
                frmCustomList form_ = new frmCustomList();
                form_.IsPartnerList = false;
                AddList(form_, "frmCustomList");
            }
        }

        private void mnuCustomPriceCodePartners_Click(object sender, System.EventArgs e)
        {
            if (!ShowList("frmCustomListPartner"))
            {
                frmCustomList form_ = new frmCustomList();
                form_.IsPartnerList = true;
                AddList(form_, "frmCustomListPartner");
            }
        }

        #endregion
        #region Settings and database
        /// <summary>
        /// Opens the password dialog; its menu item needs the LoginSetPassword right.
        /// </summary>
        private void mnuPasswordChange_Click(object sender, System.EventArgs e)
        {
            frmPasswordChange form_ = new frmPasswordChange();
            OpenDialog(form_);
        }

        private void mnuUserAdmin_Click(object sender, System.EventArgs e)
        {
            frmUserAdminSelect form_ = new frmUserAdminSelect();
            OpenDialog(form_);
        }

        /// <summary>
        /// A manual backup from the menu runs the same path as the side-bar save, including its
        /// message and init_mozbar call.
        /// </summary>
        private void mnuDBSave_Click(object sender, System.EventArgs e)
        {
            this.mozDBSave_Click(null, null);
        }

        /// <summary>
        /// The backup chosen with fileDialog (made by CreateBackUp) replaces the database file
        /// after a confirmation, unpacked as the import unpacks it; an older backup is then brought
        /// to the current version.
        /// </summary>
        private void mnuDBRestore_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Cancelling the file dialog or the confirmation returns before anything is
                // touched.
                if (fileDialog.ShowDialog() != DialogResult.OK)
                    return;

                if (MessageBox.Show("Biztos, hogy visszaállítja az adatbázist a kiválasztott mentésből?\nA jelenlegi adatok elvesznek!", "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    return;

                // A false result from DecompressDB ends the restore without a message here.
                if (!Helpers.DecompressDB(fileDialog.FileName))
                    return;

                // The restore reads the unpacked copy from CashFlow_.idm in the application
                // folder, overwrites the database file with it and then deletes it; a failed copy
                // goes to the catch below with the copy left in place.
                string file_ = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CashFlow_.idm");
                File.Copy(file_, BusinessLogic.Helpers.GetDatabaseFile(), true);
                File.Delete(file_);
                BusinessLogic.Database.Update();

                MessageBox.Show("Az adatbázist sikeresen visszaállítottuk!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Hiba lépett fel az adatbázis visszaállítása során.", ex);
            }
        }

        /// <summary>
        /// mnuImport, which the ImportFromDB right enables, opens frmImportData; mnuDBSync, which
        /// the ImportData right enables, opens frmImportFromDB.
        /// </summary>
        private void mnuImport_Click(object sender, System.EventArgs e)
        {
            frmImportData form_ = new frmImportData();
            OpenDialog(form_);
        }

        private void mnuDBSync_Click(object sender, System.EventArgs e)
        {
            frmImportFromDB form_ = new frmImportFromDB();
            OpenDialog(form_);
        }

        /// <summary>
        /// The export menu item needs the Export right.
        /// </summary>
        private void mnuInvoiceExport_Click(object sender, System.EventArgs e)
        {
            frmExport form_ = new frmExport();
            OpenDialog(form_);
        }

        #endregion
    }                                  
    /// <summary>
    /// Carries the form and its info timer into the static timer callback as one state object.
    /// </summary>
    class InfoTimerContext
        {
        public System.Threading.Timer m_tmr;
        public frmMain m_frmMain;

        public InfoTimerContext( frmMain form )
            {
            // m_tmr stays null until frmMain_Load assigns the timer, which happens before the
            // first due time.
            m_tmr = null;
            m_frmMain = form;
            }
        }
}
