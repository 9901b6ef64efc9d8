using System;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using CashFlow.BusinessLogic ;
using CashFlow.Windows.Controls;

namespace CashFlow
{
	public partial class frmSettings : System.Windows.Forms.Form
	{
        /// <summary>
        /// Puts the "[SP]" token at the caret of the focused mail-template text box. Any error is
        /// shown to the user, and the form's DialogResult is cleared.
        /// </summary>
        private void mnuInsertInvPDF_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InsertCheckerMailFields("[SP]");
            }
            catch (Exception ex)
            {
                // Resetting DialogResult to None keeps a modally shown form from closing after the
                // error.
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
            }
        }

        /// <summary>
        /// Same pattern as the handler above, but with the "[NO]" token.
        /// </summary>
        private void mnuInsertNetto_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InsertCheckerMailFields("[NO]");
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
            }
        }

        /// <summary>
        /// Same pattern again, with the "[KD]" token.
        /// </summary>
        private void mnuInsertCreateDate_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.InsertCheckerMailFields("[KD]");
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
            }
        }

        /// <summary>
        /// Checks the Focused flag of each of the four template boxes in turn. For a focused box,
        /// it splices fieldText into that box's Text at SelectionStart. If no box has focus,
        /// nothing changes. Example: for Text "Dear ," with SelectionStart 5 and "[NO]", the result
        /// is "Dear [NO],".
        /// </summary>
        private void InsertCheckerMailFields(string fieldText)
        {
            try
            {
                if (this.txtPriceControllerMailTxt.Focused)
                {
                    // Insert at SelectionStart does not replace selected text; the token goes in
                    // front of the selection.
                    this.txtPriceControllerMailTxt.Text = this.txtPriceControllerMailTxt.Text.Insert(this.txtPriceControllerMailTxt.SelectionStart, fieldText);
                }
                if (this.txtQuantityControllerMailTxt.Focused)
                {
                    this.txtQuantityControllerMailTxt.Text = this.txtQuantityControllerMailTxt.Text.Insert(this.txtQuantityControllerMailTxt.SelectionStart, fieldText);
                }
                if (this.txtInvoiceControllerMailTxt.Focused)
                {
                    this.txtInvoiceControllerMailTxt.Text = this.txtInvoiceControllerMailTxt.Text.Insert(this.txtInvoiceControllerMailTxt.SelectionStart, fieldText);
                }
                if (this.txtCostCheckDueMessage.Focused)
                {
                    this.txtCostCheckDueMessage.Text = this.txtCostCheckDueMessage.Text.Insert(this.txtCostCheckDueMessage.SelectionStart, fieldText);
                }
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
            }
        } 
    }
}
