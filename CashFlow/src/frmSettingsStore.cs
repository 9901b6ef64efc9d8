/*
 * Edits stored settings: the Load handler reads each value as a string through
 * CashFlow.BusinessLogic.Settings.ReadInvoiceSetting into the controls, and the Save button writes
 * them back with SaveInvoiceSetting. Checkboxes are stored as "1"/"0", the product search radio
 * pair as "CODE"/"NAME", and numbers as their decimal text. The two browse buttons fill read-only
 * path boxes through the folder and file dialogs, and "Save now" calls Helpers.CreateBackUp
 * directly. Each handler catches its own exceptions, resets the form's DialogResult to None and
 * reports the error through ErrorHandler.DisplayError.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using CashFlow.Windows.Controls;


namespace CashFlow
{
    public class frmSettingsStore : Form
    {
        private Panel panel1;
        private InfoBarLite infoBarLite1;
        private GroupBox groupBox1;
        private Panel panel2;
        private PinkieControls.ButtonXP btnCancel;
        private PinkieControls.ButtonXP btnSave;
        private GroupBox groupBox6;
        private Label label6;
        private Label label8;
        private McTextBox mcTextBox4;
        private Label label15;
        private Label label22;
        private McTextBox mcTextBox2;
        private McTextBox mcTextBox3;
        private Label label25;
        private Label label26;
        private McTextBox mcTextBox11;
        private McTextBox mcTextBox12;
        private McTextBox mcTextBox14;
        private Label label24;
        private Button button1;
        private Label label28;
        private Label label29;
        private FolderBrowserDialog folderBrowser;
        private OpenFileDialog openFile;
        private GroupBox groupBox2;
        private CheckBox chkIsUser;
        private Label label2;
        private NumericUpDown numOrder;
        private CheckBox chkIsInvItemOneRow;
        private McTextBox txtPrefixCarryOut;
        private Label label9;
        private NumericUpDown numCarry;
        private Label label3;
        private CheckBox chkIsTime;
        private CheckBox chkIsItemSum;
        private Label label30;
        private NumericUpDown numStockInOut;
        private CheckBox chkIsDate;
        private GroupBox groupBox10;
        private RadioButton radProductName;
        private RadioButton radProductCode;
        private GroupBox groupBox9;
        private Label label5;
        private Label label4;
        private NumericUpDown numAutoSavePeriod;
        private PinkieControls.ButtonXP btnSaveNow;
        private Button btnAutoSavePath;
        private McTextBox txtAutoSavePath;
        private CheckBox chkIsAutoSave;
        private GroupBox groupBox8;
        private CheckBox chkShowCoLogo;
        private Button btnCompanyLogo;
        private McTextBox txtCompanyLogo;
        private System.ComponentModel.Container components = null;

        public frmSettingsStore()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the components container is disposed here; the child controls are released by the
        /// base Form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Load and Click handlers, so it must run before the form
        /// is shown. It also sets the defaults that remain if loading fails partway: product-code
        /// search checked and an auto-save period of 120 with a maximum of 600. Because the two
        /// path boxes are read-only, only the browse dialogs change them.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources =
                new System.Resources.ResourceManager(typeof(frmSettingsStore));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.mcTextBox14 = new Windows.Controls.McTextBox();
            this.mcTextBox11 = new Windows.Controls.McTextBox();
            this.mcTextBox12 = new Windows.Controls.McTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.mcTextBox3 = new Windows.Controls.McTextBox();
            this.mcTextBox2 = new Windows.Controls.McTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.mcTextBox4 = new Windows.Controls.McTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.infoBarLite1 = new Windows.Controls.InfoBarLite();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSave = new PinkieControls.ButtonXP();
            this.btnCancel = new PinkieControls.ButtonXP();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkIsUser = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numOrder = new System.Windows.Forms.NumericUpDown();
            this.chkIsInvItemOneRow = new System.Windows.Forms.CheckBox();
            this.txtPrefixCarryOut = new Windows.Controls.McTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numCarry = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.chkIsTime = new System.Windows.Forms.CheckBox();
            this.chkIsItemSum = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.numStockInOut = new System.Windows.Forms.NumericUpDown();
            this.chkIsDate = new System.Windows.Forms.CheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.radProductName = new System.Windows.Forms.RadioButton();
            this.radProductCode = new System.Windows.Forms.RadioButton();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numAutoSavePeriod = new System.Windows.Forms.NumericUpDown();
            this.btnSaveNow = new PinkieControls.ButtonXP();
            this.btnAutoSavePath = new System.Windows.Forms.Button();
            this.txtAutoSavePath = new Windows.Controls.McTextBox();
            this.chkIsAutoSave = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chkShowCoLogo = new System.Windows.Forms.CheckBox();
            this.btnCompanyLogo = new System.Windows.Forms.Button();
            this.txtCompanyLogo = new Windows.Controls.McTextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numCarry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.numStockInOut)).BeginInit();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.numAutoSavePeriod)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox8);
            this.panel1.Controls.Add(this.groupBox9);
            this.panel1.Controls.Add(this.groupBox10);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(514, 456);
            this.panel1.TabIndex = 1;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(0, 0);
            this.label29.Name = "label29";
            this.label29.TabIndex = 0;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(0, 0);
            this.label28.Name = "label28";
            this.label28.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.TabIndex = 0;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(0, 0);
            this.label24.Name = "label24";
            this.label24.TabIndex = 0;
            // 
            // mcTextBox14
            // 
            this.mcTextBox14.AllowNull = true;
            this.mcTextBox14.InvalidCharSet = "";
            this.mcTextBox14.Location = new System.Drawing.Point(0, 0);
            this.mcTextBox14.Name = "mcTextBox14";
            this.mcTextBox14.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.mcTextBox14.TabIndex = 0;
            this.mcTextBox14.Text = "";
            this.mcTextBox14.Validation = Windows.Controls.ValidationType.None;
            this.mcTextBox14.ValidationErrorMessage = "Érvényesítési hiba!";
            this.mcTextBox14.ValidationMask = "";
            this.mcTextBox14.ValidCharSet = "";
            // 
            // mcTextBox11
            // 
            this.mcTextBox11.AllowNull = true;
            this.mcTextBox11.InvalidCharSet = "";
            this.mcTextBox11.Location = new System.Drawing.Point(0, 0);
            this.mcTextBox11.Name = "mcTextBox11";
            this.mcTextBox11.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.mcTextBox11.TabIndex = 0;
            this.mcTextBox11.Text = "";
            this.mcTextBox11.Validation = Windows.Controls.ValidationType.None;
            this.mcTextBox11.ValidationErrorMessage = "Érvényesítési hiba!";
            this.mcTextBox11.ValidationMask = "";
            this.mcTextBox11.ValidCharSet = "";
            // 
            // mcTextBox12
            // 
            this.mcTextBox12.AllowNull = true;
            this.mcTextBox12.InvalidCharSet = "";
            this.mcTextBox12.Location = new System.Drawing.Point(0, 0);
            this.mcTextBox12.Name = "mcTextBox12";
            this.mcTextBox12.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.mcTextBox12.TabIndex = 0;
            this.mcTextBox12.Text = "";
            this.mcTextBox12.Validation = Windows.Controls.ValidationType.None;
            this.mcTextBox12.ValidationErrorMessage = "Érvényesítési hiba!";
            this.mcTextBox12.ValidationMask = "";
            this.mcTextBox12.ValidCharSet = "";
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(0, 0);
            this.label25.Name = "label25";
            this.label25.TabIndex = 0;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(0, 0);
            this.label26.Name = "label26";
            this.label26.TabIndex = 0;
            // 
            // mcTextBox3
            // 
            this.mcTextBox3.AllowNull = true;
            this.mcTextBox3.InvalidCharSet = "";
            this.mcTextBox3.Location = new System.Drawing.Point(0, 0);
            this.mcTextBox3.Name = "mcTextBox3";
            this.mcTextBox3.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.mcTextBox3.TabIndex = 0;
            this.mcTextBox3.Text = "";
            this.mcTextBox3.Validation = Windows.Controls.ValidationType.None;
            this.mcTextBox3.ValidationErrorMessage = "Érvényesítési hiba!";
            this.mcTextBox3.ValidationMask = "";
            this.mcTextBox3.ValidCharSet = "";
            // 
            // mcTextBox2
            // 
            this.mcTextBox2.AllowNull = true;
            this.mcTextBox2.InvalidCharSet = "";
            this.mcTextBox2.Location = new System.Drawing.Point(0, 0);
            this.mcTextBox2.Name = "mcTextBox2";
            this.mcTextBox2.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.mcTextBox2.TabIndex = 0;
            this.mcTextBox2.Text = "";
            this.mcTextBox2.Validation = Windows.Controls.ValidationType.None;
            this.mcTextBox2.ValidationErrorMessage = "Érvényesítési hiba!";
            this.mcTextBox2.ValidationMask = "";
            this.mcTextBox2.ValidCharSet = "";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(0, 0);
            this.label22.Name = "label22";
            this.label22.TabIndex = 0;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(0, 0);
            this.label15.Name = "label15";
            this.label15.TabIndex = 0;
            // 
            // mcTextBox4
            // 
            this.mcTextBox4.AllowNull = true;
            this.mcTextBox4.InvalidCharSet = "";
            this.mcTextBox4.Location = new System.Drawing.Point(0, 0);
            this.mcTextBox4.Name = "mcTextBox4";
            this.mcTextBox4.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.mcTextBox4.TabIndex = 0;
            this.mcTextBox4.Text = "";
            this.mcTextBox4.Validation = Windows.Controls.ValidationType.None;
            this.mcTextBox4.ValidationErrorMessage = "Érvényesítési hiba!";
            this.mcTextBox4.ValidationMask = "";
            this.mcTextBox4.ValidCharSet = "";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(0, 0);
            this.label8.Name = "label8";
            this.label8.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.TabIndex = 0;
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(0, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            // 
            // infoBarLite1
            // 
            this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((int) (216)), ((int) (228)), ((int) (248)));
            this.infoBarLite1.BackStyle = Windows.Controls.BackStyle.Gradient;
            this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
            this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.infoBarLite1.Image = ((System.Drawing.Image) (resources.GetObject("infoBarLite1.Image")));
            this.infoBarLite1.ImageAlign = Windows.Controls.ImageAlignment.MiddleLeft;
            this.infoBarLite1.ImageOffsetX = 2;
            this.infoBarLite1.ImageOffsetY = 0;
            this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
            this.infoBarLite1.Name = "infoBarLite1";
            this.infoBarLite1.Size = new System.Drawing.Size(514, 48);
            this.infoBarLite1.TabIndex = 0;
            this.infoBarLite1.TabStop = false;
            this.infoBarLite1.Text1 = "Beállítások karbantartása";
            this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBarLite1.Text1OffsetX = 0;
            this.infoBarLite1.Text1OffsetY = 0;
            this.infoBarLite1.Text2 = "Beállítások, termék, bevétel, mentés";
            this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBarLite1.Text2OffsetX = 20;
            this.infoBarLite1.Text2OffsetY = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 460);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(514, 4);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 464);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(514, 40);
            this.panel2.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.Anchor =
                ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top
                                                       | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int) (0)), ((int) (236)), ((int) (233)),
                                                                   ((int) (216)));
            this.btnSave.DefaultScheme = true;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Hint = "";
            this.btnSave.Location = new System.Drawing.Point(354, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnSave.Size = new System.Drawing.Size(72, 24);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Mentés";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor =
                ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top
                                                       | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int) (0)), ((int) (236)), ((int) (233)),
                                                                     ((int) (216)));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(434, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Mégse";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkIsUser);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.numOrder);
            this.groupBox2.Controls.Add(this.chkIsInvItemOneRow);
            this.groupBox2.Controls.Add(this.txtPrefixCarryOut);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.numCarry);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.chkIsTime);
            this.groupBox2.Controls.Add(this.chkIsItemSum);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.numStockInOut);
            this.groupBox2.Controls.Add(this.chkIsDate);
            this.groupBox2.Location = new System.Drawing.Point(8, 8);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(496, 160);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Megjelenés";
            // 
            // chkIsUser
            // 
            this.chkIsUser.Location = new System.Drawing.Point(272, 112);
            this.chkIsUser.Name = "chkIsUser";
            this.chkIsUser.Size = new System.Drawing.Size(220, 16);
            this.chkIsUser.TabIndex = 8;
            this.chkIsUser.Text = "A bizonylat alján a készítő megjelenjen ?";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Rendelés példányszám :";
            // 
            // numOrder
            // 
            this.numOrder.Location = new System.Drawing.Point(176, 40);
            this.numOrder.Name = "numOrder";
            this.numOrder.Size = new System.Drawing.Size(40, 20);
            this.numOrder.TabIndex = 3;
            // 
            // chkIsInvItemOneRow
            // 
            this.chkIsInvItemOneRow.Location = new System.Drawing.Point(8, 64);
            this.chkIsInvItemOneRow.Name = "chkIsInvItemOneRow";
            this.chkIsInvItemOneRow.Size = new System.Drawing.Size(448, 16);
            this.chkIsInvItemOneRow.TabIndex = 5;
            this.chkIsInvItemOneRow.Text =
                "A bizonylaton a tételek megnevezései lehetnek több sorosak ?";
            // 
            // txtPrefixCarryOut
            // 
            this.txtPrefixCarryOut.AllowNull = true;
            this.txtPrefixCarryOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPrefixCarryOut.InvalidCharSet = "";
            this.txtPrefixCarryOut.Location = new System.Drawing.Point(408, 40);
            this.txtPrefixCarryOut.MaxLength = 4;
            this.txtPrefixCarryOut.Name = "txtPrefixCarryOut";
            this.txtPrefixCarryOut.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtPrefixCarryOut.Size = new System.Drawing.Size(56, 20);
            this.txtPrefixCarryOut.TabIndex = 4;
            this.txtPrefixCarryOut.Text = "";
            this.txtPrefixCarryOut.Validation = Windows.Controls.ValidationType.None;
            this.txtPrefixCarryOut.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtPrefixCarryOut.ValidationMask = "";
            this.txtPrefixCarryOut.ValidCharSet = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(248, 40);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "Szállító előtag:";
            // 
            // numCarry
            // 
            this.numCarry.Location = new System.Drawing.Point(176, 16);
            this.numCarry.Name = "numCarry";
            this.numCarry.Size = new System.Drawing.Size(40, 20);
            this.numCarry.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Szállító példányszám :";
            // 
            // chkIsTime
            // 
            this.chkIsTime.Location = new System.Drawing.Point(8, 112);
            this.chkIsTime.Name = "chkIsTime";
            this.chkIsTime.Size = new System.Drawing.Size(248, 16);
            this.chkIsTime.TabIndex = 7;
            this.chkIsTime.Text = "A bizonylat alján az óra/perc megjelenjen ?";
            // 
            // chkIsItemSum
            // 
            this.chkIsItemSum.Location = new System.Drawing.Point(8, 88);
            this.chkIsItemSum.Name = "chkIsItemSum";
            this.chkIsItemSum.Size = new System.Drawing.Size(448, 16);
            this.chkIsItemSum.TabIndex = 6;
            this.chkIsItemSum.Text =
                "A bizonylaton szereplő tételek mennyiségi összesítő sora megjelenjen ?";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(248, 16);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(144, 16);
            this.label30.TabIndex = 0;
            this.label30.Text = "Raktár be/ki példányszám :";
            // 
            // numStockInOut
            // 
            this.numStockInOut.Location = new System.Drawing.Point(408, 16);
            this.numStockInOut.Name = "numStockInOut";
            this.numStockInOut.Size = new System.Drawing.Size(40, 20);
            this.numStockInOut.TabIndex = 2;
            // 
            // chkIsDate
            // 
            this.chkIsDate.Location = new System.Drawing.Point(8, 136);
            this.chkIsDate.Name = "chkIsDate";
            this.chkIsDate.Size = new System.Drawing.Size(376, 16);
            this.chkIsDate.TabIndex = 9;
            this.chkIsDate.Text = "A bizonylat alján levő dátum ne jelenjen meg !";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.radProductName);
            this.groupBox10.Controls.Add(this.radProductCode);
            this.groupBox10.Location = new System.Drawing.Point(8, 173);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(496, 72);
            this.groupBox10.TabIndex = 2;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Terméktörzsben való keresés";
            // 
            // radProductName
            // 
            this.radProductName.Location = new System.Drawing.Point(16, 40);
            this.radProductName.Name = "radProductName";
            this.radProductName.Size = new System.Drawing.Size(152, 24);
            this.radProductName.TabIndex = 1;
            this.radProductName.Text = "Terméknév szerint";
            // 
            // radProductCode
            // 
            this.radProductCode.Checked = true;
            this.radProductCode.Location = new System.Drawing.Point(16, 16);
            this.radProductCode.Name = "radProductCode";
            this.radProductCode.Size = new System.Drawing.Size(152, 24);
            this.radProductCode.TabIndex = 0;
            this.radProductCode.TabStop = true;
            this.radProductCode.Text = "Termékkód szerint";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.label4);
            this.groupBox9.Controls.Add(this.numAutoSavePeriod);
            this.groupBox9.Controls.Add(this.btnSaveNow);
            this.groupBox9.Controls.Add(this.btnAutoSavePath);
            this.groupBox9.Controls.Add(this.txtAutoSavePath);
            this.groupBox9.Controls.Add(this.chkIsAutoSave);
            this.groupBox9.Location = new System.Drawing.Point(8, 250);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(496, 88);
            this.groupBox9.TabIndex = 3;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Mentés";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(216, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "A mentés az alábbi könyvtárba történjen :";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(242, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "percenként .";
            // 
            // numAutoSavePeriod
            // 
            this.numAutoSavePeriod.Location = new System.Drawing.Point(184, 17);
            this.numAutoSavePeriod.Maximum = new decimal(new int[]
                {
                    600,
                    0,
                    0,
                    0
                });
            this.numAutoSavePeriod.Name = "numAutoSavePeriod";
            this.numAutoSavePeriod.Size = new System.Drawing.Size(48, 20);
            this.numAutoSavePeriod.TabIndex = 2;
            this.numAutoSavePeriod.Value = new decimal(new int[]
                {
                    120,
                    0,
                    0,
                    0
                });
            // 
            // btnSaveNow
            // 
            this.btnSaveNow.BackColor = System.Drawing.Color.FromArgb(((int) (0)), ((int) (236)), ((int) (233)),
                                                                      ((int) (216)));
            this.btnSaveNow.DefaultScheme = true;
            this.btnSaveNow.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSaveNow.Hint = "";
            this.btnSaveNow.Location = new System.Drawing.Point(368, 17);
            this.btnSaveNow.Name = "btnSaveNow";
            this.btnSaveNow.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnSaveNow.Size = new System.Drawing.Size(112, 24);
            this.btnSaveNow.TabIndex = 3;
            this.btnSaveNow.Text = "Mentés most";
            this.btnSaveNow.Click += new System.EventHandler(this.btnSaveNow_Click);
            // 
            // btnAutoSavePath
            // 
            this.btnAutoSavePath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAutoSavePath.Location = new System.Drawing.Point(448, 60);
            this.btnAutoSavePath.Name = "btnAutoSavePath";
            this.btnAutoSavePath.Size = new System.Drawing.Size(32, 20);
            this.btnAutoSavePath.TabIndex = 5;
            this.btnAutoSavePath.Text = "...";
            this.btnAutoSavePath.Click += new System.EventHandler(this.btnAutoSavePath_Click);
            // 
            // txtAutoSavePath
            // 
            this.txtAutoSavePath.AllowNull = true;
            this.txtAutoSavePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAutoSavePath.InvalidCharSet = "";
            this.txtAutoSavePath.Location = new System.Drawing.Point(16, 60);
            this.txtAutoSavePath.Name = "txtAutoSavePath";
            this.txtAutoSavePath.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtAutoSavePath.ReadOnly = true;
            this.txtAutoSavePath.Size = new System.Drawing.Size(424, 20);
            this.txtAutoSavePath.TabIndex = 4;
            this.txtAutoSavePath.TabStop = false;
            this.txtAutoSavePath.Text = "";
            this.txtAutoSavePath.Validation = Windows.Controls.ValidationType.None;
            this.txtAutoSavePath.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtAutoSavePath.ValidationMask = "";
            this.txtAutoSavePath.ValidCharSet = "";
            // 
            // chkIsAutoSave
            // 
            this.chkIsAutoSave.Location = new System.Drawing.Point(16, 17);
            this.chkIsAutoSave.Name = "chkIsAutoSave";
            this.chkIsAutoSave.Size = new System.Drawing.Size(168, 16);
            this.chkIsAutoSave.TabIndex = 1;
            this.chkIsAutoSave.Text = "Legyen automatikus mentés";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.chkShowCoLogo);
            this.groupBox8.Controls.Add(this.btnCompanyLogo);
            this.groupBox8.Controls.Add(this.txtCompanyLogo);
            this.groupBox8.Location = new System.Drawing.Point(8, 343);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(496, 63);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Bizonylatokon logó";
            // 
            // chkShowCoLogo
            // 
            this.chkShowCoLogo.Location = new System.Drawing.Point(16, 16);
            this.chkShowCoLogo.Name = "chkShowCoLogo";
            this.chkShowCoLogo.Size = new System.Drawing.Size(256, 16);
            this.chkShowCoLogo.TabIndex = 0;
            this.chkShowCoLogo.Text = "Legyen logo a bizonylatokon ?";
            // 
            // btnCompanyLogo
            // 
            this.btnCompanyLogo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCompanyLogo.Location = new System.Drawing.Point(448, 36);
            this.btnCompanyLogo.Name = "btnCompanyLogo";
            this.btnCompanyLogo.Size = new System.Drawing.Size(32, 20);
            this.btnCompanyLogo.TabIndex = 2;
            this.btnCompanyLogo.Text = "...";
            this.btnCompanyLogo.Click += new System.EventHandler(this.btnCompanyLogo_Click);
            // 
            // txtCompanyLogo
            // 
            this.txtCompanyLogo.AllowNull = true;
            this.txtCompanyLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCompanyLogo.InvalidCharSet = "";
            this.txtCompanyLogo.Location = new System.Drawing.Point(16, 36);
            this.txtCompanyLogo.Name = "txtCompanyLogo";
            this.txtCompanyLogo.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtCompanyLogo.ReadOnly = true;
            this.txtCompanyLogo.Size = new System.Drawing.Size(424, 20);
            this.txtCompanyLogo.TabIndex = 1;
            this.txtCompanyLogo.TabStop = false;
            this.txtCompanyLogo.Text = "";
            this.txtCompanyLogo.Validation = Windows.Controls.ValidationType.None;
            this.txtCompanyLogo.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtCompanyLogo.ValidationMask = "";
            this.txtCompanyLogo.ValidCharSet = "";
            // 
            // frmSettingsStore
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(514, 504);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.infoBarLite1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettingsStore";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Beállítások";
            this.Load += new System.EventHandler(this.frmInvoiceSettings_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.numOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numCarry)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.numStockInOut)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.numAutoSavePeriod)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on Load, after the designer defaults are in place, and overwrites them key by key.
        /// </summary>
        private void frmInvoiceSettings_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Each key is read separately and assigned in order, so a failure stops the
                // sequence and later controls keep their designer values.
                CashFlow.BusinessLogic.Settings Stg = new CashFlow.BusinessLogic.Settings();
                //Számla beállítások betöltése.
                this.numStockInOut.Value = Helpers.ConvertToInt(Stg.ReadInvoiceSetting("InOutPrintNumber"));
                // NumericUpDown.Value throws when the number is outside Minimum..Maximum. These
                // three boxes keep the default 0..100 range, so a stored 150 ends loading here.
                this.numCarry.Value = Helpers.ConvertToInt(Stg.ReadInvoiceSetting("CarryOutPrintNumber"));
                this.numOrder.Value = Helpers.ConvertToInt(Stg.ReadInvoiceSetting("OrderPrintNumber"));
                // Only the exact string "1" counts as checked; "0", "true", an empty string or
                // anything else leaves the box unchecked.
                this.chkIsInvItemOneRow.Checked =
                    (Stg.ReadInvoiceSetting("InvoiceItemInOneRow") == "1" ? true : false);
                this.chkIsItemSum.Checked = (Stg.ReadInvoiceSetting("InvoiceIsItemSum") == "1" ? true : false);
                this.chkIsTime.Checked = (Stg.ReadInvoiceSetting("InvoiceIsTime") == "1" ? true : false);
                this.chkIsUser.Checked = (Stg.ReadInvoiceSetting("InvoiceIsUser") == "1" ? true : false);
                this.chkIsDate.Checked = (Stg.ReadInvoiceSetting("InvoiceIsDate") == "1" ? true : false);
                this.chkIsAutoSave.Checked = (Stg.ReadInvoiceSetting("AutoSave") == "1" ? true : false);
                this.txtAutoSavePath.Text = Stg.ReadInvoiceSetting("AutoSavePath");
                this.chkShowCoLogo.Checked = (Stg.ReadInvoiceSetting("ShowCompanyLogo") == "1" ? true : false);
                this.txtCompanyLogo.Text = Stg.ReadInvoiceSetting("CompanyLogoPath");
                // Its range is 0..600, so a stored 900 throws, and the prefix and search keys
                // below it are not loaded.
                this.numAutoSavePeriod.Value = Helpers.ConvertToInt(Stg.ReadInvoiceSetting("AutoSavePeriod"));
                this.txtPrefixCarryOut.Text = Stg.ReadInvoiceSetting("PrefixCarryOut");

                // Both radios are set from the same key. If it holds neither "CODE" nor "NAME",
                // both end up unchecked, and a later save writes "NAME" because radProductCode is
                // not checked.
                this.radProductCode.Checked = (Stg.ReadInvoiceSetting("ProductDefaultSearch") == "CODE" ? true : false);
                this.radProductName.Checked = (Stg.ReadInvoiceSetting("ProductDefaultSearch") == "NAME" ? true : false);
            }
            catch (System.Exception Ex)
            {
                // Clears any result so a failed load does not carry a close result into the
                // dialog.
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások betöltése során.", Ex);
            }
        }

        /// <summary>
        /// btnSave also carries DialogResult.OK; resetting it to None on failure keeps the dialog
        /// from closing as if the save had succeeded.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                SaveData();
            }
            catch (System.Exception Ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások mentése során.", Ex);
            }
        }

        /// <summary>
        /// Writes every key on each save, whether or not it changed. Exceptions are passed up to
        /// btnSave_Click, which shows them.
        /// </summary>
        private void SaveData()
        {
            try
            {
                CashFlow.BusinessLogic.Settings Stg = new CashFlow.BusinessLogic.Settings();
                //Számla beállítások mentése.
                Stg.SaveInvoiceSetting("InOutPrintNumber", this.numStockInOut.Value.ToString());
                Stg.SaveInvoiceSetting("CarryOutPrintNumber", this.numCarry.Value.ToString());
                Stg.SaveInvoiceSetting("OrderPrintNumber", this.numOrder.Value.ToString());

                // Uses the same "1"/"0" encoding that frmInvoiceSettings_Load compares against.
                Stg.SaveInvoiceSetting("InvoiceItemInOneRow", (this.chkIsInvItemOneRow.Checked ? "1" : "0"));
                Stg.SaveInvoiceSetting("InvoiceIsItemSum", (this.chkIsItemSum.Checked ? "1" : "0"));
                Stg.SaveInvoiceSetting("InvoiceIsTime", (this.chkIsTime.Checked ? "1" : "0"));
                Stg.SaveInvoiceSetting("InvoiceIsUser", (this.chkIsUser.Checked ? "1" : "0"));
                Stg.SaveInvoiceSetting("InvoiceIsDate", (this.chkIsDate.Checked ? "1" : "0"));
                Stg.SaveInvoiceSetting("AutoSave", (this.chkIsAutoSave.Checked ? "1" : "0"));
                Stg.SaveInvoiceSetting("AutoSavePath", this.txtAutoSavePath.Text);
                Stg.SaveInvoiceSetting("ShowCompanyLogo", (this.chkShowCoLogo.Checked ? "1" : "0"));
                Stg.SaveInvoiceSetting("CompanyLogoPath", this.txtCompanyLogo.Text);
                Stg.SaveInvoiceSetting("AutoSavePeriod", this.numAutoSavePeriod.Value.ToString());
                Stg.SaveInvoiceSetting("PrefixCarryOut", this.txtPrefixCarryOut.Text);
                // Only the code radio is tested, so any state other than code-checked, including
                // neither checked, is stored as "NAME".
                Stg.SaveInvoiceSetting("ProductDefaultSearch", (this.radProductCode.Checked ? "CODE" : "NAME"));
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }


        /// <summary>
        /// With no path yet, the browser starts in the application's base directory; otherwise it
        /// starts at the stored path.
        /// </summary>
        private void btnAutoSavePath_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (this.txtAutoSavePath.Text.Length == 0)
                    this.folderBrowser.SelectedPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                else
                    this.folderBrowser.SelectedPath = this.txtAutoSavePath.Text;
                // Cancelling the dialog leaves the current path untouched.
                if (this.folderBrowser.ShowDialog() == DialogResult.OK)
                    this.txtAutoSavePath.Text = this.folderBrowser.SelectedPath.ToString();
            }
            catch (System.Exception Ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
            }
        }

        /// <summary>
        /// The filter offers two entries, JPG and GIF, and the dialog is reconfigured on every
        /// click.
        /// </summary>
        private void btnCompanyLogo_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.openFile.Title = "Válassza ki a logo file-t";
                this.openFile.Filter = "(Jpg kép file)|*.jpg|(Gif kép file)|*.gif";
                // Path.GetDirectoryName turns a stored "C:\img\logo.jpg" into "C:\img", so the
                // dialog reopens beside the current logo.
                if (this.txtCompanyLogo.Text.Length == 0)
                    this.openFile.InitialDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                else
                    this.openFile.InitialDirectory = Path.GetDirectoryName(this.txtCompanyLogo.Text);
                if (this.openFile.ShowDialog() == DialogResult.OK)
                    this.txtCompanyLogo.Text = this.openFile.FileName.ToString();
            }
            catch (System.Exception Ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Ex);
            }
        }

        /// <summary>
        /// Calls CreateBackUp immediately and does not first save the values edited on this form.
        /// btnSaveNow has DialogResult.None, so the dialog stays open afterwards.
        /// </summary>
        private void btnSaveNow_Click(object sender, System.EventArgs e)
        {
            try
            {
                CashFlow.BusinessLogic.Helpers.CreateBackUp();
                MessageBox.Show("Az adatbázist sikeresen kimentettük!", "", MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            catch (System.Exception Ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", Ex);
            }
        }
    }
}
