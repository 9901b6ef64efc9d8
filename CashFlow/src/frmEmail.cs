/*
 * Builds three checker notification messages (price, quantity, transfer) for one invoice and
 * queues each as an Outbox record; nothing here sends mail directly. Load calls RetrieveData,
 * which fills the body and subject boxes from Settings templates and invoice data, looks up each
 * checker through the seller partner, and locks sections that cannot or must not be sent. Each
 * send handler passes its current subject and body to SendEmail, which records the storno at most
 * once, reads per-role flags from the settings string and calls Outbox.Insert.
 * SendEmailsInSilentMode runs the same load-then-send-all path without showing the form.
 * RetrieveData must run before any send, because SendEmail reads the addresses, dates, invoice
 * number and settings string it stores.
 */
namespace CashFlow
{
	using System;
	using System.Drawing; 
	using System.Windows.Forms;
	using System.Data;
	using PinkieControls;
	using CrystalDecisions.CrystalReports.Engine;
	using System.Web;

	/// <summary>
	/// Prepares the checker notification e-mails for one invoice and queues them through Outbox.
	/// RetrieveData reads IsCostStorno, IsCheckDeclined and DeclinedString, so set them before the
	/// form loads or before SendEmailsInSilentMode is called. IsCostUpdate is read only when a
	/// message is queued.
	/// </summary>
	public class frmEmail : System.Windows.Forms.Form
	{
		/// <summary>
		/// Invoice key used by the invoice lookup, by Outbox.SetInvoiceStorno and Insert, and by
		/// every context-menu query.
		/// </summary>
		private System.Guid m_CurrentID;
		/// <summary>
		/// Keeps the DateTime default when the invoice has no accomplish date, and that default is
		/// what Insert receives.
		/// </summary>
		private System.DateTime m_accDate;
		/// <summary>
		/// Parsed from dRecordingDate, not the dCreationDate used for the [KD] placeholder.
		/// </summary>
		private System.DateTime m_createDate;
		/// <summary>
		/// Stays null when CurrentID is Guid.Empty, because the invoice block in RetrieveData is
		/// skipped.
		/// </summary>
		private string m_invNr;
		/// <summary>
		/// Flag string from the Email_CheckerSendSettings setting. SendEmail reads single
		/// characters up to index 14, so it must be at least 15 characters long.
		/// </summary>
		private string m_emailSettings;
		/// <summary>
		/// Set only when the partner has a price checker. Without one it stays null.
		/// </summary>
		private string m_priceChkEmailAddress;
		/// <summary>
		/// Same rule as the price address, for the partner's quantity checker.
		/// </summary>
		private string m_quantChkEmailAddress;
		/// <summary>
		/// Same rule as the price address, for the checker found through uInvControllerRef.
		/// </summary>
		private string m_transferChkEmailAddress;
		/// <summary>
		/// Gets the same placeholder substitutions as the three bodies, but is never shown. It only
		/// travels to every Outbox.Insert call.
		/// </summary>
		private string m_expiredMailText;
		/// <summary>
		/// Read in two places: RetrieveData adds the storno suffix and locks the sections, and
		/// SendEmail passes true as the storno flag to Insert.
		/// </summary>
		private bool m_IsCostStorno = false;
		private string m_DeclinedString = string.Empty;
		/// <summary>
		/// Has effect only when IsCostStorno is false, because the storno suffix takes precedence
		/// in RetrieveData.
		/// </summary>
		private bool m_IsCheckDeclined = false;
		/// <summary>
		/// Set once the invoice storno has been recorded. All three sends pass through SendEmail,
		/// and this flag keeps SetInvoiceStorno to at most one call per form.
		/// </summary>
		private bool m_IsStornoStored = false;
		/// <summary>
		/// Only makes SendEmail record the storno once. Unlike the other two flags, it neither
		/// locks sections nor changes the flag passed to Insert.
		/// </summary>
		private bool m_IsCostUpdate = false;
		public System.Guid CurrentID
		{
			get
			{
				return m_CurrentID;
			}
			set
			{
				m_CurrentID = value;
			}
		}
		public bool IsCostStorno
		{
			get
			{
				return m_IsCostStorno;
			}
			set
			{
				m_IsCostStorno = value;
			}
		}
		/// <summary>
		/// Appended to the subjects as it is, so it must carry its own separator.
		/// </summary>
		public string DeclinedString
		{
			get
			{
				return m_DeclinedString;
			}
			set
			{
				m_DeclinedString = value;
			}
		}
		public bool IsCheckDeclined
		{
			get
			{
				return m_IsCheckDeclined;
			}
			set
			{
				m_IsCheckDeclined = value;
			}
		}
		/// <summary>
		/// Can still be set after the form has loaded, as long as it is set before the first send.
		/// </summary>
		public bool IsCostUpdate
		{
			get
			{
				return m_IsCostUpdate;
			}
			set
			{
				m_IsCostUpdate = value;
			}
		}
		
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnCancel;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupRemark;
		private PinkieControls.ButtonXP btnSendAll;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// Body text for the price checker, filled from a template in RetrieveData and passed
		/// unchanged to SendEmail.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtPriceChkEmail;
		private CashFlow.Windows.Controls.McTextBox txtQuantChkEmail;
		private PinkieControls.ButtonXP btnPriceChkSend;
		private PinkieControls.ButtonXP btnQuantChkSend;
		private CashFlow.Windows.Controls.McTextBox txtAllowTransferMail;
		private PinkieControls.ButtonXP btnAllowTransferSend;
		private System.Windows.Forms.Label label3;
		private CashFlow.Windows.Controls.McTextBox txtPriceChkName;
		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.McTextBox txtPriceChkMail;
		private System.Windows.Forms.Label label2;
		private CashFlow.Windows.Controls.McTextBox txtQuantChkMail;
		private System.Windows.Forms.Label label4;
		private CashFlow.Windows.Controls.McTextBox txtQuantChkName;
		private System.Windows.Forms.Label label5;
		private CashFlow.Windows.Controls.McTextBox txtTransferChkMail;
		private System.Windows.Forms.Label label6;
		private CashFlow.Windows.Controls.McTextBox txtTransferChkName;
		/// <summary>
		/// Subject boxes carry the shared context menu. Their designer text is the base that
		/// RetrieveData extends.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtPriceChkEmailSubj;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private CashFlow.Windows.Controls.McTextBox txtQuantChkEmailSubj;
		private System.Windows.Forms.Label label9;
		private CashFlow.Windows.Controls.McTextBox txtAllowTransferMailSubj;
		/// <summary>
		/// Its six items each fetch one invoice column and insert it into the focused subject box.
		/// </summary>
		private System.Windows.Forms.ContextMenu cmCheckerMenu;
		private System.Windows.Forms.MenuItem mnuInsertPartnerData;
		private System.Windows.Forms.MenuItem mnuInsertInvNo;
		private System.Windows.Forms.MenuItem mnuInsertNetto;
		private System.Windows.Forms.MenuItem mnuInsertBrutto;
		private System.Windows.Forms.MenuItem mnuInsertCreateDate;
		private System.Windows.Forms.MenuItem mnuInsertDueDate;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The ID should belong to an existing invoice so that Load can fill the templates.
		/// Guid.Empty skips the invoice lookup but still applies the active-flag checks.
		/// </summary>
		public frmEmail(System.Guid ID)
		{
			// Load has not fired yet, so the caller can still set the flag properties between
			// construction and showing the form.
			InitializeComponent();
			m_CurrentID = ID;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the container releases the designer-created components. The controls are
			// disposed through the base call.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmEmail));
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnSendAll = new PinkieControls.ButtonXP();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.groupRemark = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtPriceChkEmailSubj = new CashFlow.Windows.Controls.McTextBox();
			this.cmCheckerMenu = new System.Windows.Forms.ContextMenu();
			this.mnuInsertPartnerData = new System.Windows.Forms.MenuItem();
			this.mnuInsertInvNo = new System.Windows.Forms.MenuItem();
			this.mnuInsertNetto = new System.Windows.Forms.MenuItem();
			this.mnuInsertBrutto = new System.Windows.Forms.MenuItem();
			this.mnuInsertCreateDate = new System.Windows.Forms.MenuItem();
			this.mnuInsertDueDate = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPriceChkMail = new CashFlow.Windows.Controls.McTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtPriceChkName = new CashFlow.Windows.Controls.McTextBox();
			this.txtPriceChkEmail = new CashFlow.Windows.Controls.McTextBox();
			this.btnPriceChkSend = new PinkieControls.ButtonXP();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtQuantChkEmail = new CashFlow.Windows.Controls.McTextBox();
			this.btnQuantChkSend = new PinkieControls.ButtonXP();
			this.label4 = new System.Windows.Forms.Label();
			this.txtQuantChkMail = new CashFlow.Windows.Controls.McTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtQuantChkName = new CashFlow.Windows.Controls.McTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtQuantChkEmailSubj = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.txtAllowTransferMail = new CashFlow.Windows.Controls.McTextBox();
			this.btnAllowTransferSend = new PinkieControls.ButtonXP();
			this.txtTransferChkName = new CashFlow.Windows.Controls.McTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtTransferChkMail = new CashFlow.Windows.Controls.McTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txtAllowTransferMailSubj = new CashFlow.Windows.Controls.McTextBox();
			this.panel1.SuspendLayout();
			this.groupRemark.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnSendAll);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 496);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(786, 40);
			this.panel1.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(672, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			this.btnCancel.Visible = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSendAll
			// 
			this.btnSendAll.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
			this.btnSendAll.DefaultScheme = true;
			this.btnSendAll.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSendAll.Hint = "";
			this.btnSendAll.Location = new System.Drawing.Point(16, 8);
			this.btnSendAll.Name = "btnSendAll";
			this.btnSendAll.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSendAll.Size = new System.Drawing.Size(112, 24);
			this.btnSendAll.TabIndex = 0;
			this.btnSendAll.Text = "Elküld mind && bezár";
			this.btnSendAll.Click += new System.EventHandler(this.btnSendAll_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox4.Location = new System.Drawing.Point(0, 492);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(786, 4);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			// 
			// groupRemark
			// 
			this.groupRemark.Controls.Add(this.label7);
			this.groupRemark.Controls.Add(this.txtPriceChkEmailSubj);
			this.groupRemark.Controls.Add(this.label1);
			this.groupRemark.Controls.Add(this.txtPriceChkMail);
			this.groupRemark.Controls.Add(this.label3);
			this.groupRemark.Controls.Add(this.txtPriceChkName);
			this.groupRemark.Controls.Add(this.txtPriceChkEmail);
			this.groupRemark.Controls.Add(this.btnPriceChkSend);
			this.groupRemark.Location = new System.Drawing.Point(8, 8);
			this.groupRemark.Name = "groupRemark";
			this.groupRemark.Size = new System.Drawing.Size(768, 160);
			this.groupRemark.TabIndex = 0;
			this.groupRemark.TabStop = false;
			this.groupRemark.Text = "Árellenőr email";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 16);
			this.label7.TabIndex = 16;
			this.label7.Text = "Levél tárgya:";
			// 
			// txtPriceChkEmailSubj
			// 
			this.txtPriceChkEmailSubj.AllowNull = true;
			this.txtPriceChkEmailSubj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPriceChkEmailSubj.ContextMenu = this.cmCheckerMenu;
			this.txtPriceChkEmailSubj.InvalidCharSet = "";
			this.txtPriceChkEmailSubj.Location = new System.Drawing.Point(88, 24);
			this.txtPriceChkEmailSubj.MaxLength = 150;
			this.txtPriceChkEmailSubj.Name = "txtPriceChkEmailSubj";
			this.txtPriceChkEmailSubj.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPriceChkEmailSubj.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPriceChkEmailSubj.Size = new System.Drawing.Size(496, 20);
			this.txtPriceChkEmailSubj.TabIndex = 0;
			this.txtPriceChkEmailSubj.Text = "Új költség árellenőrzésre";
			this.txtPriceChkEmailSubj.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPriceChkEmailSubj.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPriceChkEmailSubj.ValidationMask = "";
			this.txtPriceChkEmailSubj.ValidCharSet = "";
			// 
			// cmCheckerMenu
			// 
			this.cmCheckerMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuInsertPartnerData,
																						  this.mnuInsertInvNo,
																						  this.mnuInsertNetto,
																						  this.mnuInsertBrutto,
																						  this.mnuInsertCreateDate,
																						  this.mnuInsertDueDate});
			// 
			// mnuInsertPartnerData
			// 
			this.mnuInsertPartnerData.Index = 0;
			this.mnuInsertPartnerData.Text = "Partner neve";
			this.mnuInsertPartnerData.Click += new System.EventHandler(this.mnuInsertPartnerData_Click);
			// 
			// mnuInsertInvNo
			// 
			this.mnuInsertInvNo.Index = 1;
			this.mnuInsertInvNo.Text = "Bizonylatszám";
			this.mnuInsertInvNo.Click += new System.EventHandler(this.mnuInsertInvNo_Click);
			// 
			// mnuInsertNetto
			// 
			this.mnuInsertNetto.Index = 2;
			this.mnuInsertNetto.Text = "Nettó összeg";
			this.mnuInsertNetto.Click += new System.EventHandler(this.mnuInsertNetto_Click);
			// 
			// mnuInsertBrutto
			// 
			this.mnuInsertBrutto.Index = 3;
			this.mnuInsertBrutto.Text = "Bruttó összeg";
			this.mnuInsertBrutto.Click += new System.EventHandler(this.mnuInsertBrutto_Click);
			// 
			// mnuInsertCreateDate
			// 
			this.mnuInsertCreateDate.Index = 4;
			this.mnuInsertCreateDate.Text = "Kiállítás dátuma";
			this.mnuInsertCreateDate.Click += new System.EventHandler(this.mnuInsertCreateDate_Click);
			// 
			// mnuInsertDueDate
			// 
			this.mnuInsertDueDate.Index = 5;
			this.mnuInsertDueDate.Text = "Lejárat dátuma";
			this.mnuInsertDueDate.Click += new System.EventHandler(this.mnuInsertDueDate_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(592, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 14;
			this.label1.Text = "Árellenőr email-címe";
			// 
			// txtPriceChkMail
			// 
			this.txtPriceChkMail.AllowNull = true;
			this.txtPriceChkMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPriceChkMail.InvalidCharSet = "";
			this.txtPriceChkMail.Location = new System.Drawing.Point(592, 96);
			this.txtPriceChkMail.Name = "txtPriceChkMail";
			this.txtPriceChkMail.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPriceChkMail.ReadOnly = true;
			this.txtPriceChkMail.Size = new System.Drawing.Size(152, 20);
			this.txtPriceChkMail.TabIndex = 3;
			this.txtPriceChkMail.Text = "";
			this.txtPriceChkMail.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPriceChkMail.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPriceChkMail.ValidationMask = "";
			this.txtPriceChkMail.ValidCharSet = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(592, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "Árellenőr";
			// 
			// txtPriceChkName
			// 
			this.txtPriceChkName.AllowNull = true;
			this.txtPriceChkName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPriceChkName.InvalidCharSet = "";
			this.txtPriceChkName.Location = new System.Drawing.Point(592, 56);
			this.txtPriceChkName.Name = "txtPriceChkName";
			this.txtPriceChkName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPriceChkName.ReadOnly = true;
			this.txtPriceChkName.Size = new System.Drawing.Size(152, 20);
			this.txtPriceChkName.TabIndex = 2;
			this.txtPriceChkName.Text = "";
			this.txtPriceChkName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPriceChkName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPriceChkName.ValidationMask = "";
			this.txtPriceChkName.ValidCharSet = "";
			// 
			// txtPriceChkEmail
			// 
			this.txtPriceChkEmail.AllowNull = true;
			this.txtPriceChkEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPriceChkEmail.InvalidCharSet = "";
			this.txtPriceChkEmail.Location = new System.Drawing.Point(8, 48);
			this.txtPriceChkEmail.MaxLength = 1000;
			this.txtPriceChkEmail.Multiline = true;
			this.txtPriceChkEmail.Name = "txtPriceChkEmail";
			this.txtPriceChkEmail.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPriceChkEmail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPriceChkEmail.Size = new System.Drawing.Size(576, 104);
			this.txtPriceChkEmail.TabIndex = 1;
			this.txtPriceChkEmail.Text = "";
			this.txtPriceChkEmail.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPriceChkEmail.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPriceChkEmail.ValidationMask = "";
			this.txtPriceChkEmail.ValidCharSet = "";
			// 
			// btnPriceChkSend
			// 
			this.btnPriceChkSend.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
			this.btnPriceChkSend.DefaultScheme = true;
			this.btnPriceChkSend.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPriceChkSend.Hint = "";
			this.btnPriceChkSend.Location = new System.Drawing.Point(592, 128);
			this.btnPriceChkSend.Name = "btnPriceChkSend";
			this.btnPriceChkSend.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnPriceChkSend.Size = new System.Drawing.Size(88, 24);
			this.btnPriceChkSend.TabIndex = 4;
			this.btnPriceChkSend.Text = "Elküld";
			this.btnPriceChkSend.Click += new System.EventHandler(this.btnPriceChkSend_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtQuantChkEmail);
			this.groupBox1.Controls.Add(this.btnQuantChkSend);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtQuantChkMail);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtQuantChkName);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.txtQuantChkEmailSubj);
			this.groupBox1.Location = new System.Drawing.Point(8, 168);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(768, 160);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Mennyiségi ellenőr email";
			// 
			// txtQuantChkEmail
			// 
			this.txtQuantChkEmail.AllowNull = true;
			this.txtQuantChkEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtQuantChkEmail.InvalidCharSet = "";
			this.txtQuantChkEmail.Location = new System.Drawing.Point(8, 48);
			this.txtQuantChkEmail.MaxLength = 1000;
			this.txtQuantChkEmail.Multiline = true;
			this.txtQuantChkEmail.Name = "txtQuantChkEmail";
			this.txtQuantChkEmail.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtQuantChkEmail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtQuantChkEmail.Size = new System.Drawing.Size(576, 104);
			this.txtQuantChkEmail.TabIndex = 1;
			this.txtQuantChkEmail.Text = "";
			this.txtQuantChkEmail.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtQuantChkEmail.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtQuantChkEmail.ValidationMask = "";
			this.txtQuantChkEmail.ValidCharSet = "";
			// 
			// btnQuantChkSend
			// 
			this.btnQuantChkSend.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
			this.btnQuantChkSend.DefaultScheme = true;
			this.btnQuantChkSend.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnQuantChkSend.Hint = "";
			this.btnQuantChkSend.Location = new System.Drawing.Point(592, 128);
			this.btnQuantChkSend.Name = "btnQuantChkSend";
			this.btnQuantChkSend.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnQuantChkSend.Size = new System.Drawing.Size(88, 24);
			this.btnQuantChkSend.TabIndex = 4;
			this.btnQuantChkSend.Text = "Elküld";
			this.btnQuantChkSend.Click += new System.EventHandler(this.btnQuantChkSend_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(592, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(120, 16);
			this.label4.TabIndex = 16;
			this.label4.Text = "Mennyiségi ellenőr";
			// 
			// txtQuantChkMail
			// 
			this.txtQuantChkMail.AllowNull = true;
			this.txtQuantChkMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtQuantChkMail.InvalidCharSet = "";
			this.txtQuantChkMail.Location = new System.Drawing.Point(592, 96);
			this.txtQuantChkMail.Name = "txtQuantChkMail";
			this.txtQuantChkMail.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtQuantChkMail.ReadOnly = true;
			this.txtQuantChkMail.Size = new System.Drawing.Size(152, 20);
			this.txtQuantChkMail.TabIndex = 3;
			this.txtQuantChkMail.Text = "";
			this.txtQuantChkMail.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtQuantChkMail.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtQuantChkMail.ValidationMask = "";
			this.txtQuantChkMail.ValidCharSet = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(592, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 16);
			this.label2.TabIndex = 18;
			this.label2.Text = "Mennyiségi ellenőr email-címe";
			// 
			// txtQuantChkName
			// 
			this.txtQuantChkName.AllowNull = true;
			this.txtQuantChkName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtQuantChkName.InvalidCharSet = "";
			this.txtQuantChkName.Location = new System.Drawing.Point(592, 56);
			this.txtQuantChkName.Name = "txtQuantChkName";
			this.txtQuantChkName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtQuantChkName.ReadOnly = true;
			this.txtQuantChkName.Size = new System.Drawing.Size(152, 20);
			this.txtQuantChkName.TabIndex = 2;
			this.txtQuantChkName.Text = "";
			this.txtQuantChkName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtQuantChkName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtQuantChkName.ValidationMask = "";
			this.txtQuantChkName.ValidCharSet = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 16);
			this.label8.TabIndex = 18;
			this.label8.Text = "Levél tárgya:";
			// 
			// txtQuantChkEmailSubj
			// 
			this.txtQuantChkEmailSubj.AllowNull = true;
			this.txtQuantChkEmailSubj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtQuantChkEmailSubj.ContextMenu = this.cmCheckerMenu;
			this.txtQuantChkEmailSubj.InvalidCharSet = "";
			this.txtQuantChkEmailSubj.Location = new System.Drawing.Point(88, 24);
			this.txtQuantChkEmailSubj.MaxLength = 150;
			this.txtQuantChkEmailSubj.Name = "txtQuantChkEmailSubj";
			this.txtQuantChkEmailSubj.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtQuantChkEmailSubj.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtQuantChkEmailSubj.Size = new System.Drawing.Size(496, 20);
			this.txtQuantChkEmailSubj.TabIndex = 0;
			this.txtQuantChkEmailSubj.Text = "Új költség mennyiségi ellenőrzésre";
			this.txtQuantChkEmailSubj.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtQuantChkEmailSubj.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtQuantChkEmailSubj.ValidationMask = "";
			this.txtQuantChkEmailSubj.ValidCharSet = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.txtAllowTransferMail);
			this.groupBox2.Controls.Add(this.btnAllowTransferSend);
			this.groupBox2.Controls.Add(this.txtTransferChkName);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.txtTransferChkMail);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.txtAllowTransferMailSubj);
			this.groupBox2.Location = new System.Drawing.Point(8, 328);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(768, 160);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Utalás engedélyező email";
			// 
			// txtAllowTransferMail
			// 
			this.txtAllowTransferMail.AllowNull = true;
			this.txtAllowTransferMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAllowTransferMail.InvalidCharSet = "";
			this.txtAllowTransferMail.Location = new System.Drawing.Point(8, 48);
			this.txtAllowTransferMail.MaxLength = 1000;
			this.txtAllowTransferMail.Multiline = true;
			this.txtAllowTransferMail.Name = "txtAllowTransferMail";
			this.txtAllowTransferMail.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtAllowTransferMail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtAllowTransferMail.Size = new System.Drawing.Size(576, 104);
			this.txtAllowTransferMail.TabIndex = 1;
			this.txtAllowTransferMail.Text = "";
			this.txtAllowTransferMail.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtAllowTransferMail.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtAllowTransferMail.ValidationMask = "";
			this.txtAllowTransferMail.ValidCharSet = "";
			// 
			// btnAllowTransferSend
			// 
			this.btnAllowTransferSend.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
			this.btnAllowTransferSend.DefaultScheme = true;
			this.btnAllowTransferSend.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAllowTransferSend.Hint = "";
			this.btnAllowTransferSend.Location = new System.Drawing.Point(592, 128);
			this.btnAllowTransferSend.Name = "btnAllowTransferSend";
			this.btnAllowTransferSend.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnAllowTransferSend.Size = new System.Drawing.Size(88, 24);
			this.btnAllowTransferSend.TabIndex = 4;
			this.btnAllowTransferSend.Text = "Elküld";
			this.btnAllowTransferSend.Click += new System.EventHandler(this.btnAllowTransferSend_Click);
			// 
			// txtTransferChkName
			// 
			this.txtTransferChkName.AllowNull = true;
			this.txtTransferChkName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTransferChkName.InvalidCharSet = "";
			this.txtTransferChkName.Location = new System.Drawing.Point(592, 64);
			this.txtTransferChkName.Name = "txtTransferChkName";
			this.txtTransferChkName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtTransferChkName.ReadOnly = true;
			this.txtTransferChkName.Size = new System.Drawing.Size(152, 20);
			this.txtTransferChkName.TabIndex = 2;
			this.txtTransferChkName.Text = "";
			this.txtTransferChkName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtTransferChkName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtTransferChkName.ValidationMask = "";
			this.txtTransferChkName.ValidCharSet = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(592, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(144, 16);
			this.label5.TabIndex = 22;
			this.label5.Text = "Utalás ellenőr email-címe";
			// 
			// txtTransferChkMail
			// 
			this.txtTransferChkMail.AllowNull = true;
			this.txtTransferChkMail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTransferChkMail.InvalidCharSet = "";
			this.txtTransferChkMail.Location = new System.Drawing.Point(592, 104);
			this.txtTransferChkMail.Name = "txtTransferChkMail";
			this.txtTransferChkMail.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtTransferChkMail.ReadOnly = true;
			this.txtTransferChkMail.Size = new System.Drawing.Size(152, 20);
			this.txtTransferChkMail.TabIndex = 3;
			this.txtTransferChkMail.Text = "";
			this.txtTransferChkMail.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtTransferChkMail.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtTransferChkMail.ValidationMask = "";
			this.txtTransferChkMail.ValidCharSet = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(592, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 16);
			this.label6.TabIndex = 20;
			this.label6.Text = "Utalás ellenőr";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(72, 16);
			this.label9.TabIndex = 18;
			this.label9.Text = "Levél tárgya:";
			// 
			// txtAllowTransferMailSubj
			// 
			this.txtAllowTransferMailSubj.AllowNull = true;
			this.txtAllowTransferMailSubj.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAllowTransferMailSubj.ContextMenu = this.cmCheckerMenu;
			this.txtAllowTransferMailSubj.InvalidCharSet = "";
			this.txtAllowTransferMailSubj.Location = new System.Drawing.Point(88, 24);
			this.txtAllowTransferMailSubj.MaxLength = 150;
			this.txtAllowTransferMailSubj.Name = "txtAllowTransferMailSubj";
			this.txtAllowTransferMailSubj.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtAllowTransferMailSubj.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtAllowTransferMailSubj.Size = new System.Drawing.Size(496, 20);
			this.txtAllowTransferMailSubj.TabIndex = 0;
			this.txtAllowTransferMailSubj.Text = "Új költség utalási engedélyezésre";
			this.txtAllowTransferMailSubj.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtAllowTransferMailSubj.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtAllowTransferMailSubj.ValidationMask = "";
			this.txtAllowTransferMailSubj.ValidCharSet = "";
			// 
			// frmEmail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(786, 536);
			this.ControlBox = false;
			this.Controls.Add(this.groupRemark);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEmail";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "E-Mail küldése";
			this.Load += new System.EventHandler(this.frmEmail_Load);
			this.panel1.ResumeLayout(false);
			this.groupRemark.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region frmEmail_Load
		/// <summary>
		/// RetrieveData handles its own errors; this catch covers anything else raised during load.
		/// </summary>
		private void frmEmail_Load(object sender, System.EventArgs e)
		{
			try
			{
				// False means warning boxes are shown for every missing checker, missing address
				// and inactive section.
				RetrieveData(false);
			}
			catch (System.Exception ee)
			{
				// Setting DialogResult to None keeps a modal form open instead of closing it with
				// a result.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ee);
			}
		}
		#endregion

		#region RetrieveData
		/// <summary>
		/// Fills the three body templates and the expired-message text from Settings. It replaces
		/// [PA], [BS], [NO], [BO], [KD] and [LD] with the invoice's partner name, invoice number,
		/// net and gross sums, and creation and due dates. A section is disabled when the partner
		/// has no checker for it, when the checker has no e-mail address, or when its Active
		/// setting is not "1". Silent mode suppresses only the warning boxes; errors still go to
		/// ErrorHandler.
		/// </summary>
		private void RetrieveData(bool isSilentMode)
		{
			try
			{
				// The bodies get the raw templates first. Placeholders are replaced only when the
				// invoice row is found, so with Guid.Empty the bodies keep tokens such as [PA]
				// literally.
				txtPriceChkEmail.Text = Helpers.SQLOneValue("cValue", "Settings", "cName = 'Email_InvPriceContoller'");
				txtQuantChkEmail.Text = Helpers.SQLOneValue("cValue", "Settings", "cName = 'Email_InvQuantityContoller'");
				txtAllowTransferMail.Text = Helpers.SQLOneValue("cValue", "Settings", "cName = 'Email_InvContoller'");
				m_expiredMailText = Helpers.SQLOneValue("cValue", "Settings", "cName = 'Email_CostInvoiceDueMessage'");
				// Only the exact text "1" counts as active. A missing or different value disables
				// the section.
				bool bPrice = Helpers.SQLOneValue("cValue", "Settings", "cName = 'Email_InvPriceContoller_Active'") == "1" ? true : false;
				bool bQuant = Helpers.SQLOneValue("cValue", "Settings", "cName = 'Email_InvQuantityContoller_Active'") == "1" ? true : false;
				bool bTransfer = Helpers.SQLOneValue("cValue", "Settings", "cName = 'Email_InvContoller_Active'") == "1" ? true : false;
				// Loaded whether or not any section is active, because SendEmail indexes it on
				// every send.
				m_emailSettings = Helpers.SQLOneValue("cValue", "Settings", "cName = 'Email_CheckerSendSettings'");
				// With Guid.Empty the whole invoice block is skipped, so the invoice number and
				// both dates keep their defaults.
				if (CurrentID != Guid.Empty)
				{
					BusinessLogic.Invoice invoices = new CashFlow.BusinessLogic.Invoice();
					DataSet dsInvoice = new DataSet();
					// The DataSet returned by SelectByID replaces the empty one created on the
					// previous line.
					dsInvoice = invoices.SelectByID(CurrentID);
					if (dsInvoice.Tables.Count > 0 && dsInvoice.Tables[0].Rows.Count > 0)
					{
						// Replace swaps every occurrence. A template containing "[PA]" twice gets
						// the partner name twice.
						string sPartnerName = dsInvoice.Tables[0].Rows[0]["cSellerName"].ToString();
						txtPriceChkEmail.Text = txtPriceChkEmail.Text.Replace("[PA]", sPartnerName);
						txtQuantChkEmail.Text = txtQuantChkEmail.Text.Replace("[PA]", sPartnerName);
						txtAllowTransferMail.Text = txtAllowTransferMail.Text.Replace("[PA]", sPartnerName);
						m_expiredMailText = m_expiredMailText.Replace("[PA]", sPartnerName);
						string sInvNumber = dsInvoice.Tables[0].Rows[0]["cInvoiceNumber"].ToString();
						txtPriceChkEmail.Text = txtPriceChkEmail.Text.Replace("[BS]", sInvNumber);
						txtQuantChkEmail.Text = txtQuantChkEmail.Text.Replace("[BS]", sInvNumber);
						txtAllowTransferMail.Text = txtAllowTransferMail.Text.Replace("[BS]", sInvNumber);
						m_expiredMailText = m_expiredMailText.Replace("[BS]", sInvNumber);
						// The sums are inserted as the column values' ToString output, so
						// separators follow the current culture.
						string sNettoSum = dsInvoice.Tables[0].Rows[0]["nNettoSum"].ToString();
						txtPriceChkEmail.Text = txtPriceChkEmail.Text.Replace("[NO]", sNettoSum);
						txtQuantChkEmail.Text = txtQuantChkEmail.Text.Replace("[NO]", sNettoSum);
						txtAllowTransferMail.Text = txtAllowTransferMail.Text.Replace("[NO]", sNettoSum);
						m_expiredMailText = m_expiredMailText.Replace("[NO]", sNettoSum);
						string sBruttoSum = dsInvoice.Tables[0].Rows[0]["nBruttoSum"].ToString();
						txtPriceChkEmail.Text = txtPriceChkEmail.Text.Replace("[BO]", sBruttoSum);
						txtQuantChkEmail.Text = txtQuantChkEmail.Text.Replace("[BO]", sBruttoSum);
						txtAllowTransferMail.Text = txtAllowTransferMail.Text.Replace("[BO]", sBruttoSum);
						m_expiredMailText = m_expiredMailText.Replace("[BO]", sBruttoSum);
						// Keeps the first ten characters of the culture-formatted value. That is
						// the date part only where the format starts with a ten-character date. A
						// shorter value, such as an empty field, throws and lands in the catch
						// below.
						string sCreateDate = dsInvoice.Tables[0].Rows[0]["dCreationDate"].ToString().Substring(0,10);
						txtPriceChkEmail.Text = txtPriceChkEmail.Text.Replace("[KD]", sCreateDate);
						txtQuantChkEmail.Text = txtQuantChkEmail.Text.Replace("[KD]", sCreateDate);
						txtAllowTransferMail.Text = txtAllowTransferMail.Text.Replace("[KD]", sCreateDate);
						m_expiredMailText = m_expiredMailText.Replace("[KD]", sCreateDate);
						// Due date gets the same ten-character cut as the creation date.
						string sDueDate = dsInvoice.Tables[0].Rows[0]["dPaymentEndDate"].ToString().Substring(0,10);
						txtPriceChkEmail.Text = txtPriceChkEmail.Text.Replace("[LD]", sDueDate);
						txtQuantChkEmail.Text = txtQuantChkEmail.Text.Replace("[LD]", sDueDate);
						txtAllowTransferMail.Text = txtAllowTransferMail.Text.Replace("[LD]", sDueDate);
						m_expiredMailText = m_expiredMailText.Replace("[LD]", sDueDate);
						// An empty invoice number leaves the three subjects unchanged.
						string sInvNo = dsInvoice.Tables[0].Rows[0]["cInvoiceNumber"].ToString();
						if (sInvNo != string.Empty)
						{
							// Runs before the storno or declined suffix is added, giving subjects
							// like "Új költség árellenőrzésre - <number> - SZTORNÓZVA".
							this.txtPriceChkEmailSubj.Text += " - " + sInvNo;
							this.txtQuantChkEmailSubj.Text += " - " + sInvNo;
							this.txtAllowTransferMailSubj.Text += " - " + sInvNo;
						}
						// An empty value leaves the ID empty, so the checker lookup is skipped and
						// the checker fields stay blank.
						string sSellerPartnerID = dsInvoice.Tables[0].Rows[0]["uSellerPartnerID"].ToString();
						// A value that is not Guid text makes the Guid constructor throw. The
						// remaining load steps are then skipped and the catch below reports the
						// error.
						Guid uPartnerID = sSellerPartnerID == string.Empty ? System.Guid.Empty : new Guid(sSellerPartnerID);
						if (uPartnerID != System.Guid.Empty)
						{
							BusinessLogic.Partner partners = new CashFlow.BusinessLogic.Partner();
							DataSet dsPartner = new DataSet();
							dsPartner = partners.SelectByID(uPartnerID);
							// When the partner row is missing, none of the three sections is
							// changed here.
							if (dsPartner.Tables.Count > 0 && dsPartner.Tables[0].Rows.Count > 0)
							{
								// Each of the three roles follows the same steps. It reads the
								// partner's reference column, fetches the user's name and address
								// from [User], locks the section when the address is empty, and
								// otherwise shows the address.
								string partnerUserId = dsPartner.Tables[0].Rows[0]["uPriceControllerRef"].ToString();
								if (partnerUserId != string.Empty && partnerUserId != null)
								{
									// Name and address come from two separate lookups on the same
									// user ID.
									txtPriceChkName.Text = 
										Helpers.SQLOneValue("cUserName", "[User]", "uID = '" + partnerUserId + "'");
									m_priceChkEmailAddress = 
										Helpers.SQLOneValue("cUserEmail", "[User]", "uID = '" + partnerUserId + "'");
									// The read-only address box stays blank in this case, and the
									// checker name is still shown.
									if(m_priceChkEmailAddress == string.Empty)
									{
										if(!isSilentMode) MessageBox.Show("Az árellenőr email-címe nincs kitöltve!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										txtPriceChkEmail.ReadOnly = true;
										txtPriceChkEmailSubj.ReadOnly = true;
										btnPriceChkSend.Enabled = false;
									}
									else txtPriceChkMail.Text = m_priceChkEmailAddress;
								}
								else
								{
									if(!isSilentMode) MessageBox.Show("A partnerhez nincs beállítva árellenőr!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
									txtPriceChkEmail.ReadOnly = true;
									txtPriceChkEmailSubj.ReadOnly = true;
									btnPriceChkSend.Enabled = false;
								}
								// The same variable is reused for the quantity checker's
								// reference.
								partnerUserId = dsPartner.Tables[0].Rows[0]["uQuantControllerRef"].ToString();
								if (partnerUserId != string.Empty && partnerUserId != null)
								{
									txtQuantChkName.Text = 
										Helpers.SQLOneValue("cUserName", "[User]", "uID = '" + partnerUserId + "'");
									m_quantChkEmailAddress = 
										Helpers.SQLOneValue("cUserEmail", "[User]", "uID = '" + partnerUserId + "'");
									if(m_quantChkEmailAddress == string.Empty)
									{
										if(!isSilentMode) MessageBox.Show("A mennyiségi ellenőr email-címe nincs kitöltve!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										txtQuantChkEmail.ReadOnly = true;
										txtQuantChkEmailSubj.ReadOnly = true;
										btnQuantChkSend.Enabled = false;
									}
									else txtQuantChkMail.Text = m_quantChkEmailAddress;
								}
								else
								{
									if(!isSilentMode) MessageBox.Show("A partnerhez nincs beállítva mennyiségi ellenőr!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
									txtQuantChkEmail.ReadOnly = true;
									txtQuantChkEmailSubj.ReadOnly = true;
									btnQuantChkSend.Enabled = false;
								}
								// The transfer section takes its checker from uInvControllerRef.
								partnerUserId = dsPartner.Tables[0].Rows[0]["uInvControllerRef"].ToString();
								if (partnerUserId != string.Empty && partnerUserId != null)
								{
									txtTransferChkName.Text = 
										Helpers.SQLOneValue("cUserName", "[User]", "uID = '" + partnerUserId + "'");
									m_transferChkEmailAddress = 
										Helpers.SQLOneValue("cUserEmail", "[User]", "uID = '" + partnerUserId + "'");
									if(m_transferChkEmailAddress == string.Empty)
									{
										if(!isSilentMode) MessageBox.Show("A számla ellenőr email-címe nincs kitöltve!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
										txtAllowTransferMail.ReadOnly = true;
										txtAllowTransferMailSubj.ReadOnly = true;
										btnAllowTransferSend.Enabled = false;
									}
									else txtTransferChkMail.Text = m_transferChkEmailAddress;
								}
								else
								{
									if(!isSilentMode) MessageBox.Show("A partnerhez nincs beállítva utalás ellenőr!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
									txtAllowTransferMail.ReadOnly = true;
									txtAllowTransferMailSubj.ReadOnly = true;
									btnAllowTransferSend.Enabled = false;
								}
							}
						}
					}
					// These read row 0 outside the row-count check above, so they need the invoice
					// row to exist. Otherwise the exception is handled by the catch below.
					string sAccDate = dsInvoice.Tables[0].Rows[0]["dAccomplishDate"].ToString();
					// An empty value leaves m_accDate at its default.
					if (sAccDate != string.Empty) m_accDate = Convert.ToDateTime(sAccDate);
					// The first ten characters are parsed with Convert.ToDateTime under the
					// current culture, which drops any time part of the stored value.
					m_createDate = Convert.ToDateTime(dsInvoice.Tables[0].Rows[0]["dRecordingDate"].ToString().Substring(0,10));
					m_invNr = dsInvoice.Tables[0].Rows[0]["cInvoiceNumber"].ToString();
				}
				// These checks run after the checker lookup, so an inactive section stays disabled
				// even when a checker address was found.
				if(!bPrice) 
				{
					// Silent mode still locks the section. It only skips the box.
					if(!isSilentMode) MessageBox.Show("Az árellenőr e-mail küldés inaktív!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtPriceChkEmail.ReadOnly = true;
					txtPriceChkEmailSubj.ReadOnly = true;
					btnPriceChkSend.Enabled = false;
				}
				if(!bQuant) 
				{
					if(!isSilentMode) MessageBox.Show("A mennyiségi ellenőr e-mail küldés inaktív!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtQuantChkEmail.ReadOnly = true;
					txtQuantChkEmailSubj.ReadOnly = true;
					btnQuantChkSend.Enabled = false;
				}
				if(!bTransfer) 
				{
					if(!isSilentMode) MessageBox.Show("A számla engedélyező e-mail küldés inaktív!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtAllowTransferMail.ReadOnly = true;
					txtAllowTransferMailSubj.ReadOnly = true;
					btnAllowTransferSend.Enabled = false;
				}
				// In storno or declined mode every section is locked. The messages can then only
				// go out through btnSendAll, which sends all three regardless of the disabled
				// state.
				if (m_IsCostStorno || m_IsCheckDeclined)
				{
					// When both flags are set, only the storno suffix is added and DeclinedString
					// is ignored.
					if (m_IsCostStorno) //Költségnél sztornózáskor
					{
						txtPriceChkEmailSubj.Text += " - SZTORNÓZVA";
						txtQuantChkEmailSubj.Text += " - SZTORNÓZVA";
						txtAllowTransferMailSubj.Text += " - SZTORNÓZVA";
					}
					else //Számlánál indoklással visszadobásnál
					{
						// The text is appended with no separator of its own.
						txtPriceChkEmailSubj.Text += m_DeclinedString;
						txtQuantChkEmailSubj.Text += m_DeclinedString;
						txtAllowTransferMailSubj.Text += m_DeclinedString;
					}
					//Letiltja a többi email küldését
					txtPriceChkEmail.ReadOnly = true;
					txtPriceChkEmailSubj.ReadOnly = true;
					btnPriceChkSend.Enabled = false;
					txtQuantChkEmail.ReadOnly = true;
					txtQuantChkEmailSubj.ReadOnly = true;
					btnQuantChkSend.Enabled = false;
					txtAllowTransferMail.ReadOnly = true;
					txtAllowTransferMailSubj.ReadOnly = true;
					btnAllowTransferSend.Enabled = false;
					//A SENDALL lesz aktiv
					btnSendAll.Enabled = true;
				}
				// Runs after every load that reaches this point, including silent mode, where the
				// form is never shown.
				btnSendAll.Focus();
			}
			catch (System.Exception e)
			{
				// Any exception leaves the remaining load steps undone, for example the
				// inactive-section locks that follow the invoice block.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", e);
			}
		}
		#endregion

		#region btnSendAll_Click
		/// <summary>
		/// Normal mode sends only the sections still enabled, skipping any already sent or
		/// disabled. Storno and declined mode calls all three handlers unconditionally, because
		/// RetrieveData has disabled every button. Each handler catches its own errors, so one
		/// failed send does not stop the others, and the form still closes with OK.
		/// </summary>
		private void btnSendAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Each send handler disables its own button, so Enabled marks a section that has
				// not been sent. If the price message was already sent and the quantity section
				// was locked for a missing checker, only the transfer handler runs here.
				if (!m_IsCostStorno && !m_IsCheckDeclined) //nem ha sztornózás vagy elvetett számla
				{
					if (btnPriceChkSend.Enabled) btnPriceChkSend_Click(null, null);
					if (btnQuantChkSend.Enabled) btnQuantChkSend_Click(null, null);
					if (btnAllowTransferSend.Enabled) btnAllowTransferSend_Click(null, null);
				}
				else //igen ha sztornózás vagy elvetett számla
				{
					// Fixed order: price, quantity, then transfer. The first of these to reach
					// SendEmail records the storno.
					btnPriceChkSend_Click(null, null);
					btnQuantChkSend_Click(null, null);
					btnAllowTransferSend_Click(null, null);
				}
				// OK is returned even if a handler showed an error, because handlers do not
				// rethrow.
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
			catch (System.Exception ee)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ee);
				// The form is closed here too, with DialogResult left at None.
				this.Close();
			}
		}
		#endregion

		#region btnPriceChkSend_Click
		private void btnPriceChkSend_Click(object sender, System.EventArgs e)
		{
			try
			{				
				// Sends whatever the boxes hold now, including user edits and menu insertions.
				SendEmail(m_priceChkEmailAddress, this.txtPriceChkEmailSubj.Text, this.txtPriceChkEmail.Text, "PRICE");
				// SendEmail reports its own errors and returns false. The result is not read, so
				// the section is locked either way, which keeps a second click from queuing the
				// message twice.
				txtPriceChkEmail.ReadOnly = true;
				txtPriceChkEmailSubj.ReadOnly = true;
				btnPriceChkSend.Enabled = false;
			}
			catch (System.Exception ee)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ee);
			}
		}
		#endregion

		#region btnQuantChkSend_Click
		private void btnQuantChkSend_Click(object sender, System.EventArgs e)
		{
			try
			{				
				// Same steps as the price handler, tagged "QUANT".
				SendEmail(m_quantChkEmailAddress, this.txtQuantChkEmailSubj.Text, this.txtQuantChkEmail.Text, "QUANT");
				txtQuantChkEmail.ReadOnly = true;
				txtQuantChkEmailSubj.ReadOnly = true;
				btnQuantChkSend.Enabled = false;
			}
			catch (System.Exception ee)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ee);
			}
		}
		#endregion

		#region btnAllowTransferSend_Click
		private void btnAllowTransferSend_Click(object sender, System.EventArgs e)
		{
			try
			{				
				// Same steps as the price handler, tagged "INVTR" and using the transfer checker's
				// address.
				SendEmail(m_transferChkEmailAddress, this.txtAllowTransferMailSubj.Text, this.txtAllowTransferMail.Text, "INVTR");
				txtAllowTransferMail.ReadOnly = true;
				txtAllowTransferMailSubj.ReadOnly = true;
				btnAllowTransferSend.Enabled = false;
			}
			catch (System.Exception ee)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ee);
			}
		}
		#endregion

		#region btnCancel_Click
		/// <summary>
		/// The button is hidden in the designer. When shown, confirming returns Abort and drops the
		/// unsent messages.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{				
				// Only Yes closes the form. No leaves it open with all unsent sections untouched.
				if(MessageBox.Show("Az el nem küldött email-ek elvesznek. Biztos, hogy bezárja az ablakot?",
					"Kérdés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// Abort lets the caller tell a deliberate close apart from OK after sending.
					this.DialogResult = DialogResult.Abort;
					this.Close();
				}
			}
			catch (System.Exception ee)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ee);
			}
		}
		#endregion

		#region SendEmailsInSilentMode
		/// <summary>
		/// Runs the load and send steps without showing the form. RetrieveData and the send
		/// handlers catch their own exceptions, so a failed send still returns true. False comes
		/// only from an exception that escapes them.
		/// </summary>
		public bool SendEmailsInSilentMode()
		{
			// The form is not shown, so Load never fires and RetrieveData is called directly here.
			// The flag properties must therefore be set before this call.
			try
			{
				//Retrieve data in silent mode
				RetrieveData(true);
				//Send the emails
				btnSendAll_Click(null,null);
				// Reached once both calls return, whatever each send inside them reported.
				return true;
			}
			catch (System.Exception ee)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ee);
				return false;
			}
		}
		#endregion

		#region SendEmail
		/// <summary>
		/// Queues one message for the checker role named by contType ("PRICE", "QUANT" or "INVTR").
		/// The bool after contType in Insert is true for storno or declined invoices. Returns false
		/// after showing any error.
		/// </summary>
		private bool SendEmail(string emailAddress, string emailSubj, string emailText, string contType)
		{
			try
			{
				// A new Outbox instance is created for each message.
				BusinessLogic.Outbox outs = new CashFlow.BusinessLogic.Outbox();
				// Records the storno before the first insert when the invoice is cancelled,
				// declined or updated. The flag stops later sends from the same form from
				// recording it again. If SetInvoiceStorno throws, nothing is queued and the flag
				// stays false, so the next send tries again.
				if ((!m_IsStornoStored && (m_IsCostStorno || m_IsCheckDeclined)) || (m_IsCostUpdate && !m_IsStornoStored))
				{
					// The flag is set only after the call returns, so a throwing call leaves the
					// storno unrecorded.
					outs.SetInvoiceStorno(m_CurrentID);
					m_IsStornoStored = true;
				}
				//Check if email might be sent
				bool bPrice = true;
				bool bQuant = true;
				bool bTransfer = true;
				bool bExpired = true;
				// The settings string is read as four groups of four characters: the price,
				// quantity, transfer and expired flags. The position inside each group depends on
				// the sender: 0 for price, 1 for quantity, 2 for transfer. For "QUANT" the flags
				// come from indexes 1, 5, 9 and 13. Any other contType leaves all four true.
				if (contType == "PRICE")
				{
					// Example with settings "100000001000100": PRICE reads indexes 0, 4, 8 and 12,
					// which gives price true, quantity false, transfer true and expired true. The
					// fourth character of each group is never read.
					bPrice = m_emailSettings[0] == '1' ? true : false;
					bQuant = m_emailSettings[4] == '1' ? true : false;
					bTransfer = m_emailSettings[8] == '1' ? true : false;
					bExpired = m_emailSettings[12] == '1' ? true : false;
				}
				if (contType == "QUANT")
				{
					// With the same settings "100000001000100", QUANT reads indexes 1, 5, 9 and
					// 13, all '0', so all four flags are false.
					bPrice = m_emailSettings[1] == '1' ? true : false;
					bQuant = m_emailSettings[5] == '1' ? true : false;
					bTransfer = m_emailSettings[9] == '1' ? true : false;
					bExpired = m_emailSettings[13] == '1' ? true : false;
				}
				if (contType == "INVTR")
				{
					bPrice = m_emailSettings[2] == '1' ? true : false;
					bQuant = m_emailSettings[6] == '1' ? true : false;
					bTransfer = m_emailSettings[10] == '1' ? true : false;
					bExpired = m_emailSettings[14] == '1' ? true : false;
				}
				//Insert the new record
				if (m_IsCheckDeclined || m_IsCostStorno) //Storno or declined invoice
					outs.Insert(emailAddress, emailSubj, emailText, m_expiredMailText, CurrentID, m_invNr, m_createDate, m_accDate, 
						new Guid(Helpers.actUser.UserID), contType, true, bPrice, bQuant, bTransfer, bExpired);
				else
					outs.Insert(emailAddress, emailSubj, emailText, m_expiredMailText, CurrentID, m_invNr, m_createDate, m_accDate, 
						new Guid(Helpers.actUser.UserID), contType, false, bPrice, bQuant, bTransfer, bExpired);
				// The caller's send handler ignores this result.
				return true;
			}
			catch (System.Exception e)
			{
				// Errors are shown here and not rethrown, so callers cannot see them except
				// through the return value.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", e);
				return false;
			}			
		}
		#endregion

		#region mnuInsertPartnerData_Click
		/// <summary>
		/// Each insert item reads the value straight from the Invoice row at click time, not from
		/// the values loaded in RetrieveData.
		/// </summary>
		private void mnuInsertPartnerData_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Queries the Invoice table on each click, so the inserted value reflects the
				// database at that moment.
				string pn = 
					Helpers.SQLOneValue("cSellerName", "Invoice", "uID='" + this.m_CurrentID.ToString() + "'");
				// Goes into whichever subject box has focus, at the caret.
				InsertCheckerMailFields(pn);

			}	
			catch (System.Exception ee)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ee);
			}
		}
		#endregion
		
		#region mnuInsertInvNo_Click
		private void mnuInsertInvNo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Invoice number is inserted as stored, with no separator added.
				string pn = 
					Helpers.SQLOneValue("cInvoiceNumber", "Invoice", "uID='" + this.m_CurrentID.ToString() + "'");
				InsertCheckerMailFields(pn);

			}	
			catch (System.Exception ee)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ee);
			}
		}
		#endregion

		#region mnuInsertNetto_Click
		private void mnuInsertNetto_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The net sum is inserted as the text the lookup returns.
				string pn = 
					Helpers.SQLOneValue("nNettoSum", "Invoice", "uID='" + this.m_CurrentID.ToString() + "'");
				InsertCheckerMailFields(pn);

			}	
			catch (System.Exception ee)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ee);
			}
		}
		#endregion

		#region mnuInsertBrutto_Click
		private void mnuInsertBrutto_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The gross sum follows the same path as the net sum.
				string pn = 
					Helpers.SQLOneValue("nBruttoSum", "Invoice", "uID='" + this.m_CurrentID.ToString() + "'");
				InsertCheckerMailFields(pn);

			}	
			catch (System.Exception ee)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ee);
			}
		}
		#endregion

		#region mnuInsertCreateDate_Click
		private void mnuInsertCreateDate_Click(object sender, System.EventArgs e)
		{
			try
			{
				string pn = 
					Helpers.SQLOneValue("dCreationDate", "Invoice", "uID='" + this.m_CurrentID.ToString() + "'");
				// Same ten-character cut as in RetrieveData. An empty value throws and is reported
				// by the catch.
				InsertCheckerMailFields(pn.Substring(0, 10));

			}	
			catch (System.Exception ee)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ee);
			}
		}
		#endregion

		#region mnuInsertDueDate_Click
		private void mnuInsertDueDate_Click(object sender, System.EventArgs e)
		{
			try
			{
				string pn = 
					Helpers.SQLOneValue("dPaymentEndDate", "Invoice", "uID='" + this.m_CurrentID.ToString() + "'");
				// Same ten-character cut as the creation date. A value shorter than ten characters
				// throws, and the catch reports it.
				InsertCheckerMailFields(pn.Substring(0, 10));

			}	
			catch (System.Exception ee)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ee);
			}
		}
		#endregion

		#region InsertCheckerMailFields
		/// <summary>
		/// The menu is attached only to the three subject boxes, so the text goes in at the caret
		/// of whichever subject box has focus. Any selected text is kept, and nothing happens if no
		/// subject box is focused.
		/// </summary>
		private void InsertCheckerMailFields(string fieldText)
		{
			try
			{
				// The three checks are independent, but only one control can have focus, so at
				// most one box changes.
				if (txtPriceChkEmailSubj.Focused)
					txtPriceChkEmailSubj.Text = txtPriceChkEmailSubj.Text.Insert(txtPriceChkEmailSubj.SelectionStart, fieldText);
				if (txtQuantChkEmailSubj.Focused)
					txtQuantChkEmailSubj.Text = txtQuantChkEmailSubj.Text.Insert(txtQuantChkEmailSubj.SelectionStart, fieldText);
				if (txtAllowTransferMailSubj.Focused)
					txtAllowTransferMailSubj.Text = txtAllowTransferMailSubj.Text.Insert(txtAllowTransferMailSubj.SelectionStart, fieldText);
			}	
			catch (System.Exception e)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", e);
			}
		}
		#endregion

	}
}
