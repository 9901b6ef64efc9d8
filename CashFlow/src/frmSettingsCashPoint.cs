/*
 * Runs a modal settings dialog for cash point print counts, automatic backup options and the cash
 * point opening balance. On Load, RetrieveData reads each value by key through a new
 * BusinessLogic.Settings and fills the controls. Save's click runs SaveData, which writes the same
 * keys back, so the two methods must keep matching key names. Any failure is reported through
 * ErrorHandler and clears the form's DialogResult so the dialog stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmSettingsCashPoint.
	/// </summary>
	public class frmSettingsCashPoint : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel2;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnSave;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private CashFlow.Windows.Controls.McTextBox mcTextBox4;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label22;
		private CashFlow.Windows.Controls.McTextBox mcTextBox2;
		private CashFlow.Windows.Controls.McTextBox mcTextBox3;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private CashFlow.Windows.Controls.McTextBox mcTextBox11;
		private CashFlow.Windows.Controls.McTextBox mcTextBox12;
		private CashFlow.Windows.Controls.McTextBox mcTextBox14;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.CheckBox chkIsAutoSave;
		private CashFlow.Windows.Controls.McTextBox txtAutoSavePath;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Button btnAutoSavePath;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.OpenFileDialog openFile;
		private PinkieControls.ButtonXP btnSaveNow;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numAutoSavePeriod;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.NumericUpDown numCPOut;
		private System.Windows.Forms.NumericUpDown numCPIn;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox17;
		private CashFlow.Windows.Controls.McTextBox txtNyito;
		private System.Windows.Forms.Label label13;
		private System.ComponentModel.Container components = null;

		public frmSettingsCashPoint()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// numAutoSavePeriod is limited to 0–600 and starts at 120, while numCPOut and numCPIn keep
		/// the NumericUpDown defaults of 0–100. The BeginInit/EndInit pairs hold off range checks
		/// until every property is set.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSettingsCashPoint));
            panel1 = new System.Windows.Forms.Panel();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            groupBox17 = new System.Windows.Forms.GroupBox();
            txtNyito = new CashFlow.Windows.Controls.McTextBox();
            label13 = new System.Windows.Forms.Label();
            groupBox9 = new System.Windows.Forms.GroupBox();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            numAutoSavePeriod = new System.Windows.Forms.NumericUpDown();
            btnSaveNow = new PinkieControls.ButtonXP();
            btnAutoSavePath = new System.Windows.Forms.Button();
            txtAutoSavePath = new CashFlow.Windows.Controls.McTextBox();
            chkIsAutoSave = new System.Windows.Forms.CheckBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            label12 = new System.Windows.Forms.Label();
            numCPIn = new System.Windows.Forms.NumericUpDown();
            numCPOut = new System.Windows.Forms.NumericUpDown();
            label11 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            mcTextBox14 = new CashFlow.Windows.Controls.McTextBox();
            mcTextBox11 = new CashFlow.Windows.Controls.McTextBox();
            mcTextBox12 = new CashFlow.Windows.Controls.McTextBox();
            label25 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            mcTextBox3 = new CashFlow.Windows.Controls.McTextBox();
            mcTextBox2 = new CashFlow.Windows.Controls.McTextBox();
            label22 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            mcTextBox4 = new CashFlow.Windows.Controls.McTextBox();
            label8 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            groupBox6 = new System.Windows.Forms.GroupBox();
            label29 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            button1 = new System.Windows.Forms.Button();
            infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
            groupBox1 = new System.Windows.Forms.GroupBox();
            panel2 = new System.Windows.Forms.Panel();
            btnSave = new PinkieControls.ButtonXP();
            btnCancel = new PinkieControls.ButtonXP();
            folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            openFile = new System.Windows.Forms.OpenFileDialog();
            panel1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            groupBox17.SuspendLayout();
            groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numAutoSavePeriod).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numCPIn).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numCPOut).BeginInit();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(tabControl1);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 48);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(554, 320);
            panel1.TabIndex = 1;
            // 
            // tabControl1
            // 
            tabControl1.Controls.Add(tabPage1);
            tabControl1.HotTrack = true;
            tabControl1.Location = new System.Drawing.Point(8, 7);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(536, 441);
            tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(groupBox17);
            tabPage1.Controls.Add(groupBox9);
            tabPage1.Controls.Add(groupBox2);
            tabPage1.Location = new System.Drawing.Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Size = new System.Drawing.Size(528, 415);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Beállítások";
            // 
            // groupBox17
            // 
            groupBox17.Controls.Add(txtNyito);
            groupBox17.Controls.Add(label13);
            groupBox17.Location = new System.Drawing.Point(16, 80);
            groupBox17.Name = "groupBox17";
            groupBox17.Size = new System.Drawing.Size(496, 56);
            groupBox17.TabIndex = 4;
            groupBox17.TabStop = false;
            groupBox17.Text = "Pénztár nyitó egyenleg";
            // 
            // txtNyito
            // 
            txtNyito.AllowNull = true;
            txtNyito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtNyito.InvalidCharSet = "";
            txtNyito.Location = new System.Drawing.Point(112, 24);
            txtNyito.MaxLength = 7;
            txtNyito.Name = "txtNyito";
            txtNyito.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
            txtNyito.Size = new System.Drawing.Size(144, 20);
            txtNyito.TabIndex = 1;
            txtNyito.Text = "";
            txtNyito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtNyito.Validation = CashFlow.Windows.Controls.ValidationType.Decimal;
            txtNyito.ValidationErrorMessage = "Érvényesítési hiba!";
            txtNyito.ValidationMask = "";
            txtNyito.ValidCharSet = ",-0123456789";
            // 
            // label13
            // 
            label13.Location = new System.Drawing.Point(16, 24);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(88, 16);
            label13.TabIndex = 0;
            label13.Text = "Nyító egyenleg:";
            // 
            // groupBox9
            // 
            groupBox9.Controls.Add(label5);
            groupBox9.Controls.Add(label4);
            groupBox9.Controls.Add(numAutoSavePeriod);
            groupBox9.Controls.Add(btnSaveNow);
            groupBox9.Controls.Add(btnAutoSavePath);
            groupBox9.Controls.Add(txtAutoSavePath);
            groupBox9.Controls.Add(chkIsAutoSave);
            groupBox9.Location = new System.Drawing.Point(16, 144);
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new System.Drawing.Size(496, 88);
            groupBox9.TabIndex = 1;
            groupBox9.TabStop = false;
            groupBox9.Text = "Mentés";
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(16, 41);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(216, 16);
            label5.TabIndex = 0;
            label5.Text = "A mentés az alábbi könyvtárba történjen :";
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(242, 19);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(100, 16);
            label4.TabIndex = 0;
            label4.Text = "percenként .";
            // 
            // numAutoSavePeriod
            // 
            numAutoSavePeriod.Location = new System.Drawing.Point(184, 17);
            numAutoSavePeriod.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            numAutoSavePeriod.Name = "numAutoSavePeriod";
            numAutoSavePeriod.Size = new System.Drawing.Size(48, 20);
            numAutoSavePeriod.TabIndex = 2;
            numAutoSavePeriod.Value = new decimal(new int[] { 120, 0, 0, 0 });
            // 
            // btnSaveNow
            // 
            btnSaveNow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            btnSaveNow.DefaultScheme = true;
            btnSaveNow.DialogResult = System.Windows.Forms.DialogResult.None;
            btnSaveNow.Hint = "";
            btnSaveNow.Location = new System.Drawing.Point(368, 17);
            btnSaveNow.Name = "btnSaveNow";
            btnSaveNow.Size = new System.Drawing.Size(112, 24);
            btnSaveNow.TabIndex = 3;
            btnSaveNow.Text = "Mentés most";
            btnSaveNow.Click += new System.EventHandler(btnSaveNow_Click);
            // 
            // btnAutoSavePath
            // 
            btnAutoSavePath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            btnAutoSavePath.Location = new System.Drawing.Point(448, 60);
            btnAutoSavePath.Name = "btnAutoSavePath";
            btnAutoSavePath.Size = new System.Drawing.Size(32, 20);
            btnAutoSavePath.TabIndex = 5;
            btnAutoSavePath.Text = "...";
            btnAutoSavePath.Click += new System.EventHandler(btnAutoSavePath_Click);
            // 
            // txtAutoSavePath
            // 
            txtAutoSavePath.AllowNull = true;
            txtAutoSavePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtAutoSavePath.InvalidCharSet = "";
            txtAutoSavePath.Location = new System.Drawing.Point(16, 60);
            txtAutoSavePath.Name = "txtAutoSavePath";
            txtAutoSavePath.NullErrorMessage = "Kötelezően kitöltendő mező!";
            txtAutoSavePath.ReadOnly = true;
            txtAutoSavePath.Size = new System.Drawing.Size(424, 20);
            txtAutoSavePath.TabIndex = 4;
            txtAutoSavePath.TabStop = false;
            txtAutoSavePath.Text = "";
            txtAutoSavePath.Validation = CashFlow.Windows.Controls.ValidationType.None;
            txtAutoSavePath.ValidationErrorMessage = "Érvényesítési hiba!";
            txtAutoSavePath.ValidationMask = "";
            txtAutoSavePath.ValidCharSet = "";
            // 
            // chkIsAutoSave
            // 
            chkIsAutoSave.Location = new System.Drawing.Point(16, 17);
            chkIsAutoSave.Name = "chkIsAutoSave";
            chkIsAutoSave.Size = new System.Drawing.Size(168, 16);
            chkIsAutoSave.TabIndex = 1;
            chkIsAutoSave.Text = "Legyen automatikus mentés";
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(label12);
            groupBox2.Controls.Add(numCPIn);
            groupBox2.Controls.Add(numCPOut);
            groupBox2.Controls.Add(label11);
            groupBox2.Location = new System.Drawing.Point(16, 8);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(496, 64);
            groupBox2.TabIndex = 0;
            groupBox2.TabStop = false;
            groupBox2.Text = "Pénztár nyomtatás";
            // 
            // label12
            // 
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            label12.Location = new System.Drawing.Point(184, 24);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(16, 16);
            label12.TabIndex = 20;
            label12.Text = "/";
            // 
            // numCPIn
            // 
            numCPIn.Location = new System.Drawing.Point(200, 24);
            numCPIn.Name = "numCPIn";
            numCPIn.Size = new System.Drawing.Size(40, 20);
            numCPIn.TabIndex = 5;
            // 
            // numCPOut
            // 
            numCPOut.Location = new System.Drawing.Point(136, 24);
            numCPOut.Name = "numCPOut";
            numCPOut.Size = new System.Drawing.Size(40, 20);
            numCPOut.TabIndex = 4;
            // 
            // label11
            // 
            label11.Location = new System.Drawing.Point(16, 27);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(120, 16);
            label11.TabIndex = 17;
            label11.Text = "Pénztári ki/bevételi biz. :";
            // 
            // label29
            // 
            label29.Location = new System.Drawing.Point(0, 0);
            label29.Name = "label29";
            label29.TabIndex = 0;
            // 
            // label28
            // 
            label28.Location = new System.Drawing.Point(0, 0);
            label28.Name = "label28";
            label28.TabIndex = 0;
            // 
            // button1
            // 
            button1.Location = new System.Drawing.Point(0, 0);
            button1.Name = "button1";
            button1.TabIndex = 0;
            // 
            // label24
            // 
            label24.Location = new System.Drawing.Point(0, 0);
            label24.Name = "label24";
            label24.TabIndex = 0;
            // 
            // mcTextBox14
            // 
            mcTextBox14.AllowNull = true;
            mcTextBox14.InvalidCharSet = "";
            mcTextBox14.Location = new System.Drawing.Point(0, 0);
            mcTextBox14.Name = "mcTextBox14";
            mcTextBox14.NullErrorMessage = "Kötelezően kitöltendő mező!";
            mcTextBox14.TabIndex = 0;
            mcTextBox14.Text = "";
            mcTextBox14.Validation = CashFlow.Windows.Controls.ValidationType.None;
            mcTextBox14.ValidationErrorMessage = "Érvényesítési hiba!";
            mcTextBox14.ValidationMask = "";
            mcTextBox14.ValidCharSet = "";
            // 
            // mcTextBox11
            // 
            mcTextBox11.AllowNull = true;
            mcTextBox11.InvalidCharSet = "";
            mcTextBox11.Location = new System.Drawing.Point(0, 0);
            mcTextBox11.Name = "mcTextBox11";
            mcTextBox11.NullErrorMessage = "Kötelezően kitöltendő mező!";
            mcTextBox11.TabIndex = 0;
            mcTextBox11.Text = "";
            mcTextBox11.Validation = CashFlow.Windows.Controls.ValidationType.None;
            mcTextBox11.ValidationErrorMessage = "Érvényesítési hiba!";
            mcTextBox11.ValidationMask = "";
            mcTextBox11.ValidCharSet = "";
            // 
            // mcTextBox12
            // 
            mcTextBox12.AllowNull = true;
            mcTextBox12.InvalidCharSet = "";
            mcTextBox12.Location = new System.Drawing.Point(0, 0);
            mcTextBox12.Name = "mcTextBox12";
            mcTextBox12.NullErrorMessage = "Kötelezően kitöltendő mező!";
            mcTextBox12.TabIndex = 0;
            mcTextBox12.Text = "";
            mcTextBox12.Validation = CashFlow.Windows.Controls.ValidationType.None;
            mcTextBox12.ValidationErrorMessage = "Érvényesítési hiba!";
            mcTextBox12.ValidationMask = "";
            mcTextBox12.ValidCharSet = "";
            // 
            // label25
            // 
            label25.Location = new System.Drawing.Point(0, 0);
            label25.Name = "label25";
            label25.TabIndex = 0;
            // 
            // label26
            // 
            label26.Location = new System.Drawing.Point(0, 0);
            label26.Name = "label26";
            label26.TabIndex = 0;
            // 
            // mcTextBox3
            // 
            mcTextBox3.AllowNull = true;
            mcTextBox3.InvalidCharSet = "";
            mcTextBox3.Location = new System.Drawing.Point(0, 0);
            mcTextBox3.Name = "mcTextBox3";
            mcTextBox3.NullErrorMessage = "Kötelezően kitöltendő mező!";
            mcTextBox3.TabIndex = 0;
            mcTextBox3.Text = "";
            mcTextBox3.Validation = CashFlow.Windows.Controls.ValidationType.None;
            mcTextBox3.ValidationErrorMessage = "Érvényesítési hiba!";
            mcTextBox3.ValidationMask = "";
            mcTextBox3.ValidCharSet = "";
            // 
            // mcTextBox2
            // 
            mcTextBox2.AllowNull = true;
            mcTextBox2.InvalidCharSet = "";
            mcTextBox2.Location = new System.Drawing.Point(0, 0);
            mcTextBox2.Name = "mcTextBox2";
            mcTextBox2.NullErrorMessage = "Kötelezően kitöltendő mező!";
            mcTextBox2.TabIndex = 0;
            mcTextBox2.Text = "";
            mcTextBox2.Validation = CashFlow.Windows.Controls.ValidationType.None;
            mcTextBox2.ValidationErrorMessage = "Érvényesítési hiba!";
            mcTextBox2.ValidationMask = "";
            mcTextBox2.ValidCharSet = "";
            // 
            // label22
            // 
            label22.Location = new System.Drawing.Point(0, 0);
            label22.Name = "label22";
            label22.TabIndex = 0;
            // 
            // label15
            // 
            label15.Location = new System.Drawing.Point(0, 0);
            label15.Name = "label15";
            label15.TabIndex = 0;
            // 
            // mcTextBox4
            // 
            mcTextBox4.AllowNull = true;
            mcTextBox4.InvalidCharSet = "";
            mcTextBox4.Location = new System.Drawing.Point(0, 0);
            mcTextBox4.Name = "mcTextBox4";
            mcTextBox4.NullErrorMessage = "Kötelezően kitöltendő mező!";
            mcTextBox4.TabIndex = 0;
            mcTextBox4.Text = "";
            mcTextBox4.Validation = CashFlow.Windows.Controls.ValidationType.None;
            mcTextBox4.ValidationErrorMessage = "Érvényesítési hiba!";
            mcTextBox4.ValidationMask = "";
            mcTextBox4.ValidCharSet = "";
            // 
            // label8
            // 
            label8.Location = new System.Drawing.Point(0, 0);
            label8.Name = "label8";
            label8.TabIndex = 0;
            // 
            // label6
            // 
            label6.Location = new System.Drawing.Point(0, 0);
            label6.Name = "label6";
            label6.TabIndex = 0;
            // 
            // groupBox6
            // 
            groupBox6.Location = new System.Drawing.Point(0, 0);
            groupBox6.Name = "groupBox6";
            groupBox6.TabIndex = 0;
            groupBox6.TabStop = false;
            // 
            // infoBarLite1
            // 
            infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
            infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Flat;
            infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
            infoBarLite1.GradientEndColor = System.Drawing.Color.White;
            infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
            infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.Right;
            infoBarLite1.ImageOffsetX = 2;
            infoBarLite1.ImageOffsetY = 0;
            infoBarLite1.Location = new System.Drawing.Point(0, 0);
            infoBarLite1.Name = "infoBarLite1";
            infoBarLite1.Size = new System.Drawing.Size(554, 48);
            infoBarLite1.TabIndex = 0;
            infoBarLite1.TabStop = false;
            infoBarLite1.Text1 = "Beállítások karbantartása";
            infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            infoBarLite1.Text1OffsetX = 0;
            infoBarLite1.Text1OffsetY = 0;
            infoBarLite1.Text2 = "Beállítások, mentés";
            infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            infoBarLite1.Text2OffsetX = 20;
            infoBarLite1.Text2OffsetY = 0;
            // 
            // groupBox1
            // 
            groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupBox1.Location = new System.Drawing.Point(0, 316);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(554, 4);
            groupBox1.TabIndex = 2;
            groupBox1.TabStop = false;
            // 
            // panel2
            // 
            panel2.Controls.Add(btnSave);
            panel2.Controls.Add(btnCancel);
            panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 320);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(554, 48);
            panel2.TabIndex = 3;
            // 
            // btnSave
            // 
            btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            btnSave.DefaultScheme = true;
            btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnSave.Hint = "";
            btnSave.Location = new System.Drawing.Point(394, 12);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(72, 24);
            btnSave.TabIndex = 0;
            btnSave.Text = "Mentés";
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            btnCancel.DefaultScheme = true;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Hint = "";
            btnCancel.Location = new System.Drawing.Point(474, 12);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(72, 24);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Mégse";
            // 
            // frmSettingsCashPoint
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(554, 368);
            Controls.Add(groupBox1);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Controls.Add(infoBarLite1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSettingsCashPoint";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Beállítások";
            Load += new System.EventHandler(frmInvoiceSettings_Load);
            panel1.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            groupBox17.ResumeLayout(false);
            groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)numAutoSavePeriod).EndInit();
            groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)numCPIn).EndInit();
            ((System.ComponentModel.ISupportInitialize)numCPOut).EndInit();
            panel2.ResumeLayout(false);
            ResumeLayout(false);
        }
		#endregion

		private void frmInvoiceSettings_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A failure to read settings is caught below. For example, a stored print count of
				// 150 is above numCPOut's maximum of 100, so assigning it throws.
				RetrieveData();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások betöltése során.", ex);
			}
		}
		
		private void RetrieveData()
		{
			// read invoice values
			try 
			{
				BusinessLogic.Settings stt = new CashFlow.BusinessLogic.Settings();

                numCPOut.Value = Helpers.ConvertToInt(stt.ReadInvoiceSetting("CashPointOutPrintNo"));
                numCPIn.Value = Helpers.ConvertToInt(stt.ReadInvoiceSetting("CashPointInPrintNo"));

				// Only the exact string "1" checks the box; any other stored value leaves it
				// unchecked.
				chkIsAutoSave.Checked = (stt.ReadInvoiceSetting("AutoSave") == "1");
				txtAutoSavePath.Text = stt.ReadInvoiceSetting("AutoSavePath");
				numAutoSavePeriod.Value = Helpers.ConvertToInt(stt.ReadInvoiceSetting("AutoSavePeriod"));

				// The opening balance is copied as raw text. txtNyito accepts only digits, comma
				// and minus, up to 7 characters, as in "-1234,5".
				txtNyito.Text = stt.ReadInvoiceSetting("CashPointOpenValue");
			}
			catch(Exception ex)
			{
				throw ex;	
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				SaveData();
			}
			catch(Exception ex)
			{
				// Keeps a failed save from closing the dialog as OK, so the user can retry.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások mentése során.", ex);
			}
		}
		
		private void SaveData()
		{
			// save invoice values
			try
			{
				BusinessLogic.Settings stt = new CashFlow.BusinessLogic.Settings();

                // Values are stored as strings. A control value of 3 is written as "3", which
                // RetrieveData converts back with Helpers.ConvertToInt.
                stt.SaveInvoiceSetting("CashPointOutPrintNo", numCPOut.Value.ToString());
                stt.SaveInvoiceSetting("CashPointInPrintNo", numCPIn.Value.ToString());

                // Writes "1" or "0", matching the "1" test in RetrieveData.
                stt.SaveInvoiceSetting("AutoSave", chkIsAutoSave.Checked ? "1" : "0");
                stt.SaveInvoiceSetting("AutoSavePath", txtAutoSavePath.Text);
                stt.SaveInvoiceSetting("AutoSavePeriod", numAutoSavePeriod.Value.ToString());

                // Saved exactly as typed, without parsing, so the comma decimal separator is kept.
                stt.SaveInvoiceSetting("CashPointOpenValue", txtNyito.Text);
			}
			catch(Exception ex)
			{
				throw ex;	
			}
		}

		private void btnAutoSavePath_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Starts the browser at the current folder, or at the application's base directory
				// when none is set yet.
				if (txtAutoSavePath.Text.Length != 0)
					folderBrowser.SelectedPath = txtAutoSavePath.Text;
				else
					folderBrowser.SelectedPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;


				// The path box is read-only, so this dialog is how the user changes it; cancelling
				// keeps the previous path.
				if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					txtAutoSavePath.Text = folderBrowser.SelectedPath.ToString();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}		
		}

		private void btnSaveNow_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only the backup runs here. SaveData is not called, so edits on this form that
				// are not yet saved are not stored first.
				BusinessLogic.Helpers.CreateBackUp();
				System.Windows.Forms.MessageBox.Show("Az adatbázist sikeresen kimentettük!", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
			}
		}
	}
}
