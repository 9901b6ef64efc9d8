using System;
using System.Data;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Policy;
using CashFlow.BusinessLogic;
using CashFlow.Common;   
using CashFlow.Windows.Controls;    
using CashFlow.Windows.Controls.Reports;    
using System.Data.SqlClient;                                         
using Pabo.MozBar;
    
namespace CashFlow {
    public partial class frmMain : System.Windows.Forms.Form 
    {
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
            expInvoiceSettings_Click(null, null);
        }

        /// <summary>
        /// Opens the settings dialog that matches Helpers.ApplicationType; an unlisted type opens
        /// none, but the auto-save timer and title steps below still run.
        /// </summary>
        private void expInvoiceSettings_Click(object sender, System.EventArgs e)
        {
            // INV = szamlazo 
            // STORE = raktarkezelo
            // CASHPOINT = energiaszolgaltatoknak penztar alkalmazas
            // INV_STORE - szamlazo es raktarkezelo

            String applicationType_ = Helpers.ApplicationType; 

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
                    frmSettingsInvStore formInvStore_ = new Windows.Controls.frmSettingsInvStore();
                    formInvStore_.ShowDialog();
                    break;

                case "DM":
                    frmSettings form_DM = new frmSettings();
                    form_DM.ShowDialog();
                    break;
            }

            // The dialog may have changed AutoSavePeriod, so the timer is reconfigured after it
            // closes. The value is in minutes; for example 5 gives an interval of 300000 ms.
            CashFlow.BusinessLogic.Settings st = new CashFlow.BusinessLogic.Settings();
            int period_ = Helpers.ConvertToInt(st.ReadInvoiceSetting("AutoSavePeriod"));
            if (period_ == 0)
                this.timerAutoSave.Enabled = false;
            else
            {
                // Turning the timer off and on again restarts its countdown, so the new period
                // counts from now rather than from the previous tick.
                this.timerAutoSave.Enabled = false;
                this.timerAutoSave.Enabled = true;
            }
            // A negative period enables the timer but keeps the previous interval, because only
            // positive values are applied.
            if (period_ > 0)
                this.timerAutoSave.Interval = 60000 * period_;

            String strText = String.Empty;
            // The window title is rebuilt only for the DM edition. The uppercased status bar text
            // goes into {1}, the DatabaseVersion setting into {0}, and the office or warehouse
            // suffix into {2}, which is empty for any other ProgramType.
            if (applicationType_ == "DM")
            {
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

        private void frmMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Helpers.ShowHelp();
        }

        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

