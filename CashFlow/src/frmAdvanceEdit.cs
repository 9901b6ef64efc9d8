/*
 * Shows a dialog that records one cash-point entry: an advance, an advance repayment, an income or
 * an expense. The caller sets the mode flags and CashPointDate through write-only properties,
 * shows the dialog, and reads CashPointID after it returns OK. Load picks the captions and the
 * visible panels from the flags and, in repayment mode, fills the advance combo. The picker
 * buttons and the advance combo fill the private ID fields and text boxes, and btnSave_Click
 * checks the input and sends everything to CashPoint.SaveAdvance.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmAdvanceEdit.
	/// </summary>
	public partial class frmAdvanceEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Raised only during Load; cmbAdvance_SelectedValueChanged returns at once while it is
		/// set, so filling the combo does not start an advance lookup.
		/// </summary>
		private bool		m_Updating = false;
		/// <summary>
		/// Stays Guid.Empty until btnPartner_Click or an advance lookup sets it, and is passed to
		/// SaveAdvance as it is, even when empty.
		/// </summary>
		private System.Guid	m_PartnerID = System.Guid.Empty;
		/// <summary>
		/// Set by buttonXP1_Click or copied from the chosen advance; like the partner ID it may
		/// still be Guid.Empty when saved.
		/// </summary>
		private System.Guid	m_AtvevoID = System.Guid.Empty;
		/// <summary>
		/// Mode flags set only through the setters below; Load and btnSave_Click both read them,
		/// and SaveAdvance receives all four.
		/// </summary>
		private bool		m_IsAdvance = false;
		private bool		m_IsAdvanceReturn = false;
		private bool		m_IsInCash = false;
		private bool		m_IsFFType = false;
		/// <summary>
		/// Empty means no advance is chosen; btnSave_Click refuses a repayment while it is empty.
		/// </summary>
		private System.Guid	m_AdvanceID = System.Guid.Empty;
		/// <summary>
		/// Holds the ID that SaveAdvance returns; it keeps its earlier value if saving throws.
		/// </summary>
		private System.Guid	m_CashPointID = System.Guid.Empty;
		/// <summary>
		/// The caller's cash-point day, sent to SaveAdvance next to the picker's own date and never
		/// shown on the form.
		/// </summary>
		private System.DateTime	m_CashPointDate;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnSave;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite;
		private System.Windows.Forms.Panel pnlBottom;
		private System.Windows.Forms.Panel pnlDataTop;
		private System.Windows.Forms.Panel pnlDataBottom;
		private System.Windows.Forms.Label label3;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private System.Windows.Forms.Label label2;
		private CashFlow.Windows.Controls.McTextBox txtBrutto;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPartner;
		private System.Windows.Forms.Label lblPartner;
		private PinkieControls.ButtonXP btnPartner;
		private System.Windows.Forms.Label labFF;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtBiz;
		private System.Windows.Forms.Label labAtvevo;
		private System.Windows.Forms.TextBox txtAtvevo;
		private PinkieControls.ButtonXP buttonXP1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtSzemIg;
		private PinkieControls.ButtonXP btnAdvance;
		private CashFlow.Windows.Controls.TextComboBox cmbAdvance;
		private System.Windows.Forms.Label labAdvance;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAdvanceEdit()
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
				if(components != null)
				{
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAdvanceEdit));
			this.infoBarLite = new CashFlow.Windows.Controls.InfoBarLite();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.labFF = new System.Windows.Forms.Label();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnSave = new PinkieControls.ButtonXP();
			this.pnlDataTop = new System.Windows.Forms.Panel();
			this.btnAdvance = new PinkieControls.ButtonXP();
			this.cmbAdvance = new CashFlow.Windows.Controls.TextComboBox();
			this.labAdvance = new System.Windows.Forms.Label();
			this.pnlDataBottom = new System.Windows.Forms.Panel();
			this.txtBiz = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtBrutto = new CashFlow.Windows.Controls.McTextBox();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPartner = new System.Windows.Forms.TextBox();
			this.lblPartner = new System.Windows.Forms.Label();
			this.btnPartner = new PinkieControls.ButtonXP();
			this.labAtvevo = new System.Windows.Forms.Label();
			this.txtAtvevo = new System.Windows.Forms.TextBox();
			this.buttonXP1 = new PinkieControls.ButtonXP();
			this.label7 = new System.Windows.Forms.Label();
			this.txtSzemIg = new System.Windows.Forms.TextBox();
			this.pnlBottom.SuspendLayout();
			this.pnlDataTop.SuspendLayout();
			this.pnlDataBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBarLite
			// 
			this.infoBarLite.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBarLite.BackStyle = CashFlow.Windows.Controls.BackStyle.SolidColor;
			this.infoBarLite.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite.Image")));
			this.infoBarLite.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.RightMiddle;
			this.infoBarLite.ImageOffsetX = 2;
			this.infoBarLite.ImageOffsetY = 0;
			this.infoBarLite.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite.Name = "infoBarLite";
			this.infoBarLite.Size = new System.Drawing.Size(418, 48);
			this.infoBarLite.TabIndex = 0;
			this.infoBarLite.TabStop = false;
			this.infoBarLite.Text1 = "Előlegek rögzítése";
			this.infoBarLite.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text1OffsetX = 0;
			this.infoBarLite.Text1OffsetY = 0;
			this.infoBarLite.Text2 = "Új előleg felvétele";
			this.infoBarLite.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite.Text2OffsetX = 20;
			this.infoBarLite.Text2OffsetY = 0;
			// 
			// pnlBottom
			// 
			this.pnlBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBottom.Controls.Add(this.labFF);
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnSave);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 303);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(418, 48);
			this.pnlBottom.TabIndex = 3;
			// 
			// labFF
			// 
			this.labFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labFF.ForeColor = System.Drawing.Color.Red;
			this.labFF.Location = new System.Drawing.Point(223, 16);
			this.labFF.Name = "labFF";
			this.labFF.Size = new System.Drawing.Size(19, 14);
			this.labFF.TabIndex = 2;
			this.labFF.Text = "FF";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(332, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSave.DefaultScheme = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Hint = "";
			this.btnSave.Location = new System.Drawing.Point(244, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Mentés";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// pnlDataTop
			// 
			this.pnlDataTop.Controls.Add(this.btnAdvance);
			this.pnlDataTop.Controls.Add(this.cmbAdvance);
			this.pnlDataTop.Controls.Add(this.labAdvance);
			this.pnlDataTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDataTop.Location = new System.Drawing.Point(0, 48);
			this.pnlDataTop.Name = "pnlDataTop";
			this.pnlDataTop.Size = new System.Drawing.Size(418, 40);
			this.pnlDataTop.TabIndex = 1;
			// 
			// btnAdvance
			// 
			this.btnAdvance.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnAdvance.DefaultScheme = true;
			this.btnAdvance.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAdvance.Hint = "";
			this.btnAdvance.Location = new System.Drawing.Point(377, 10);
			this.btnAdvance.Name = "btnAdvance";
			this.btnAdvance.Size = new System.Drawing.Size(24, 24);
			this.btnAdvance.TabIndex = 14;
			this.btnAdvance.Text = "...";
			this.btnAdvance.Click += new System.EventHandler(this.btnAdvance_Click);
			// 
			// cmbAdvance
			// 
			this.cmbAdvance.AllowNull = true;
			this.cmbAdvance.BreakSort = false;
			this.cmbAdvance.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbAdvance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAdvance.Location = new System.Drawing.Point(84, 12);
			this.cmbAdvance.Name = "cmbAdvance";
			this.cmbAdvance.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbAdvance.Size = new System.Drawing.Size(286, 21);
			this.cmbAdvance.TabIndex = 13;
			this.cmbAdvance.ToolBarUse = false;
			this.cmbAdvance.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbAdvance.SelectedValueChanged += new System.EventHandler(this.cmbAdvance_SelectedValueChanged);
			// 
			// labAdvance
			// 
			this.labAdvance.ForeColor = System.Drawing.Color.Black;
			this.labAdvance.Location = new System.Drawing.Point(12, 14);
			this.labAdvance.Name = "labAdvance";
			this.labAdvance.Size = new System.Drawing.Size(48, 16);
			this.labAdvance.TabIndex = 12;
			this.labAdvance.Text = "Előleg :";
			// 
			// pnlDataBottom
			// 
			this.pnlDataBottom.Controls.Add(this.txtSzemIg);
			this.pnlDataBottom.Controls.Add(this.label7);
			this.pnlDataBottom.Controls.Add(this.buttonXP1);
			this.pnlDataBottom.Controls.Add(this.txtAtvevo);
			this.pnlDataBottom.Controls.Add(this.labAtvevo);
			this.pnlDataBottom.Controls.Add(this.txtBiz);
			this.pnlDataBottom.Controls.Add(this.label5);
			this.pnlDataBottom.Controls.Add(this.label3);
			this.pnlDataBottom.Controls.Add(this.txtRemark);
			this.pnlDataBottom.Controls.Add(this.label2);
			this.pnlDataBottom.Controls.Add(this.txtBrutto);
			this.pnlDataBottom.Controls.Add(this.dtpDate);
			this.pnlDataBottom.Controls.Add(this.label1);
			this.pnlDataBottom.Controls.Add(this.txtPartner);
			this.pnlDataBottom.Controls.Add(this.lblPartner);
			this.pnlDataBottom.Controls.Add(this.btnPartner);
			this.pnlDataBottom.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlDataBottom.Location = new System.Drawing.Point(0, 88);
			this.pnlDataBottom.Name = "pnlDataBottom";
			this.pnlDataBottom.Size = new System.Drawing.Size(418, 214);
			this.pnlDataBottom.TabIndex = 2;
			// 
			// txtBiz
			// 
			this.txtBiz.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtBiz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBiz.Location = new System.Drawing.Point(84, 72);
			this.txtBiz.Name = "txtBiz";
			this.txtBiz.Size = new System.Drawing.Size(286, 20);
			this.txtBiz.TabIndex = 7;
			this.txtBiz.Text = "";
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(12, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "Alapbizonylat :";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(12, 168);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Megjegyzés :";
			// 
			// txtRemark
			// 
			this.txtRemark.AllowNull = true;
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.InvalidCharSet = "";
			this.txtRemark.Location = new System.Drawing.Point(84, 168);
			this.txtRemark.MaxLength = 250;
			this.txtRemark.Multiline = true;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtRemark.Size = new System.Drawing.Size(312, 40);
			this.txtRemark.TabIndex = 11;
			this.txtRemark.Text = "";
			this.txtRemark.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtRemark.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtRemark.ValidationMask = "";
			this.txtRemark.ValidCharSet = "";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(215, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Végösszeg :";
			// 
			// txtBrutto
			// 
			this.txtBrutto.AllowNull = false;
			this.txtBrutto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBrutto.InvalidCharSet = "";
			this.txtBrutto.Location = new System.Drawing.Point(285, 40);
			this.txtBrutto.Name = "txtBrutto";
			this.txtBrutto.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBrutto.Size = new System.Drawing.Size(112, 20);
			this.txtBrutto.TabIndex = 6;
			this.txtBrutto.Text = "";
			this.txtBrutto.Validation = CashFlow.Windows.Controls.ValidationType.Number_Plus;
			this.txtBrutto.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBrutto.ValidationMask = "";
			this.txtBrutto.ValidCharSet = ",0123456789";
			// 
			// dtpDate
			// 
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDate.Location = new System.Drawing.Point(84, 40);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(88, 20);
			this.dtpDate.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(12, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Dátum :";
			// 
			// txtPartner
			// 
			this.txtPartner.BackColor = System.Drawing.SystemColors.ControlLight;
			this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartner.Enabled = false;
			this.txtPartner.Location = new System.Drawing.Point(84, 8);
			this.txtPartner.Name = "txtPartner";
			this.txtPartner.Size = new System.Drawing.Size(286, 20);
			this.txtPartner.TabIndex = 1;
			this.txtPartner.Text = "";
			// 
			// lblPartner
			// 
			this.lblPartner.ForeColor = System.Drawing.Color.Black;
			this.lblPartner.Location = new System.Drawing.Point(12, 10);
			this.lblPartner.Name = "lblPartner";
			this.lblPartner.Size = new System.Drawing.Size(48, 16);
			this.lblPartner.TabIndex = 0;
			this.lblPartner.Text = "Partner :";
			// 
			// btnPartner
			// 
			this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPartner.DefaultScheme = true;
			this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPartner.Hint = "";
			this.btnPartner.Location = new System.Drawing.Point(377, 6);
			this.btnPartner.Name = "btnPartner";
			this.btnPartner.Size = new System.Drawing.Size(24, 24);
			this.btnPartner.TabIndex = 2;
			this.btnPartner.Text = "...";
			this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
			// 
			// labAtvevo
			// 
			this.labAtvevo.ForeColor = System.Drawing.Color.Black;
			this.labAtvevo.Location = new System.Drawing.Point(12, 104);
			this.labAtvevo.Name = "labAtvevo";
			this.labAtvevo.Size = new System.Drawing.Size(56, 16);
			this.labAtvevo.TabIndex = 0;
			this.labAtvevo.Text = "Átvevő :";
			// 
			// txtAtvevo
			// 
			this.txtAtvevo.BackColor = System.Drawing.SystemColors.ControlLight;
			this.txtAtvevo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAtvevo.Enabled = false;
			this.txtAtvevo.Location = new System.Drawing.Point(84, 104);
			this.txtAtvevo.Name = "txtAtvevo";
			this.txtAtvevo.Size = new System.Drawing.Size(286, 20);
			this.txtAtvevo.TabIndex = 8;
			this.txtAtvevo.Text = "";
			// 
			// buttonXP1
			// 
			this.buttonXP1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.buttonXP1.DefaultScheme = true;
			this.buttonXP1.DialogResult = System.Windows.Forms.DialogResult.None;
			this.buttonXP1.Hint = "";
			this.buttonXP1.Location = new System.Drawing.Point(377, 102);
			this.buttonXP1.Name = "buttonXP1";
			this.buttonXP1.Size = new System.Drawing.Size(24, 24);
			this.buttonXP1.TabIndex = 9;
			this.buttonXP1.Text = "...";
			this.buttonXP1.Click += new System.EventHandler(this.buttonXP1_Click);
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.Black;
			this.label7.Location = new System.Drawing.Point(12, 136);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(56, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Szem.ig. :";
			// 
			// txtSzemIg
			// 
			this.txtSzemIg.BackColor = System.Drawing.SystemColors.Window;
			this.txtSzemIg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSzemIg.Location = new System.Drawing.Point(84, 136);
			this.txtSzemIg.Name = "txtSzemIg";
			this.txtSzemIg.Size = new System.Drawing.Size(286, 20);
			this.txtSzemIg.TabIndex = 10;
			this.txtSzemIg.Text = "";
			// 
			// frmAdvanceEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(418, 351);
			this.Controls.Add(this.pnlDataBottom);
			this.Controls.Add(this.pnlDataTop);
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.infoBarLite);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAdvanceEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Előlegek rögzítése";
			this.Load += new System.EventHandler(this.frmAdvanceEdit_Load);
			this.pnlBottom.ResumeLayout(false);
			this.pnlDataTop.ResumeLayout(false);
			this.pnlDataBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Write-only, like the other flag setters; nothing on the form can read the value back.
		/// </summary>
		public bool IsAdvance
		{
			set{m_IsAdvance = value;}
		}

		public bool IsAdvanceReturn
		{
			set{m_IsAdvanceReturn = value;}
		}

		public bool IsInCash
		{
			set{m_IsInCash = value;}
		}
		
		/// <summary>
		/// No default is assigned, so it keeps the DateTime default unless the caller sets it
		/// before saving.
		/// </summary>
		public System.DateTime CashPointDate
		{
			set{m_CashPointDate = value;}
		}
		/// <summary>
		/// Read by the caller after the dialog returns OK.
		/// </summary>
		public System.Guid CashPointID
		{
			get{return m_CashPointID;}
		}

		/// <summary>
		/// Besides going to SaveAdvance, this decides whether the red FF label is shown.
		/// </summary>
		public bool IsFFType
		{
			set{m_IsFFType = value;}
		}

		private void frmAdvanceEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Raised while the controls are filled, so change handlers that check it can skip
				// their work; the finally block lowers it again even if loading fails.
				m_Updating = true;

				try
				{
					Helpers.SetShortDateFormat(dtpDate);
					// A new entry starts dated today; in repayment mode the date is not copied
					// from the chosen advance.
					dtpDate.Value = DateTime.Now;
					labFF.Visible = m_IsFFType;

					// Checked in order: repayment wins over advance, advance over income, and
					// anything else is treated as an expense. These flags are read here, so they
					// must be set before the form is shown.
					if(m_IsAdvanceReturn)
					{
						this.Text = "Visszavétel";
						infoBarLite.Text1 = "Előleg visszavét";
						infoBarLite.Text2 = "Új visszavét rögzítése";

						// These fields are filled from the chosen advance in
						// cmbAdvance_SelectedValueChanged, so they are locked here.
						txtPartner.Enabled = false;
						btnPartner.Enabled = false;
						txtBrutto.Enabled = false;
						txtBiz.Enabled = false;
						labAtvevo.Text = "Befizető";
					}
					else if(m_IsAdvance)
					{
						this.Text = "Előlegek";
						infoBarLite.Text1 = "Előlegek rögzítése";
						infoBarLite.Text2 = "Új visszavét rögzítése";
						pnlDataTop.Visible = false;
						// Shrinks the dialog by the hidden panel's height. With the 40-pixel
						// panel, the 351-pixel client area loses 40 pixels.
						this.Height = this.Size.Height - pnlDataTop.Size.Height;
						labAtvevo.Text = "Átvevő";
					}
					else if(m_IsInCash)
					{
						this.Text = "Bevételek";
						infoBarLite.Text1 = "Bevételek rögzítése";
						infoBarLite.Text2 = "Új bevétel rögzítése";
						pnlDataTop.Visible = false;
						// Same shrink as in the advance branch.
						this.Height = this.Size.Height - pnlDataTop.Size.Height;
					}
					else
					{
						this.Text = "Kiadások";
						// The panel is hidden, but unlike the two branches above, the height is
						// not reduced.
						pnlDataTop.Visible = false;
						infoBarLite.Text1 = "Kiadások rögzítése";
						infoBarLite.Text2 = "Új kiadás rögzítése";
					}

					// The advance list is loaded only in repayment mode, the only mode that keeps
					// this panel visible.
					if(pnlDataTop.Visible)
					{
						// The argument is the negation of the repayment flag, the same value
						// passed to the picker in btnAdvance_Click. Both must stay in step so they
						// offer the same advances.
						DataSet ds = CashFlow.BusinessLogic.CashPoint.GetAllAdvance(!m_IsAdvanceReturn);

						// If no table comes back, the combo stays empty.
						if(ds.Tables.Count > 0)
						{
							DataTable dt = ds.Tables[0];
							// uID becomes each item's value and cCashPointNumber its display text;
							// btnAdvance_Click later sets SelectedValue to a uID string.
							cmbAdvance.LoadListItem(dt, "uID","cCashPointNumber",false);
						}
					}
				}
				finally
				{
					m_Updating = false;
				}
			}
			catch(System.Exception ex)
			{
				// The form still opens with whatever was set before the error.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Select mode lets the picker return a partner; on any result other than OK the
				// earlier partner stays.
				frmPartnerSelect frm = new frmPartnerSelect();

				frm.SelectMode = true;
				frm.ShowDialog();

				if(frm.DialogResult == DialogResult.OK)
				{
					m_PartnerID = frm.SelectedItemID;
					txtPartner.Text = frm.SelectedItemName;
				}
			}
			catch(System.Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnAdvance_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmAdvance frm = new frmAdvance();

				frm.IsSelect = true;
				frm.IsAdvanceRet = !m_IsAdvanceReturn;

				if(frm.ShowDialog() == DialogResult.OK)
				{
					// The ID is set as a string, so it must match how LoadListItem stores uID
					// values.
					cmbAdvance.SelectedValue = frm.SelectedID.ToString();
					// Called directly with null arguments, so the handler must not use its sender
					// or event args.
					cmbAdvance_SelectedValueChanged(null, null);
				}
			}			
			catch(System.Exception ex)
			{
				// Resetting the result keeps this dialog open after the error.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void buttonXP1_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Uses the same partner picker, but fills the receiver fields and the ID card
				// number instead of the partner.
				frmPartnerSelect frm = new frmPartnerSelect();

				frm.SelectMode = true;
				frm.ShowDialog();

				if(frm.DialogResult == DialogResult.OK)
				{
					m_AtvevoID = frm.SelectedItemID;
					txtAtvevo.Text = frm.SelectedItemName;
					// Picking a receiver overwrites any ID card number typed by hand.
					txtSzemIg.Text = frm.SzemIg;
				}
			}
			catch(System.Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Repayment mode: the chosen advance fills the partner, the amount, the payer and the
		/// base document (the advance's number), which the user cannot change here.
		/// </summary>
		private void cmbAdvance_SelectedValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(m_Updating)
					return;

				// Cleared before the checks, so a cleared or failed selection never leaves the ID
				// of an earlier advance.
				m_AdvanceID = System.Guid.Empty;
				if(cmbAdvance.SelectedValue == null || cmbAdvance.SelectedValue.ToString().Length == 0)
					return;
				// A value that is not a GUID string throws here before the assignment, so
				// m_AdvanceID stays empty and the error is shown.
				m_AdvanceID = new System.Guid(cmbAdvance.SelectedValue.ToString());

				DataSet ds = CashFlow.BusinessLogic.CashPoint.GetACashPoint(m_AdvanceID);
				// If no row comes back, the ID stays set but the fields keep their earlier values.
				if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					DataRow dr = ds.Tables[0].Rows[0];
					// A DBNull column gives an empty string from ToString, and that case maps to
					// Guid.Empty.
					m_PartnerID = dr["uPartnerID"].ToString().Length > 0 ? new System.Guid(dr["uPartnerID"].ToString()) : System.Guid.Empty;
					txtPartner.Text = dr["PartnerName"].ToString();
					txtBrutto.Text = dr["nBrutto"].ToString();
					txtBiz.Text = dr["cCashPointNumber"].ToString();
					m_AtvevoID = dr["cAtvevoID"].ToString().Length > 0 ? new System.Guid(dr["cAtvevoID"].ToString()) : System.Guid.Empty;
					txtAtvevo.Text = dr["cBizAtvevo"].ToString();
					txtSzemIg.Text = dr["cBizAtvevoSzemIg"].ToString();
				}
			}
			catch(System.Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Saves the advance, the repayment, the income or the expense as one cash-point row of
		/// the cash-point day; CashPointID then holds the new row's ID. An empty amount, or a
		/// repayment without a chosen advance, keeps the dialog open.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The advance check runs before the amount check, because in repayment mode the
				// amount comes from the advance.
				if(m_IsAdvanceReturn && m_AdvanceID == System.Guid.Empty)
				{
					MessageBox.Show("Kérem válassza ki az előleget!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// btnSave carries DialogResult.OK, so without this reset the click would close
					// the dialog.
					DialogResult = DialogResult.None;
					return;
				}
				double brutto = Helpers.ConvertToDouble(txtBrutto.Text);
				// Zero and negative amounts are rejected the same way as an empty field.
				if(brutto <= 0)
				{
					MessageBox.Show("Kérem adja meg a végösszeget!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					DialogResult = DialogResult.None;
					return;
				}

				// Two dates are sent: the caller's cash-point day and the date picked here; the
				// Guid.Empty, empty string and both false arguments are the same in every mode.
				m_CashPointID = CashFlow.BusinessLogic.CashPoint.SaveAdvance(m_IsInCash, m_IsAdvance, m_IsAdvanceReturn,
					m_CashPointDate, m_PartnerID, System.Guid.Empty, dtpDate.Value, brutto, txtRemark.Text,
					Helpers.actUser.UserName, m_AdvanceID, false, m_IsFFType, txtBiz.Text, "",
					txtAtvevo.Text, txtSzemIg.Text, false, m_AtvevoID);
				// Set explicitly so the dialog closes as OK only after SaveAdvance has returned.
				DialogResult = DialogResult.OK;
			}
			catch(System.Exception ex)
			{
				// Keeps the dialog open after a failed save so the user can retry or cancel.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
	}
}
