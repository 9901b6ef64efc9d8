/*
 * Edits one partner record in a modal three-tab dialog. It creates a new partner or updates an
 * existing one, depending on which constructor was used. On Load the combo lists are filled first,
 * and for an existing partner the stored row is then copied into the controls. The expense partner
 * is held in m_ExpensePartnerID rather than in a control: the picker button sets it, the clear
 * link empties it, and saving writes it out. Saving gathers the fields into a Hashtable keyed by
 * column name and passes it to Partner.Insert or Partner.Update with m_CurrentID. A failed check
 * or save resets DialogResult so the window stays open.
 */
namespace CashFlow
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using CashFlow.BusinessLogic;

	/// <summary>
	/// Egy partner (Partner) adatai: név, típus (PartnerType), címek, elérhetőségek, fizetési
	/// feltételek, ügynök, költségviselő partner, a számlaellenőrző felhasználók és a számlán
	/// megjelenő záró szövegek.
	/// </summary>
	public class frmPartnerEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Key of the edited row. The parameterless constructor gives it a fresh Guid, which
		/// Partner.Insert then receives as the new partner's ID; the other constructor takes it
		/// from its argument.
		/// </summary>
		private System.Guid m_CurrentID;
		/// <summary>
		/// Ha ez true, akkor ez egy új rekord felvitele, false esetén pedig frissítés
		/// </summary>
		private bool m_bNewEntity;
		/// <summary>
		/// A költségviselő partner (uPartnerExpenseID), Guid.Empty ha nincs.
		/// </summary>
		private System.Guid m_ExpensePartnerID = Guid.Empty;

		/// <summary>
		/// A feldolgozott partner egyedi azonosítója (uID).
		/// </summary>
		public System.Guid CurrentID
		{
			get{ return m_CurrentID; }
			set{ m_CurrentID = value;}
		}

		private CashFlow.Windows.Controls.InfoBarLite infoBarLite;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabBase;
		private System.Windows.Forms.TabPage tabOther;
		private System.Windows.Forms.TabPage tabInvoice;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblPartnerType;
		private System.Windows.Forms.Label lblZip;
		private System.Windows.Forms.Label lblAddress;
		private System.Windows.Forms.Label lblPhone;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.Label lblTaxNumber;
		private System.Windows.Forms.Label lblAccountNumber;
		private System.Windows.Forms.Label lblPayDays;
		private System.Windows.Forms.Label lblAgent;
		private System.Windows.Forms.Label lblExpensePartner;
		private System.Windows.Forms.Label lblTPN;
		private System.Windows.Forms.Label lblReturnDateNumber;
		private System.Windows.Forms.Label lblPriceController;
		private System.Windows.Forms.Label lblQuantController;
		private System.Windows.Forms.Label lblInvController;
		private System.Windows.Forms.Label lblRemark;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private CashFlow.Windows.Controls.TextComboBox cmbPartnerType;
		private CashFlow.Windows.Controls.McTextBox txtZip;
		private CashFlow.Windows.Controls.McTextBox txtCity;
		private CashFlow.Windows.Controls.McTextBox txtAddress;
		private CashFlow.Windows.Controls.McTextBox txtPhone;
		private CashFlow.Windows.Controls.McTextBox txtMobil;
		private CashFlow.Windows.Controls.McTextBox txtEmail;
		private CashFlow.Windows.Controls.McTextBox txtTaxNumber;
		private CashFlow.Windows.Controls.McTextBox txtSzemIg;
		private CashFlow.Windows.Controls.McTextBox txtAccountNumber;
		private CashFlow.Windows.Controls.McTextBox txtPayDays;
		private CashFlow.Windows.Controls.TextComboBox cmbPriceGroup;
		private CashFlow.Windows.Controls.TextComboBox cmbAgent;
		/// <summary>
		/// Read-only display of the expense partner's name. The Guid itself lives in
		/// m_ExpensePartnerID, and the picker button and the clear link each change both together.
		/// </summary>
		private System.Windows.Forms.TextBox txtExpensePartner;
		private PinkieControls.ButtonXP btnExpensePartner;
		private System.Windows.Forms.LinkLabel lnkExpensePartnerEnd;
		private CashFlow.Windows.Controls.McTextBox txtTPN;
		private CashFlow.Windows.Controls.McTextBox txtReturnDateNumber;
		private System.Windows.Forms.CheckBox chkCommission;
		private CashFlow.Windows.Controls.TextComboBox cmbPriceController;
		private CashFlow.Windows.Controls.TextComboBox cmbQuantController;
		private CashFlow.Windows.Controls.TextComboBox cmbInvController;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private System.Windows.Forms.CheckBox chkEndRemarkTrans;
		private System.Windows.Forms.CheckBox chkEndRemarkCash;
		private System.Windows.Forms.CheckBox chkEndRemarkCheck;
		private System.Windows.Forms.CheckBox chkInvoiceFooter1;
		private System.Windows.Forms.CheckBox chkInvoiceFooter2;
		private System.Windows.Forms.CheckBox chkInvoiceFooter3;
		private System.Windows.Forms.CheckBox chkInvoiceFooter4;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Új partner felvételére szolgáló konstruktor.
		/// </summary>
		public frmPartnerEdit()
		{
			InitializeComponent();
			// Created here so that the same key reaches Partner.Insert on save. The info bar keeps
			// its designer text for a new partner.
			m_CurrentID = Guid.NewGuid();
			m_bNewEntity = true;
		}

		/// <summary>
		/// A megadott azonosítójú partner módosítására szolgáló konstruktor.
		/// </summary>
		public frmPartnerEdit(System.Guid MyID)
		{
			InitializeComponent();
			m_CurrentID = MyID;
			m_bNewEntity = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		private void frmPartnerEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The lists are filled before RetrieveData so that its SelectedValue assignments
				// have loaded items to match.
				this.LoadCombos();

				if(!m_bNewEntity)
				{
					infoBarLite.Text2 = "Partner adatainak módosítása";
					this.RetrieveData();
				}
				txtName.Select();
			}
			catch (Exception ex)
			{
				// A load error is reported, but the form still opens with whatever was filled so
				// far.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Partnertípusok, árkategóriák, ügynökök és a számlaellenőrző (bIsInvChecker)
		/// felhasználók listái.
		/// </summary>
		private void LoadCombos()
		{
			// Partner types are keyed by cCode, which is what cPartnerType stores and what
			// btnSave_Click writes back.
			cmbPartnerType.LoadListItem(SqlHelpers.RunSqlReturnDataSet("select cCode, cName from PartnerType").Tables[0], "cCode", "cName", false);

			// Price groups are not read from the database. A one-column table holds the strings
			// "1" to "4" as both value and text, so a stored nPriceGroup of 3 matches the item
			// "3".
			DataTable priceGroups = new DataTable();
			priceGroups.Columns.Add("nPriceGroup");
			for(int i = 1; i <= 4; i++)
				priceGroups.Rows.Add(new object[] { i.ToString() });
			cmbPriceGroup.BreakSort = true;
			cmbPriceGroup.LoadListItem(priceGroups, "nPriceGroup", "nPriceGroup", true);

			Agent agent = new Agent();
			cmbAgent.LoadListItem(agent.SelectAll().Tables[0], "uID", "cName", false);

			User user = new User();
			DataTable users = user.SelectAll().Tables[0];
			// Clone copies only the columns, so checkers starts empty. It then receives just the
			// rows whose bIsInvChecker prints as "True".
			DataTable checkers = users.Clone();
			foreach(DataRow row in users.Rows)
				if(row["bIsInvChecker"].ToString() == "True")
					checkers.ImportRow(row);
			// The same filtered table feeds all three controller combos, so one user may hold all
			// three roles.
			cmbPriceController.LoadListItem(checkers, "uID", "cUserName", false);
			cmbQuantController.LoadListItem(checkers, "uID", "cUserName", false);
			cmbInvController.LoadListItem(checkers, "uID", "cUserName", false);
		}

		private void RetrieveData()
		{
			Partner partner = new Partner();
			DataSet set = partner.SelectByID(m_CurrentID);

			// An ID with no matching row leaves every control blank and m_ExpensePartnerID empty,
			// as for a new partner; no error is raised.
			if(set.Tables.Count > 0 && set.Tables[0].Rows.Count > 0)
			{
				DataRow row = set.Tables[0].Rows[0];

				txtName.Text = row["cName"].ToString();
				cmbPartnerType.SelectedValue = row["cPartnerType"].ToString();
				txtZip.Text = row["cZip"].ToString();
				txtCity.Text = row["cCity"].ToString();
				txtAddress.Text = row["cAddress"].ToString();
				txtPhone.Text = row["cPhone"].ToString();
				txtMobil.Text = row["cMobil"].ToString();
				txtEmail.Text = row["cEmail"].ToString();
				txtTaxNumber.Text = row["cTaxNumber"].ToString();
				txtSzemIg.Text = row["cSzemIg"].ToString();
				txtAccountNumber.Text = row["cAccountNumber"].ToString();
				txtPayDays.Text = row["nPayDays"].ToString();
				// A null column turns into an empty string through ToString. In that case the
				// price group combo is simply left unselected.
				if(row["nPriceGroup"].ToString().Length > 0)
					cmbPriceGroup.SelectedValue = row["nPriceGroup"].ToString();
				cmbAgent.SelectedValue = row["uAgentID"].ToString();
				// Only non-empty text is parsed, so m_ExpensePartnerID stays Guid.Empty when there
				// is no expense partner.
				if(row["uPartnerExpenseID"].ToString().Length > 0)
					m_ExpensePartnerID = new Guid(row["uPartnerExpenseID"].ToString());
				txtExpensePartner.Text = row["cPartnerExpenseName"].ToString();
				txtTPN.Text = row["cTPN"].ToString();
				txtReturnDateNumber.Text = row["nReturnDateNumber"].ToString();
				// This is a case-sensitive match with "True", the text that bool.ToString() gives
				// and that btnSave_Click stores.
				chkCommission.Checked = row["bIsCommission"].ToString() == "True";
				cmbPriceController.SelectedValue = row["uPriceControllerRef"].ToString();
				cmbQuantController.SelectedValue = row["uQuantControllerRef"].ToString();
				cmbInvController.SelectedValue = row["uInvControllerRef"].ToString();
				txtRemark.Text = row["cRemark"].ToString();
				// A számla a jelzőket kisbetűsítve "true"-val veti össze (frmReportViewer).
				chkEndRemarkTrans.Checked = row["cEndRemarkTrans"].ToString().ToLower() == "true";
				chkEndRemarkCash.Checked = row["cEndRemarkCash"].ToString().ToLower() == "true";
				chkEndRemarkCheck.Checked = row["cEndRemarkCheck"].ToString().ToLower() == "true";
				chkInvoiceFooter1.Checked = row["cInvoiceFooter1"].ToString().ToLower() == "true";
				chkInvoiceFooter2.Checked = row["cInvoiceFooter2"].ToString().ToLower() == "true";
				chkInvoiceFooter3.Checked = row["cInvoiceFooter3"].ToString().ToLower() == "true";
				chkInvoiceFooter4.Checked = row["cInvoiceFooter4"].ToString().ToLower() == "true";
			}
		}

		/// <summary>
		/// Az irányítószámhoz tartozó helységet beírja, ha a ZipCode tábla ismeri.
		/// </summary>
		private void txtZip_Leave(object sender, System.EventArgs e)
		{
			try
			{
				ZipCode zipCode = new ZipCode();
				// The trimmed zip is looked up each time the box loses focus. An empty result (for
				// example, a blank or unknown zip) keeps whatever city was typed.
				string city = zipCode.SelectByZipCode(txtZip.Text.Trim());
				if(city.Length > 0)
					txtCity.Text = city;
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// A költségviselő partner választása a partnerlistából.
		/// </summary>
		private void btnExpensePartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmPartnerSelect frm = new frmPartnerSelect();
				frm.SelectMode = true;
				frm.ShowDialog();
				// An empty ID means nothing was chosen. The partner's own ID is refused, so a
				// partner cannot be made its own expense partner. In both cases the previous
				// choice stays.
				if(frm.SelectedItemID != Guid.Empty && frm.SelectedItemID != m_CurrentID)
				{
					m_ExpensePartnerID = frm.SelectedItemID;
					txtExpensePartner.Text = frm.SelectedItemName;
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void lnkExpensePartnerEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The empty Guid is saved as an empty string.
			m_ExpensePartnerID = Guid.Empty;
			txtExpensePartner.Text = String.Empty;
		}

		/// <summary>
		/// A kötelező név és típus után menti a partnert; hiba esetén az ablak nyitva marad.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A false result stops the save before anything is written. Resetting DialogResult
				// cancels the OK that btnSave carries from the designer, so the modal dialog does
				// not close.
				if(!Helpers.CheckData(this))
				{
					this.DialogResult = DialogResult.None;
					return;
				}

				// The keys are the column names that RetrieveData reads, so a field added to one
				// method needs the same key in the other.
				Hashtable data = new Hashtable();
				data["cName"] = txtName.Text;
				data["cPartnerType"] = cmbPartnerType.SelectedValue.ToString();
				data["cZip"] = txtZip.Text;
				data["cCity"] = txtCity.Text;
				data["cAddress"] = txtAddress.Text;
				data["cPhone"] = txtPhone.Text;
				data["cMobil"] = txtMobil.Text;
				data["cEmail"] = txtEmail.Text;
				data["cTaxNumber"] = txtTaxNumber.Text;
				data["cSzemIg"] = txtSzemIg.Text;
				data["cAccountNumber"] = txtAccountNumber.Text;
				// The numeric boxes accept only digits and at most 4 characters, so the largest
				// value that can be typed is 9999.
				data["nPayDays"] = Helpers.ConvertToInt(txtPayDays.Text);
				data["nPriceGroup"] = Helpers.ConvertToInt(cmbPriceGroup.SelectedValue.ToString());
				data["uAgentID"] = cmbAgent.SelectedValue.ToString();
				// Guid.Empty is written as "". RetrieveData's Length > 0 check turns that back
				// into Guid.Empty.
				data["uPartnerExpenseID"] = m_ExpensePartnerID == Guid.Empty ? "" : m_ExpensePartnerID.ToString();
				data["cPartnerExpenseName"] = txtExpensePartner.Text;
				data["cTPN"] = txtTPN.Text;
				data["nReturnDateNumber"] = Helpers.ConvertToInt(txtReturnDateNumber.Text);
				// Booleans are stored as "True" or "False". The comparisons in RetrieveData rely
				// on this text.
				data["bIsCommission"] = chkCommission.Checked.ToString();
				data["uPriceControllerRef"] = cmbPriceController.SelectedValue.ToString();
				data["uQuantControllerRef"] = cmbQuantController.SelectedValue.ToString();
				data["uInvControllerRef"] = cmbInvController.SelectedValue.ToString();
				data["cRemark"] = txtRemark.Text;
				data["cEndRemarkTrans"] = chkEndRemarkTrans.Checked.ToString();
				data["cEndRemarkCash"] = chkEndRemarkCash.Checked.ToString();
				data["cEndRemarkCheck"] = chkEndRemarkCheck.Checked.ToString();
				data["cInvoiceFooter1"] = chkInvoiceFooter1.Checked.ToString();
				data["cInvoiceFooter2"] = chkInvoiceFooter2.Checked.ToString();
				data["cInvoiceFooter3"] = chkInvoiceFooter3.Checked.ToString();
				data["cInvoiceFooter4"] = chkInvoiceFooter4.Checked.ToString();

				Partner partner = new Partner();
				if(m_bNewEntity)
					partner.Insert(m_CurrentID, data);
				else
					partner.Update(m_CurrentID, data);
			}
			catch (Exception ex)
			{
				// A failed insert or update keeps the dialog open with the user's input intact.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Egy címke a megadott helyen.
		/// </summary>
		private System.Windows.Forms.Label NewLabel(string text, int x, int y)
		{
			// The label is placed 3 pixels below y so its text sits level with the input at the
			// same y. For example, the name label is at 15, beside the box at 12.
			System.Windows.Forms.Label label = new System.Windows.Forms.Label();
			label.Location = new System.Drawing.Point(x, y + 3);
			label.Size = new System.Drawing.Size(128, 16);
			label.Text = text;
			return label;
		}

		/// <summary>
		/// Egy szegélyes szövegmező a megadott helyen és szélességgel.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox NewTextBox(string name, int x, int y, int width, int maxLength)
		{
			CashFlow.Windows.Controls.McTextBox textBox = new CashFlow.Windows.Controls.McTextBox();
			textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			textBox.Location = new System.Drawing.Point(x, y);
			textBox.MaxLength = maxLength;
			textBox.Name = name;
			textBox.Size = new System.Drawing.Size(width, 20);
			return textBox;
		}

		/// <summary>
		/// Egy lenyíló lista (csak választható elemekkel) a megadott helyen és szélességgel.
		/// </summary>
		private CashFlow.Windows.Controls.TextComboBox NewComboBox(string name, int x, int y, int width)
		{
			CashFlow.Windows.Controls.TextComboBox comboBox = new CashFlow.Windows.Controls.TextComboBox();
			// DropDownList forbids free text, so a selection can only come from the loaded items.
			comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			comboBox.Location = new System.Drawing.Point(x, y);
			comboBox.Name = name;
			comboBox.Size = new System.Drawing.Size(width, 21);
			return comboBox;
		}

		/// <summary>
		/// Egy jelölőnégyzet a megadott helyen.
		/// </summary>
		private System.Windows.Forms.CheckBox NewCheckBox(string name, string text, int x, int y)
		{
			System.Windows.Forms.CheckBox checkBox = new System.Windows.Forms.CheckBox();
			checkBox.Location = new System.Drawing.Point(x, y);
			checkBox.Name = name;
			checkBox.Size = new System.Drawing.Size(400, 20);
			checkBox.Text = text;
			return checkBox;
		}

		/// <summary>
		/// Builds the dialog: the info bar is docked at the top, the button panel at the bottom,
		/// and the tab control sits between them. On each tab, labels sit at x 8 and inputs at x
		/// 144, with rows 26 px apart from y 12 (12, 38, 64…). The handlers are wired here: zip
		/// Leave, the expense picker and clear link, Save, and Load. btnSave carries
		/// DialogResult.OK, which is why the save handler resets DialogResult to keep the window
		/// open.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoBarLite = new CashFlow.Windows.Controls.InfoBarLite();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabBase = new System.Windows.Forms.TabPage();
			this.tabOther = new System.Windows.Forms.TabPage();
			this.tabInvoice = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.tabControl.SuspendLayout();
			this.tabBase.SuspendLayout();
			this.tabOther.SuspendLayout();
			this.tabInvoice.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBarLite
			// 
			this.infoBarLite.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.infoBarLite.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
			this.infoBarLite.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite.Name = "infoBarLite";
			this.infoBarLite.Size = new System.Drawing.Size(528, 48);
			this.infoBarLite.TabIndex = 0;
			this.infoBarLite.TabStop = false;
			this.infoBarLite.Text1 = "Partner";
			this.infoBarLite.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite.Text2 = "Új partner felvétele";
			// 
			// tabBase
			// 
			this.lblName = NewLabel("Név :", 8, 12);
			this.txtName = NewTextBox("txtName", 144, 12, 360, 100);
			this.txtName.AllowNull = false;
			this.txtName.NullErrorMessage = "A partner nevének megadása kötelező!";
			this.lblPartnerType = NewLabel("Partner típus :", 8, 38);
			this.cmbPartnerType = NewComboBox("cmbPartnerType", 144, 38, 160);
			this.cmbPartnerType.AllowNull = false;
			this.cmbPartnerType.NullErrorMessage = "A partner típusának megadása kötelező!";
			this.lblZip = NewLabel("Ir. szám, helység :", 8, 64);
			this.txtZip = NewTextBox("txtZip", 144, 64, 56, 10);
			this.txtZip.Leave += new System.EventHandler(this.txtZip_Leave);
			this.txtCity = NewTextBox("txtCity", 208, 64, 296, 50);
			this.lblAddress = NewLabel("Utca, házszám :", 8, 90);
			this.txtAddress = NewTextBox("txtAddress", 144, 90, 360, 100);
			this.lblPhone = NewLabel("Telefon, mobil :", 8, 116);
			this.txtPhone = NewTextBox("txtPhone", 144, 116, 176, 50);
			this.txtMobil = NewTextBox("txtMobil", 328, 116, 176, 50);
			this.lblEmail = NewLabel("E-mail :", 8, 142);
			this.txtEmail = NewTextBox("txtEmail", 144, 142, 360, 100);
			this.lblTaxNumber = NewLabel("Adószám, szem. ig. :", 8, 168);
			this.txtTaxNumber = NewTextBox("txtTaxNumber", 144, 168, 176, 20);
			this.txtSzemIg = NewTextBox("txtSzemIg", 328, 168, 176, 50);
			this.lblAccountNumber = NewLabel("Bankszámlaszám :", 8, 194);
			this.txtAccountNumber = NewTextBox("txtAccountNumber", 144, 194, 360, 50);
			this.lblPayDays = NewLabel("Fiz. határidő, árkat. :", 8, 220);
			this.txtPayDays = NewTextBox("txtPayDays", 144, 220, 56, 4);
			this.txtPayDays.ValidCharSet = "0123456789";
			this.cmbPriceGroup = NewComboBox("cmbPriceGroup", 208, 220, 56);
			this.tabBase.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblName, this.txtName, this.lblPartnerType, this.cmbPartnerType, this.lblZip, this.txtZip, this.txtCity,
				this.lblAddress, this.txtAddress, this.lblPhone, this.txtPhone, this.txtMobil, this.lblEmail, this.txtEmail,
				this.lblTaxNumber, this.txtTaxNumber, this.txtSzemIg, this.lblAccountNumber, this.txtAccountNumber,
				this.lblPayDays, this.txtPayDays, this.cmbPriceGroup});
			this.tabBase.Name = "tabBase";
			this.tabBase.Text = "Alapadatok";
			// 
			// tabOther
			// 
			this.lblAgent = NewLabel("Ügynök :", 8, 12);
			this.cmbAgent = NewComboBox("cmbAgent", 144, 12, 240);
			this.lblExpensePartner = NewLabel("Költségviselő partner :", 8, 38);
			this.txtExpensePartner = new System.Windows.Forms.TextBox();
			this.txtExpensePartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtExpensePartner.Location = new System.Drawing.Point(144, 38);
			this.txtExpensePartner.Name = "txtExpensePartner";
			this.txtExpensePartner.ReadOnly = true;
			this.txtExpensePartner.Size = new System.Drawing.Size(240, 20);
			this.btnExpensePartner = new PinkieControls.ButtonXP();
			this.btnExpensePartner.Location = new System.Drawing.Point(390, 38);
			this.btnExpensePartner.Name = "btnExpensePartner";
			this.btnExpensePartner.Size = new System.Drawing.Size(32, 21);
			this.btnExpensePartner.Text = "...";
			this.btnExpensePartner.Click += new System.EventHandler(this.btnExpensePartner_Click);
			this.lnkExpensePartnerEnd = new System.Windows.Forms.LinkLabel();
			this.lnkExpensePartnerEnd.Location = new System.Drawing.Point(428, 41);
			this.lnkExpensePartnerEnd.Name = "lnkExpensePartnerEnd";
			this.lnkExpensePartnerEnd.Size = new System.Drawing.Size(64, 16);
			this.lnkExpensePartnerEnd.Text = "Törlés";
			this.lnkExpensePartnerEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExpensePartnerEnd_LinkClicked);
			this.lblTPN = NewLabel("TPN kód :", 8, 64);
			this.txtTPN = NewTextBox("txtTPN", 144, 64, 120, 20);
			this.lblReturnDateNumber = NewLabel("Visszáru napok :", 8, 90);
			this.txtReturnDateNumber = NewTextBox("txtReturnDateNumber", 144, 90, 56, 4);
			this.txtReturnDateNumber.ValidCharSet = "0123456789";
			this.chkCommission = NewCheckBox("chkCommission", "Bizományos partner", 144, 116);
			this.lblPriceController = NewLabel("Árellenőr :", 8, 142);
			this.cmbPriceController = NewComboBox("cmbPriceController", 144, 142, 240);
			this.lblQuantController = NewLabel("Mennyiségellenőr :", 8, 168);
			this.cmbQuantController = NewComboBox("cmbQuantController", 144, 168, 240);
			this.lblInvController = NewLabel("Utalás engedélyező :", 8, 194);
			this.cmbInvController = NewComboBox("cmbInvController", 144, 194, 240);
			this.lblRemark = NewLabel("Megjegyzés :", 8, 220);
			this.txtRemark = NewTextBox("txtRemark", 144, 220, 360, 255);
			this.tabOther.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblAgent, this.cmbAgent, this.lblExpensePartner, this.txtExpensePartner, this.btnExpensePartner,
				this.lnkExpensePartnerEnd, this.lblTPN, this.txtTPN, this.lblReturnDateNumber, this.txtReturnDateNumber,
				this.chkCommission, this.lblPriceController, this.cmbPriceController, this.lblQuantController,
				this.cmbQuantController, this.lblInvController, this.cmbInvController, this.lblRemark, this.txtRemark});
			this.tabOther.Name = "tabOther";
			this.tabOther.Text = "Egyéb";
			// 
			// tabInvoice
			// 
			this.chkEndRemarkTrans = NewCheckBox("chkEndRemarkTrans", "Átutalásos számla záró szövege", 16, 16);
			this.chkEndRemarkCash = NewCheckBox("chkEndRemarkCash", "Készpénzes számla záró szövege", 16, 42);
			this.chkEndRemarkCheck = NewCheckBox("chkEndRemarkCheck", "Csekkes és utánvétes számla záró szövege", 16, 68);
			this.chkInvoiceFooter1 = NewCheckBox("chkInvoiceFooter1", "Számla lábléc 1 (a beállított lábléc helyett)", 16, 110);
			this.chkInvoiceFooter2 = NewCheckBox("chkInvoiceFooter2", "Számla lábléc 2", 16, 136);
			this.chkInvoiceFooter3 = NewCheckBox("chkInvoiceFooter3", "Számla lábléc 3", 16, 162);
			this.chkInvoiceFooter4 = NewCheckBox("chkInvoiceFooter4", "Számla lábléc 4", 16, 188);
			this.tabInvoice.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.chkEndRemarkTrans, this.chkEndRemarkCash, this.chkEndRemarkCheck,
				this.chkInvoiceFooter1, this.chkInvoiceFooter2, this.chkInvoiceFooter3, this.chkInvoiceFooter4});
			this.tabInvoice.Name = "tabInvoice";
			this.tabInvoice.Text = "Számla";
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabBase);
			this.tabControl.Controls.Add(this.tabOther);
			this.tabControl.Controls.Add(this.tabInvoice);
			this.tabControl.Location = new System.Drawing.Point(4, 54);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(520, 278);
			this.tabControl.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(528, 48);
			this.panel1.TabIndex = 2;
			// 
			// btnSave
			// 
			this.btnSave.DefaultScheme = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(361, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Mentés";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(441, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			// 
			// frmPartnerEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(528, 384);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPartnerEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Partner";
			this.Load += new System.EventHandler(this.frmPartnerEdit_Load);
			this.tabControl.ResumeLayout(false);
			this.tabBase.ResumeLayout(false);
			this.tabOther.ResumeLayout(false);
			this.tabInvoice.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