    /// <summary>
    /// Toggling Enabled off and back on resets the MozBar item's look after its action. It also
    /// forces the item enabled whatever the user's rights, so it is called only after the action
    /// ran.
    /// </summary>
    private void init_mozbar( MozItem item ) 
    {
      item.Enabled = false;
      item.Enabled = true;
    }
	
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
        this.mnuOrderEdit_Click(null, null);
        init_mozbar(this.mozOrder);
        }        
    private void mozProfit_Click(object sender, System.EventArgs e)
    {
      this.expProfit_Click( null, null );
      init_mozbar(this.mozProfit);
	}

    /// <summary>
    /// The item is reset only after a successful backup; on failure it stays as it was and the
    /// error is shown.
    /// </summary>
    private void mozDBSave_Click(object sender, System.EventArgs e)
    {
      try 
      {
        Helpers.CreateBackUp();
        MessageBox.Show("Az adatbázist sikeresen kimentettük!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        init_mozbar(this.mozDBSave);
      } 
      catch (Exception ex) 
      {
        ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
      }
      }

    private void mozStoreOut_Click(object sender, System.EventArgs e)
        {
      this.expStockOutEdit_Click( null, null );
        }
        
    private void mozStoreIn_Click(object sender, System.EventArgs e)
    {
      this.expStockInEdit_Click( null, null );
	}
    /// <summary>
    /// Slave installations never show the info banner. htm and html types are accepted but draw
    /// nothing here.
    /// </summary>
    private void expMenuInfoSelect_Click(object sender, EventArgs e)
        {
        try
            {
            if( Helpers.IsSlave() )
                return;

            switch( m_infoType )
                {
                case "htm":
                case "html":
                    break;
                case "gif":
                case "jpg":
                case "jpeg":
                    {
                    // An empty m_infoFile falls back to the banner stored in settings; a non-empty
                    // path that no longer exists leaves the current image unchanged.
                    if( m_infoFile.Length > 0 )
                        {
                        if( File.Exists( m_infoFile ) )
                            picBanner.Image = Image.FromFile( m_infoFile );
                        }
                    else
                        ShowSettingsInfoFile();
                    break;
                    }
                // Any unknown or unset m_infoType, including null, uses the banner file stored in
                // settings.
                default:
                    // Ezzel bebizonyítottuk hogy a frissebb Info-téma fölülírja a settings-ben tárolt korábbit                                                                                    
                    ShowSettingsInfoFile();
                    break;
                }

            }
        catch( Exception xe )
            {
            System.Windows.Forms.MessageBox.Show(
                        string.Format("Hiba lépett fel az informiós ablak megjelenítése során.\n{0}", BusinessLogic.ExHelpers.FormatExceptionString(xe)),
                        "Számlázó és raktárkezelo",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
            }
        }

    /// <summary>
    /// Does nothing when the InfoFile setting is empty or the file is missing. Image.FromFile keeps
    /// the file open while the image is in use.
    /// </summary>
    private void ShowSettingsInfoFile()
        {
        CashFlow.BusinessLogic.Settings settings = new CashFlow.BusinessLogic.Settings();
        String file = settings.ReadInvoiceSetting("InfoFile");
        if( file.Length > 0 && File.Exists( file ) )
            picBanner.Image = Image.FromFile( file );
        }

    /// <summary>
    /// Runs on a System.Threading.Timer thread, not the UI thread; context must be an
    /// InfoTimerContext whose m_tmr is already set, or the cast or Change call throws and the catch
    /// below swallows it.
    /// </summary>
    private static void OnInfoDataExchange(object context)
        {
        try
            {
            InfoTimerContext ctx = (InfoTimerContext)context;
            // Stops further firing while the info fetch runs, so a slow GetInfo cannot overlap
            // with the next tick; INFOPERIOD is kept as the period but the due time is infinite.
            ctx.m_tmr.Change(System.Threading.Timeout.Infinite, ctx.m_frmMain.INFOPERIOD);            
            if( BusinessLogic.Info.GetInfo() )
                {
                ctx.m_frmMain.m_infoType = CashFlow.BusinessLogic.Info.Type;
                ctx.m_frmMain.m_infoFile = CashFlow.BusinessLogic.Info.File;
                ctx.m_frmMain.m_infoMessage = CashFlow.BusinessLogic.Info.Message;
                // m_BannerCollapse is cleared only for newly arrived info; timerBannerCheck_Tick
                // then reopens the banner until the user clicks it.
                if( CashFlow.BusinessLogic.Info.NewArrived )
                    {
                    // Called directly from the timer thread, so the banner image is assigned off
                    // the UI thread here.
                    ctx.m_frmMain.expMenuInfoSelect_Click( null, null );
                    // Újonnan lett beolvasva. Hagyjuk kinyitva a kiértesítést miután minden más visszaállt                                                                             
                    ctx.m_frmMain.m_BannerCollapse = false;
                    }
                }
            // Re-arms the timer only after a full pass. If anything above throws, this line is
            // skipped and the timer stays stopped, because the catch does not re-arm it.
            ctx.m_tmr.Change( ctx.m_frmMain.INFOPERIOD, ctx.m_frmMain.INFOPERIOD );            
            }
        catch( Exception xe )
            {
            string msg = CashFlow.BusinessLogic.ExHelpers.FormatExceptionString( xe );
            }
        }

    /// <summary>
    /// Keeps forcing the banner open while m_BannerCollapse is false; expBanner_Click sets it true,
    /// which stops the reopening without collapsing anything itself.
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
        /// Only an open banner arms the flag, so clicking an already collapsed banner leaves a
        /// pending reopen in place.
        /// </summary>
        private void expBanner_Click( object sender, EventArgs e )
            {
            if( expBanner.Collapsed == false )
                m_BannerCollapse = true;
            }

        /// <summary>
        /// ShowDialog blocks until the splash closes, and the 3-second sleep then still freezes the
        /// calling thread.
        /// </summary>
        private void StartSplash() 
        {
            frmSplash form = new frmSplash();
            form.ShowDialog();
            Thread.Sleep(3000);
        }

        private void timerAutoSave_Tick(object sender, System.EventArgs e)
        {
            Helpers.BackupDatabase();
        }

    /// <summary>
    /// A negative cash-point balance locks the alert panel: it is collapsed, cannot be collapsed by
    /// the user, and the alert item is shown. Any error from the balance query is ignored, and the
    /// current alert state is kept.
    /// </summary>
    private void timerCP_Tick(object sender, System.EventArgs e)
    {
      try 
      {
        double balance_ = CashPoint.GetCashPointBalance();

        if (balance_ < 0.00) 
        {
          expAlerts.Collapsed = true;
          expAlerts.CanCollapse = false;
          tiAlert1.Visible = true;
        } 
        else 
        {
          // The visibility and collapse checks avoid needless property sets on each tick when the
          // balance is already non-negative.
          if (tiAlert1.Visible)
            tiAlert1.Visible = false;
          
          if (! expAlerts.CanCollapse)
            expAlerts.CanCollapse = true;

          }
        }
      catch {}
    }
    /// <summary>
    /// Clicking the alert checks the balance again at once instead of waiting for the next tick.
    /// </summary>
    private void tiAlert1_Click(object sender, System.EventArgs e)
    {
      this.timerCP_Tick( null, null );
	}

    #region private Object IsActiveWindow( String className )
    /// <summary>
    /// Returns the first child of pnlMain whose Name equals className, or null if none does. It
    /// searches by control Name, not by type.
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
    /// m_QuestionOnExit guards against asking twice: after a Yes it is cleared before this.Close()
    /// runs again, so the nested Closing returns at once.
    /// </summary>
    private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      try
      {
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
          // A slave client logs out of the server before exit. A failed logout must not block
          // closing, so its error is ignored.
          if (Helpers.IsSlave())
          {
            try { Helpers.m_Client.Logout(Helpers.actUser.ClientID); }
            catch {}
          }

                    m_QuestionOnExit = false;
          this.Close();
        }
        else
          e.Cancel = true;
      }
      catch (Exception ex)
      {
        // Any error during the exit prompt shows a message but does not cancel the close.
        this.DialogResult = DialogResult.None;
        ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
      }
    }

    #endregion
    #region public void EnableMenus()
    /// <summary>
    /// Rights are rebuilt from nothing: everything is disabled first, then only the rights of the
    /// user's group are switched on. Repeated rows for the same right only enable the same items
    /// again.
    /// </summary>
    public void EnableMenus()
    {
          DisableAllMenus();

          // rights
                CashFlow.BusinessLogic.User user_ = new CashFlow.BusinessLogic.User();
          DataSet dsUser_ = user_.SelectByID( new Guid(Helpers.actUser.UserID) );

                // With no user row the cached group and admin flags on Helpers.actUser are kept
                // from earlier, not cleared.
                if ((dsUser_.Tables.Count > 0) && (dsUser_.Tables[0].Rows.Count > 0))
                {
                    string sUserGroupID = dsUser_.Tables[0].Rows[0]["uUserGroupRef"].ToString();

                    // An empty group reference leaves UserGroupID as it was, so a user's old group
                    // could still apply.
                    if (sUserGroupID.Length > 0)
            Helpers.actUser.UserGroupID = new Guid(dsUser_.Tables[0].Rows[0]["uUserGroupRef"].ToString());

                    // bool.Parse throws on a DBNull value, because it turns into an empty string;
                    // these columns must hold True or False.
                    Helpers.actUser.UserIsAdmin = bool.Parse(dsUser_.Tables[0].Rows[0]["bIsAdmin"].ToString());
            
                    Helpers.actUser.UserIsSAdmin = bool.Parse(dsUser_.Tables[0].Rows[0]["bIsSpeditorAdmin"].ToString());

                    Helpers.actUser.CashPointAccess = bool.Parse(dsUser_.Tables[0].Rows[0]["bIsCashPointAccess"].ToString());
          }
                
          // A user with no group gets every menu only if they are an admin; otherwise everything
          // stays disabled.
          if (Helpers.actUser.UserGroupID != Guid.Empty)
          {
                    CashFlow.BusinessLogic.UserGroupRight rgr_ = new CashFlow.BusinessLogic.UserGroupRight();
                    DataSet ds_ = rgr_.SelectByGroupID(Helpers.actUser.UserGroupID);

                    if ((ds_.Tables.Count > 0) && (ds_.Tables[0].Rows.Count > 0))
                    {
                        for (int i = 0; i < ds_.Tables[0].Rows.Count; i++)
                        {
                            DataRow row_ = ds_.Tables[0].Rows[i];

                            String rightName_ = row_["cRightName"].ToString();

                    // Right names are matched exactly and are case-sensitive; an unknown name
                    // enables nothing.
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
                // User administration needs both this right and the admin flag.
                case "UserAdminSelect":
                {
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
                if (Helpers.actUser.UserIsAdmin)
                    this.EnableAllMenus();
          }
    }

    #endregion
    #region private void DisableAllMenus()
    /// <summary>
    /// mnuUserAdmin is the only item that stays enabled here for admins, whatever their group
    /// rights.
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
    /// This is used only for admins without a group. It leaves mnuUserAdmin as it was for
    /// non-admins rather than disabling it.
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
        /// Opens the link in Internet Explorer. If the start fails, the click quietly does nothing.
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
    }                                  
    /// <summary>
    /// Holds the threading timer and the form for OnInfoDataExchange. m_tmr starts null and must be
    /// set to the created timer before the first callback runs.
    /// </summary>
    class InfoTimerContext
        {
        public System.Threading.Timer m_tmr;
        public frmMain m_frmMain;

        public InfoTimerContext( frmMain form )
            {
            m_tmr = null;
            m_frmMain = form;
            }
        }
}
