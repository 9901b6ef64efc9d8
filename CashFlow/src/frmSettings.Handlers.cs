/*
 * Loads a flat set of named string settings into the settings dialog's controls and writes them
 * back. It also handles the dialog's file pickers, its backup button and its recipient lists. On
 * load, RetrieveData reads each key through a fresh Settings object and maps it onto a spinner,
 * check box, radio pair or text box; SetControlPerms then adjusts editing rights from the current
 * user's record. On save, SaveData writes the same keys back from the controls: flags as "1"/"0",
 * the sixteen checker options as one 16-character string, and each recipient list as one
 * semicolon-joined string that SetEmails splits and GetEmails rebuilds. Event handlers catch
 * failures, keep the dialog from closing with a result and show the error through ErrorHandler,
 * while the helper methods rethrow to their caller.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using CashFlow.BusinessLogic;
using CashFlow.Windows.Controls;
using ControlVault.MenuSuite; 
using CrystalDecisions.CrystalReports.Engine;
using XPTable.Models;
using XPTable.Renderers;


namespace CashFlow
{
	#region Form
	
	public partial class frmSettings : System.Windows.Forms.Form
    { 
        #region Events

          /// <summary>
          /// Runs when the form loads and fills the controls before applying permissions. If
          /// RetrieveData throws, SetControlPerms is skipped, and the controls keep their designer
          /// state plus whatever was filled before the failure.
          /// </summary>
          private void frmInvoiceSettings_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.RetrieveData();

                this.SetControlPerms();
        
            }        
            catch(Exception ex)
            {
                // Setting DialogResult to None stops a modally shown form from closing with a
                // result, so the user stays on the dialog after reading the error message.
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások betöltése során.", ex);
            }
        }        

        /// <summary>
        /// Saves all control values through SaveData. On failure, the reset to None keeps a modal
        /// dialog open so the user can correct the values and save again.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveData();
            }        
            catch(Exception ex)
            { 
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások mentése során.", ex);
            }         
        }

        /// <summary>
        /// Opens the folder picker at the current auto-save path, or at the application's base
        /// directory when the box is empty. The choice is copied back only when the user confirms
        /// with OK; cancelling leaves the text unchanged.
        /// </summary>
        private void btnAutoSavePath_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.txtAutoSavePath.Text.Length == 0) this.folderBrowser.SelectedPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                else this.folderBrowser.SelectedPath = this.txtAutoSavePath.Text;
                
                if(this.folderBrowser.ShowDialog() == DialogResult.OK) this.txtAutoSavePath.Text = this.folderBrowser.SelectedPath.ToString();   
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
        
        /// <summary>
        /// Lets the user pick a logo image. The dialog starts in the folder of the current path.
        /// Path.GetDirectoryName returns an empty string for a bare file name, which leaves the
        /// dialog at its default folder, and it throws on a path with invalid characters, which
        /// lands in the catch block below.
        /// </summary>
        private void btnCompanyLogo_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.openFile.Title = "Válassza ki a logo file-t";
                // The filter string alternates display text and pattern separated by "|", giving
                // two choices, JPG and GIF, with the first one preselected.
                this.openFile.Filter = "(Jpg kép file)|*.jpg|(Gif kép file)|*.gif";
                
                if (this.txtCompanyLogo.Text.Length == 0) this.openFile.InitialDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                else this.openFile.InitialDirectory = Path.GetDirectoryName(this.txtCompanyLogo.Text);
                
                if(this.openFile.ShowDialog() == DialogResult.OK) this.txtCompanyLogo.Text = this.openFile.FileName.ToString();   
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
        
        
        /// <summary>
        /// Creates a database backup on demand; the success message is reached only if
        /// Helpers.CreateBackUp returns without throwing.
        /// </summary>
        private void btnSaveNow_Click(object sender, System.EventArgs e)
        {
            try
            {
                Helpers.CreateBackUp();
                MessageBox.Show("Az adatbázist sikeresen kimentettük!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);        
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
            }
        }
        
        /// <summary>
        /// Starts an external program by its executable name and passes a web address as the
        /// argument; the operating system resolves the name when the process starts. Unlike the
        /// other handlers, this one has no try block of its own.
        /// </summary>
        private void lnkBelleMex_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
             System.Diagnostics.Process p = new System.Diagnostics.Process();
             p.StartInfo.FileName = "iexplore";
             p.StartInfo.Arguments = "http://www.vendor.example/";
             p.Start();
        }	 
        #endregion

        #region Functions        
        
        // keze a settings adatokat
        private void RetrieveData()
        {
            try
            {
                // One Settings instance serves every read in this method. Each ReadInvoiceSetting
                // call takes a key name and returns its stored text, which is then converted to
                // the control's type. The keys and formats here must match those in SaveData for
                // values to round-trip.
                Settings objSettings = new Settings();
                
                // Spinner values come from Helpers.ConvertToInt. Assigning a number outside a
                // NumericUpDown's Minimum..Maximum range throws ArgumentOutOfRangeException, which
                // stops the rest of the load and surfaces through the Load handler's error
                // message.
                this.numInvoiceOut.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("InvoiceOutPrintNumber"));
                this.numStockInOut.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("InOutPrintNumber"));
                this.numCarry.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("CarryOutPrintNumber"));
                this.numOrder.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("OrderPrintNumber"));
                this.numSpeditor.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("SpeditorPrintNumber"));
                this.numCPOut.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("CashPointOutPrintNo"));
                this.numCPIn.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("CashPointInPrintNo"));
                this.numActions.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("ActionsPrintNo"));
                this.numTrSugg.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("TransferPrintNo"));
                this.numTrAllow.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("TransferAllowPrintNo"));
                
                // Flags are stored as text, and only the exact value "1" checks a box; "0", an
                // empty string or any other text leaves it unchecked. SaveData writes each box
                // back as "1" or "0".
                this.chkIsInvItemOneRow.Checked = (objSettings.ReadInvoiceSetting("InvoiceItemInOneRow") == "1" ? true : false);
                this.chkIsItemSum.Checked = (objSettings.ReadInvoiceSetting("InvoiceIsItemSum") == "1" ? true: false);
                this.chkIsTime.Checked = (objSettings.ReadInvoiceSetting("InvoiceIsTime") == "1" ? true: false);
                this.chkIsUser.Checked = (objSettings.ReadInvoiceSetting("InvoiceIsUser") == "1" ? true: false);
                this.chkIsDate.Checked = (objSettings.ReadInvoiceSetting("InvoiceIsDate") == "1" ? true: false);
                this.chkIsDiscount.Checked = (objSettings.ReadInvoiceSetting("InvoiceIsDiscount") == "1" ? true: false);
                this.chkIsDecimal.Checked = (objSettings.ReadInvoiceSetting("InvoiceIsDecimal") == "1" ? true: false);
                this.chkIsAutoSave.Checked = (objSettings.ReadInvoiceSetting("AutoSave") == "1" ? true: false);
                // Text settings are copied exactly as stored, with no conversion. SaveData writes
                // the text boxes back verbatim, so paths, footers and prefixes round-trip
                // unchanged.
                this.txtAutoSavePath.Text = objSettings.ReadInvoiceSetting("AutoSavePath");
                this.txtEndRowCash1.Text = objSettings.ReadInvoiceSetting("EndRowCash1");
                this.txtEndRow1.Text = objSettings.ReadInvoiceSetting("EndRow1");
                this.txtEndRowCheck1.Text = objSettings.ReadInvoiceSetting("EndRowCheck1");
                this.txtEndRowInOut.Text = objSettings.ReadInvoiceSetting("EndRowInOut");
                this.txtInvoiceFooter1.Text = objSettings.ReadInvoiceSetting("InvoiceFooter1");
                this.txtInvoiceFooter2.Text = objSettings.ReadInvoiceSetting("InvoiceFooter2");
                this.txtInvoiceFooter3.Text = objSettings.ReadInvoiceSetting("InvoiceFooter3");
                this.txtInvoiceFooter4.Text = objSettings.ReadInvoiceSetting("InvoiceFooter4");
                this.chkShowCoLogo.Checked = (objSettings.ReadInvoiceSetting("ShowCompanyLogo") == "1"? true: false);
                this.txtCompanyLogo.Text = objSettings.ReadInvoiceSetting("CompanyLogoPath");
                this.numAutoSavePeriod.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("AutoSavePeriod"));
                this.txtPrefixCarryOut.Text = objSettings.ReadInvoiceSetting("PrefixCarryOut");
                this.txtPrefixInvoiceOut.Text = objSettings.ReadInvoiceSetting("PrefixInvoiceOut");
                this.txtPrefixTrSugg.Text = objSettings.ReadInvoiceSetting("TransferSuggPrefix");
                this.txtPrefixTrAllow.Text = objSettings.ReadInvoiceSetting("TransferAllowPrefix");
                // Both radio buttons share one key: "CODE" checks the code search, "NAME" checks
                // the name search, and any other value leaves both unchecked. On save, anything
                // other than a checked code button is written as "NAME", so an unset value becomes
                // "NAME" after the first save.
                this.radProductCode.Checked = (objSettings.ReadInvoiceSetting("ProductDefaultSearch") == "CODE" ? true: false);
                this.radProductName.Checked = (objSettings.ReadInvoiceSetting("ProductDefaultSearch") == "NAME" ? true: false);                
                this.chkTotalInEuro.Checked = (objSettings.ReadInvoiceSetting("IsEuroOnInvoice") == "1" ? true : false);
                this.txtEuroRate.Text = objSettings.ReadInvoiceSetting("EuroRateValue");
                this.txtNyito.Text = objSettings.ReadInvoiceSetting("CashPointOpenValue");
                this.chkIsCommTextVisible.Checked = (objSettings.ReadInvoiceSetting("InvoiceEngIntraCommTextVisible") == "1" ? true : false);
                this.chkIsVATTextVisible.Checked = (objSettings.ReadInvoiceSetting("InvoiceEngPayVATTextVisible") == "1" ? true : false);                

                // ProgramType selects one of two radio buttons by exact, case-sensitive match. An
                // unrecognised or empty value matches no case, so both buttons keep their designer
                // state, and SaveData writes "" back when neither is checked.
                switch(objSettings.ReadInvoiceSetting("ProgramType"))
                {
                    case "Office": 
                        this.radOffice.Checked = true;  
                        break;
                    case "WareHouse": 
                        this.radWareHouse.Checked = true;  
                        break;
                }                
                                                              
                this.txtSpeditorFooter.Text = objSettings.ReadInvoiceSetting("SpeditorFooter");                              
                this.txtActionsFooter.Text = objSettings.ReadInvoiceSetting("ActionsFooter");
                this.txtTrSuggFooter.Text = objSettings.ReadInvoiceSetting("TrSuggFooter");                
                this.txtTrAllowFooter.Text = objSettings.ReadInvoiceSetting("TrAllowFooter");

                // The e-mail warning thresholds use the same integer conversion and spinner range
                // rule as the print counts above.
                this.numOrderMinValue.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("Email_OrderMissingMinValue"));
                this.numCarryMinValue.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("Email_CarryMissingMinValue"));
                this.numActionsCreate.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("Email_CreateWarning"));
                this.numActionsCarry.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("Email_CarryWarning"));
                
                // Each recipient list is loaded by its own SetEmails call, which appends to the
                // list box. This relies on the lists being empty when the form loads, and
                // RetrieveData runs once per Load.
                this.SetEmails(lbEmail1, "Emails_OrderMissing");
                this.SetEmails(lbEmail2, "Emails_CarryMissing");
                this.SetEmails(lbEmail3, "Emails_ActionsCreate");
                this.SetEmails(lbEmail4, "Emails_ActionsCarry");
                this.SetEmails(lbEmail5, "Emails_ActionsOffer");
                // SetControlPerms, which runs after this method, may make these template boxes
                // writable; loading them does not depend on the user.
                this.txtQuantityControllerMailTxt.Text = objSettings.ReadInvoiceSetting("Email_InvQuantityContoller");
                this.txtPriceControllerMailTxt.Text =  objSettings.ReadInvoiceSetting("Email_InvPriceContoller");
                this.txtInvoiceControllerMailTxt.Text = objSettings.ReadInvoiceSetting("Email_InvContoller");
                this.txtCostCheckDueMessage.Text = objSettings.ReadInvoiceSetting("Email_CostInvoiceDueMessage");
                this.numPriceControllerMailResend.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("Email_InvPriceContoller_ReSend"));
                this.numQuantityControllerMailResend.Value =  Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("Email_InvQuantityContoller_ReSend"));
                this.numInvoiceControllerMailResend.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("Email_InvContoller_ReSend"));
                this.numCostCheckDueMessageResend.Value = Helpers.ConvertToInt(objSettings.ReadInvoiceSetting("Email_CostInvoiceDueMessage_Resend"));
                this.cbxPriceControllerMailActive.Checked = (objSettings.ReadInvoiceSetting("Email_InvPriceContoller_Active") == "1" ? true : false);
                this.cbxQuantityControllerMailActive.Checked = (objSettings.ReadInvoiceSetting("Email_InvQuantityContoller_Active") == "1" ? true : false);
                this.cbxInvoiceControllerMailActive.Checked = (objSettings.ReadInvoiceSetting("Email_InvContoller_Active") == "1" ? true : false);
                this.cbxCostCheckDueMessageActive.Checked = (objSettings.ReadInvoiceSetting("Email_CostInvoiceDueMessage_Active") == "1" ? true : false);
                
                // The sixteen checker options are packed into one string, one character per check
                // box, in order 01 to 16.
                string getCheckerSettiings = objSettings.ReadInvoiceSetting("Email_CheckerSendSettings");

                // Only a string of exactly 16 characters is unpacked; a shorter, longer or empty
                // value leaves all sixteen boxes in their designer state. For example,
                // "1010000000000001" checks boxes 01, 03 and 16 and clears the rest.
                if (getCheckerSettiings.Length == 16)
                {
                    this.cbxCheckerSettings01.Checked = (getCheckerSettiings.Substring(0, 1) == "1" ? true : false);
                    this.cbxCheckerSettings02.Checked = (getCheckerSettiings.Substring(1, 1) == "1" ? true : false);
                    this.cbxCheckerSettings03.Checked = (getCheckerSettiings.Substring(2, 1) == "1" ? true : false);
                    this.cbxCheckerSettings04.Checked = (getCheckerSettiings.Substring(3, 1) == "1" ? true : false);
                    this.cbxCheckerSettings05.Checked = (getCheckerSettiings.Substring(4, 1) == "1" ? true : false);
                    this.cbxCheckerSettings06.Checked = (getCheckerSettiings.Substring(5, 1) == "1" ? true : false);
                    this.cbxCheckerSettings07.Checked = (getCheckerSettiings.Substring(6, 1) == "1" ? true : false);
                    this.cbxCheckerSettings08.Checked = (getCheckerSettiings.Substring(7, 1) == "1" ? true : false);
                    this.cbxCheckerSettings09.Checked = (getCheckerSettiings.Substring(8, 1) == "1" ? true : false);
                    this.cbxCheckerSettings10.Checked = (getCheckerSettiings.Substring(9, 1) == "1" ? true : false);
                    this.cbxCheckerSettings11.Checked = (getCheckerSettiings.Substring(10, 1) == "1" ? true : false);
                    this.cbxCheckerSettings12.Checked = (getCheckerSettiings.Substring(11, 1) == "1" ? true : false);
                    this.cbxCheckerSettings13.Checked = (getCheckerSettiings.Substring(12, 1) == "1" ? true : false);
                    this.cbxCheckerSettings14.Checked = (getCheckerSettiings.Substring(13, 1) == "1" ? true : false);
                    this.cbxCheckerSettings15.Checked = (getCheckerSettiings.Substring(14, 1) == "1" ? true : false);
                    this.cbxCheckerSettings16.Checked = (getCheckerSettiings.Substring(15, 1) == "1" ? true : false);
                }
                // ActionsDayLimit is kept as free text rather than a number, both here and in
                // SaveData.
                this.txtActionsDayLimit.Text = objSettings.ReadInvoiceSetting("ActionsDayLimit");
                this.txtActionsImg.Text = objSettings.ReadInvoiceSetting("ActionsDefaultImage");
            }
            catch(Exception ex) { throw ex; }
        }

        /// <summary>
        /// Looks up the current user's bIsInvChecker column and compares the returned text with
        /// Boolean.TrueString ("True"). A match makes the four checker-mail templates writable. Any
        /// other result, including a differently cased value, disables the placeholder-insert menu
        /// items instead and leaves the text boxes as they are.
        /// </summary>
        private void SetControlPerms()
        {
            try
            {
                if (Helpers.SQLOneValue("bIsInvChecker", "[User]", "uID = '" + Helpers.actUser.UserID + "'") == Boolean.TrueString)
                {
                    this.txtPriceControllerMailTxt.ReadOnly = false;
                    this.txtQuantityControllerMailTxt.ReadOnly = false;
                    this.txtInvoiceControllerMailTxt.ReadOnly = false;
                    this.txtCostCheckDueMessage.ReadOnly = false;
                }
                else
                {
                    this.mnuInsertPartnerData.Enabled = false;
                    this.mnuInsertInvNo.Enabled = false;
                    this.mnuInsertNetto.Enabled = false;
                    this.mnuInsertBrutto.Enabled = false;
                    this.mnuInsertDueDate.Enabled = false;
                    this.mnuInsertCreateDate.Enabled = false;                    
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Writes each control value back under the key RetrieveData reads it from, using one
        /// Settings instance and one SaveInvoiceSetting call per key, in the listed order. An
        /// exception at any key stops the sequence there and is rethrown to btnSave_Click, which
        /// shows it.
        /// </summary>
        private void SaveData()
        {
            try
            {
                Settings objSettings = new Settings();

                // Spinner values are saved as decimal text through Value.ToString, which formats
                // according to the current culture.
                objSettings.SaveInvoiceSetting("InvoiceOutPrintNumber", this.numInvoiceOut.Value.ToString());
                objSettings.SaveInvoiceSetting("InOutPrintNumber", this.numStockInOut.Value.ToString());
                objSettings.SaveInvoiceSetting("CarryOutPrintNumber", this.numCarry.Value.ToString());                
                objSettings.SaveInvoiceSetting("OrderPrintNumber", this.numOrder.Value.ToString());
                objSettings.SaveInvoiceSetting("SpeditorPrintNumber", this.numSpeditor.Value.ToString());
                objSettings.SaveInvoiceSetting("CashPointOutPrintNo", this.numCPOut.Value.ToString());
                objSettings.SaveInvoiceSetting("CashPointInPrintNo", this.numCPIn.Value.ToString());
                objSettings.SaveInvoiceSetting("ActionsPrintNo", this.numActions.Value.ToString());
                objSettings.SaveInvoiceSetting("TransferPrintNo", this.numTrSugg.Value.ToString());
                objSettings.SaveInvoiceSetting("TransferAllowPrintNo", this.numTrAllow.Value.ToString());

                objSettings.SaveInvoiceSetting("InvoiceItemInOneRow", this.chkIsInvItemOneRow.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("InvoiceIsItemSum", this.chkIsItemSum.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("InvoiceIsTime", this.chkIsTime.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("InvoiceIsUser", this.chkIsUser.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("InvoiceIsDate",this.chkIsDate.Checked ? "1" : "0" );
                objSettings.SaveInvoiceSetting("InvoiceIsDiscount", this.chkIsDiscount.Checked ? "1" : "0");               
                objSettings.SaveInvoiceSetting("InvoiceIsDecimal", this.chkIsDecimal.Checked ? "1" : "0");               
                objSettings.SaveInvoiceSetting("AutoSave", this.chkIsAutoSave.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("AutoSavePath", this.txtAutoSavePath.Text);
                objSettings.SaveInvoiceSetting("EndRowCash1", this.txtEndRowCash1.Text);
                objSettings.SaveInvoiceSetting("EndRow1", this.txtEndRow1.Text);
                objSettings.SaveInvoiceSetting("EndRowCheck1", this.txtEndRowCheck1.Text);
                objSettings.SaveInvoiceSetting("EndRowInOut", this.txtEndRowInOut.Text);
                objSettings.SaveInvoiceSetting("InvoiceFooter1", this.txtInvoiceFooter1.Text);
                objSettings.SaveInvoiceSetting("InvoiceFooter2", this.txtInvoiceFooter2.Text);
                objSettings.SaveInvoiceSetting("InvoiceFooter3", this.txtInvoiceFooter3.Text);
                objSettings.SaveInvoiceSetting("InvoiceFooter4", this.txtInvoiceFooter4.Text);
                objSettings.SaveInvoiceSetting("ShowCompanyLogo", this.chkShowCoLogo.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("CompanyLogoPath", this.txtCompanyLogo.Text);
                objSettings.SaveInvoiceSetting("AutoSavePeriod", this.numAutoSavePeriod.Value.ToString());
                objSettings.SaveInvoiceSetting("PrefixCarryOut", this.txtPrefixCarryOut.Text);
                objSettings.SaveInvoiceSetting("PrefixInvoiceOut", this.txtPrefixInvoiceOut.Text);
                objSettings.SaveInvoiceSetting("TransferSuggPrefix", this.txtPrefixTrSugg.Text);
                objSettings.SaveInvoiceSetting("TransferAllowPrefix", this.txtPrefixTrAllow.Text);
                objSettings.SaveInvoiceSetting("ProductDefaultSearch", this.radProductCode.Checked ? "CODE" : "NAME");
                objSettings.SaveInvoiceSetting("IsEuroOnInvoice", this.chkTotalInEuro.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("EuroRateValue", this.txtEuroRate.Text);
                objSettings.SaveInvoiceSetting("CashPointOpenValue", this.txtNyito.Text);
                objSettings.SaveInvoiceSetting("InvoiceEngIntraCommTextVisible", this.chkIsCommTextVisible.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("InvoiceEngPayVATTextVisible", this.chkIsVATTextVisible.Checked ? "1" : "0");

                // ProgramType is written as "Office", "WareHouse" or "" depending on which radio
                // button is checked. These are the values RetrieveData's switch distinguishes; the
                // empty one matches no case there.
                if (this.radOffice.Checked) objSettings.SaveInvoiceSetting("ProgramType", "Office");
                else if (this.radWareHouse.Checked) objSettings.SaveInvoiceSetting("ProgramType", "WareHouse");
                else objSettings.SaveInvoiceSetting("ProgramType", "");
                          
                objSettings.SaveInvoiceSetting("SpeditorFooter", this.txtSpeditorFooter.Text);
                objSettings.SaveInvoiceSetting("ActionsFooter", this.txtActionsFooter.Text);
                objSettings.SaveInvoiceSetting("TrSuggFooter", this.txtTrSuggFooter.Text);
                objSettings.SaveInvoiceSetting("TrAllowFooter", this.txtTrAllowFooter.Text);

                objSettings.SaveInvoiceSetting("Email_OrderMissingMinValue", this.numOrderMinValue.Value.ToString());
                objSettings.SaveInvoiceSetting("Email_CarryMissingMinValue", this.numCarryMinValue.Value.ToString());
                objSettings.SaveInvoiceSetting("Email_CreateWarning", this.numActionsCreate.Value.ToString());
                objSettings.SaveInvoiceSetting("Email_CarryWarning", this.numActionsCarry.Value.ToString());
                
                // Each list box is flattened by GetEmails into one semicolon-separated string,
                // which is the format SetEmails splits on load.
                objSettings.SaveInvoiceSetting("Emails_OrderMissing", this.GetEmails(lbEmail1));
                objSettings.SaveInvoiceSetting("Emails_CarryMissing", this.GetEmails(lbEmail2));
                objSettings.SaveInvoiceSetting("Emails_ActionsCreate", this.GetEmails(lbEmail3));
                objSettings.SaveInvoiceSetting("Emails_ActionsCarry", this.GetEmails(lbEmail4));
                objSettings.SaveInvoiceSetting("Emails_ActionsOffer", this.GetEmails(lbEmail5));
                objSettings.SaveInvoiceSetting("Email_InvQuantityContoller", this.txtQuantityControllerMailTxt.Text);
                objSettings.SaveInvoiceSetting("Email_InvPriceContoller", this.txtPriceControllerMailTxt.Text);
                objSettings.SaveInvoiceSetting("Email_InvContoller", this.txtInvoiceControllerMailTxt.Text);
                objSettings.SaveInvoiceSetting("Email_CostInvoiceDueMessage", this.txtCostCheckDueMessage.Text);
                objSettings.SaveInvoiceSetting("Email_InvPriceContoller_ReSend",  this.numPriceControllerMailResend.Value.ToString());
                objSettings.SaveInvoiceSetting("Email_InvQuantityContoller_ReSend", this.numQuantityControllerMailResend.Value.ToString());
                objSettings.SaveInvoiceSetting("Email_InvContoller_ReSend", this.numInvoiceControllerMailResend.Value.ToString());
                objSettings.SaveInvoiceSetting("Email_CostInvoiceDueMessage_Resend",this.numCostCheckDueMessageResend.Value.ToString());
                objSettings.SaveInvoiceSetting("Email_InvPriceContoller_Active", this.cbxPriceControllerMailActive.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("Email_InvQuantityContoller_Active", this.cbxQuantityControllerMailActive.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("Email_InvContoller_Active", this.cbxInvoiceControllerMailActive.Checked ? "1" : "0");
                objSettings.SaveInvoiceSetting("Email_CostInvoiceDueMessage_Active", this.cbxCostCheckDueMessageActive.Checked ? "1" : "0");

                // The sixteen checker boxes are packed in order 01 to 16 into a string of exactly
                // 16 characters, the only length RetrieveData unpacks. For example, checking only
                // boxes 02 and 15 gives "0100000000000010".
                string getCheckSettings = string.Empty;

                if (this.cbxCheckerSettings01.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings02.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings03.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings04.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings05.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings06.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings07.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings08.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings09.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings10.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings11.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings12.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings13.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings14.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings15.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                if (this.cbxCheckerSettings16.Checked) getCheckSettings += "1"; else getCheckSettings += "0";
                objSettings.SaveInvoiceSetting("Email_CheckerSendSettings", getCheckSettings);

                objSettings.SaveInvoiceSetting("ActionsDayLimit", this.txtActionsDayLimit.Text);
                objSettings.SaveInvoiceSetting("ActionsDefaultImage", this.txtActionsImg.Text);
            }
            catch(Exception ex){ throw ex; }          
        }
        
        /// <summary>
        /// Picks the default image for the actions settings, with the same filter and
        /// starting-folder rule as the logo picker. Both pickers share the one openFile dialog, so
        /// each sets its own title and filter before showing it.
        /// </summary>
        private void btnActionsImg_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.openFile.Title = "Válassza ki a kép file-t";
                this.openFile.Filter = "(Jpg kép file)|*.jpg|(Gif kép file)|*.gif";
                
                if (this.txtActionsImg.Text.Length == 0) this.openFile.InitialDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                else this.openFile.InitialDirectory = Path.GetDirectoryName(this.txtActionsImg.Text);
                
                if(this.openFile.ShowDialog() == DialogResult.OK) this.txtActionsImg.Text = this.openFile.FileName.ToString();   
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
        
        /// <summary>
        /// Splits the stored setting named by param_name at each ";" and appends the parts to lbox
        /// in order, using a Settings instance of its own. Items are added but never cleared, so
        /// the list box must start empty.
        /// </summary>
        private void SetEmails(ListBox lbox, string param_name)
        {
            try
            {
                string getEmail;
                int cutIndex;
                bool ex = false;
                Settings objSettings = new Settings();
                getEmail = objSettings.ReadInvoiceSetting(param_name);
                
                // Each pass takes the text before the first ";", drops it along with the
                // separator, and loops. A final part with no separator is added and ends the loop,
                // while an empty remainder ends it without adding anything. Example: "a@x;b@y"
                // adds "a@x", leaves "b@y", then adds "b@y" and stops; "a@x;" adds only "a@x".
                while(!ex)
                {
                    cutIndex = getEmail.IndexOf(";");	
                    if (cutIndex > -1)
                    {
                        lbox.Items.Add(getEmail.Substring(0, cutIndex));  
                        // Remove(0, cutIndex) keeps the separator at the front of the remainder.
                        // The next line strips it, and getEmail[0] exists there because the
                        // remainder starts with the ";" just found.
                        getEmail = getEmail.Remove(0, cutIndex);                      
                        if (getEmail[0].ToString() == ";") getEmail = getEmail.Remove(0, 1); 
                    }
                    else if (getEmail.Length > 0)
                    { 
                        lbox.Items.Add(getEmail);
                        ex = true;
                    }
                    else ex = true;
                }
            }
            catch(Exception ex){ throw ex; } 
        }
        
        /// <summary>
        /// Joins the list box items with ";" and no trailing separator, and returns "" for an empty
        /// list. For example, items "a@x" and "b@y" give "a@x;b@y", which SetEmails splits back
        /// into the same two items.
        /// </summary>
        private string GetEmails(ListBox lbox)
        {
            try
            {
                string result = "";
                for (int i=0; i < lbox.Items.Count; i++) 
                    if (result == "") result = lbox.Items[i].ToString();
                    else result = result + ";" + lbox.Items[i].ToString();
                return result;
            }
            catch(Exception ex){ throw ex; } 
        }
        
        /// <summary>
        /// Adds the text box's value to lbox unless it is empty or already listed. On a duplicate,
        /// or after a successful add, the box is cleared and refocused for the next entry. Errors
        /// are shown here rather than rethrown, because the add buttons and the Enter key call this
        /// method directly.
        /// </summary>
        private void AddEmail(ListBox lbox, McTextBox tbox)
        {
            try
            {
                bool inEmail = false;

                // An empty text box is rejected with a warning before any list search.
                // Whitespace-only text is not empty, so it passes this check.
                if (tbox.Text == "") 
                { 
                    MessageBox.Show("Nem adott meg email címet!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                
                // The comparison upper-cases both sides, so "A@X" and "a@x" count as the same
                // address. The loop keeps scanning after a match; the flag only records that one
                // was found.
                for (int i=0; i < lbox.Items.Count; i++)
                    if (lbox.Items[i].ToString().ToUpper() == tbox.Text.ToString().ToUpper()) inEmail = true;
                
                if (inEmail)
                {
                    MessageBox.Show("A megadott email címet már rögzítette!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tbox.Text = ""; tbox.Focus();
                    return;
                }
                    

                lbox.Items.Add(tbox.Text); tbox.Text = ""; tbox.Focus();
            }
            catch(Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            } 
        }

        /// <summary>
        /// Moves the selected address back into the text box and removes it from the list, so the
        /// user can edit the entry and add it again with Enter or the add button. With no selection
        /// (SelectedIndex -1), nothing changes. The text is copied before RemoveAt, while the index
        /// still points at the item.
        /// </summary>
        public void RemoveEmail(ListBox lbox, McTextBox tbox)
        {
            try
            {
                if (lbox.SelectedIndex > -1) 
                {
                    tbox.Text = lbox.Items[lbox.SelectedIndex].ToString();
                    lbox.Items.RemoveAt(lbox.SelectedIndex);
                }
            }
            catch(Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            } 
        }

        /// <summary>
        /// Each add button passes its own pair of list box and text box to AddEmail; the five pairs
        /// correspond to the five recipient lists loaded by SetEmails.
        /// </summary>
        private void btnAddEmail1_Click(object sender, System.EventArgs e)
        {
             AddEmail(this.lbEmail1, this.txtEmail1);  
        }

        private void btnAddEmail2_Click(object sender, System.EventArgs e)
        {
             AddEmail(this.lbEmail2, this.txtEmail2);  
        }

        private void btnAddEmail3_Click(object sender, System.EventArgs e)
        {
            AddEmail(this.lbEmail3, this.txtEmail3);
        }
        
        private void btnAddEmail4_Click(object sender, System.EventArgs e)
        {
            AddEmail(this.lbEmail4, this.txtEmail4);
        }
        
        private void btnAddEmail5_Click(object sender, System.EventArgs e)
        {
            AddEmail(this.lbEmail5, this.txtEmail5);
        }
        
        /// <summary>
        /// Character 13 is the carriage return sent by the Enter key, so pressing Enter in the box
        /// acts like the add button. Null sender and arguments are passed because the click handler
        /// uses neither.
        /// </summary>
        private void txtEmail1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) this.btnAddEmail1_Click(null, null);
        }

        private void txtEmail2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) this.btnAddEmail2_Click(null, null);
        }
        
        private void txtEmail3_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) this.btnAddEmail3_Click(null, null);
        }

        private void txtEmail4_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) this.btnAddEmail4_Click(null, null);
        }
        
        private void txtEmail5_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == 13) this.btnAddEmail5_Click(null, null);
        }
        
        /// <summary>
        /// Double-clicking an entry hands it to RemoveEmail for editing in the matching text box.
        /// </summary>
        private void lbEmail1_DoubleClick(object sender, System.EventArgs e)
        {
            this.RemoveEmail(lbEmail1, this.txtEmail1);
        }

        private void lbEmail2_DoubleClick(object sender, System.EventArgs e)
        {
            this.RemoveEmail(lbEmail2, this.txtEmail2);
        }
        
        private void lbEmail3_DoubleClick(object sender, System.EventArgs e)
        {
            this.RemoveEmail(lbEmail3, this.txtEmail3);
        }

        private void lbEmail4_DoubleClick(object sender, System.EventArgs e)
        {
            this.RemoveEmail(lbEmail4, this.txtEmail4);
        }
        
        private void lbEmail5_DoubleClick(object sender, System.EventArgs e)
        {
            this.RemoveEmail(lbEmail5, this.txtEmail5);
        }
        
        #region Menu for control mail event handling

        /// <summary>
        /// Each insert menu item passes its own bracketed token to InsertCheckerMailFields. These
        /// items are among those that SetControlPerms disables for users whose bIsInvChecker value
        /// is not "True".
        /// </summary>
        private void mnuInsertPartnerData_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InsertCheckerMailFields("[PA]");
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
            }
        }
        
        private void mnuInsertInvNo_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InsertCheckerMailFields("[BS]");
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
            }
        }
        
        private void mnuInsertBrutto_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InsertCheckerMailFields("[BO]");
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
            }
        }
        
        /// <summary>
        /// Failures here go through the same DialogResult reset and error display as the other
        /// insert items.
        /// </summary>
        private void mnuInsertDueDate_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InsertCheckerMailFields("[LD]");
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
            }
        }
        #endregion

        #endregion
   }
	#endregion 	
	
}
