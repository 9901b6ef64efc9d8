/*
 * A dialog for one cash-point date that records how many notes or coins of each of 14 face values
 * are held, shows their total, and saves the counts. Load reads that date's stored counts and
 * fills the up-down controls while m_Updating is raised, then works out the total once. After
 * that, any change to an up-down goes to n1_ValueChanged, which adds up every count again. Saving
 * deletes the date's rows and inserts one row per nonzero count inside one transaction, so the
 * stored list is replaced rather than added to.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using System.Data;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmCashPointDenomination.
	/// </summary>
	public class frmCashPointDenomination : global::System.Windows.Forms.Form
	{
		private global::CashFlow.Windows.Controls.InfoBarLite infoBarLite;

		/// <summary>
		/// Must be set before the form is shown, because Load reads it to pick the stored counts.
		/// </summary>
		public global::System.DateTime CashPointDate
		{
			set { m_CashPointDate = value; }
		}
		/// <summary>
		/// Stays DateTime.MinValue if never set; Load, SaveData and btnSave_Click each turn it into
		/// the date text used in their SQL.
		/// </summary>
		private global::System.DateTime m_CashPointDate = default(global::System.DateTime);
		/// <summary>
		/// True only while Load fills the up-downs, so that n1_ValueChanged returns at once.
		/// </summary>
		private bool m_Updating = false;
		/// <summary>
		/// Must be set before the form is shown; it drives the red FF label and the bFFType value
		/// written by SaveData.
		/// </summary>
		public bool IsFFType
		{
			set { m_IsFFType = value; }
		}
		/// <summary>
		/// SaveData writes it into each row as the text of bool.ToString(), "True" or "False".
		/// </summary>
		private bool m_IsFFType = false;

		/// <summary>
		/// Only builds the controls; nothing is read from the database until Load runs.
		/// </summary>
		public frmCashPointDenomination()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
			private void InitializeComponent() {
				global::System.Resources.ResourceManager resources = new global::System.Resources.ResourceManager(typeof(CashFlow.frmCashPointDenomination));
				this.infoBarLite = new global::CashFlow.Windows.Controls.InfoBarLite();
				this.pnlBottom = new global::System.Windows.Forms.Panel();
				this.btnCancel = new global::PinkieControls.ButtonXP();
				this.btnSave = new global::PinkieControls.ButtonXP();
				this.lab1 = new global::System.Windows.Forms.Label();
				this.label1 = new global::System.Windows.Forms.Label();
				this.label2 = new global::System.Windows.Forms.Label();
				this.label3 = new global::System.Windows.Forms.Label();
				this.label4 = new global::System.Windows.Forms.Label();
				this.label5 = new global::System.Windows.Forms.Label();
				this.label6 = new global::System.Windows.Forms.Label();
				this.label7 = new global::System.Windows.Forms.Label();
				this.label8 = new global::System.Windows.Forms.Label();
				this.label9 = new global::System.Windows.Forms.Label();
				this.label10 = new global::System.Windows.Forms.Label();
				this.label11 = new global::System.Windows.Forms.Label();
				this.label12 = new global::System.Windows.Forms.Label();
				this.label13 = new global::System.Windows.Forms.Label();
				this.n1 = new global::System.Windows.Forms.NumericUpDown();
				this.n2 = new global::System.Windows.Forms.NumericUpDown();
				this.n5 = new global::System.Windows.Forms.NumericUpDown();
				this.n10 = new global::System.Windows.Forms.NumericUpDown();
				this.n20 = new global::System.Windows.Forms.NumericUpDown();
				this.n50 = new global::System.Windows.Forms.NumericUpDown();
				this.n100 = new global::System.Windows.Forms.NumericUpDown();
				this.n200 = new global::System.Windows.Forms.NumericUpDown();
				this.n500 = new global::System.Windows.Forms.NumericUpDown();
				this.n1000 = new global::System.Windows.Forms.NumericUpDown();
				this.n2000 = new global::System.Windows.Forms.NumericUpDown();
				this.n5000 = new global::System.Windows.Forms.NumericUpDown();
				this.n10000 = new global::System.Windows.Forms.NumericUpDown();
				this.n20000 = new global::System.Windows.Forms.NumericUpDown();
				this.label14 = new global::System.Windows.Forms.Label();
				this.labSum = new global::System.Windows.Forms.Label();
				this.labFF = new global::System.Windows.Forms.Label();
				this.pnlBottom.SuspendLayout();
				((global::System.ComponentModel.ISupportInitialize)(this.n1)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n2)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n5)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n10)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n20)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n50)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n100)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n200)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n500)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n1000)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n2000)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n5000)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n10000)).BeginInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n20000)).BeginInit();
				this.SuspendLayout();
				//
				// infoBarLite
				//
				this.infoBarLite.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
				this.infoBarLite.BackStyle = global::CashFlow.Windows.Controls.BackStyle.Transparent;
				this.infoBarLite.BorderSide = global::System.Windows.Forms.Border3DSide.Bottom;
				this.infoBarLite.BorderStyle = global::System.Windows.Forms.Border3DStyle.Etched;
				this.infoBarLite.Dock = global::System.Windows.Forms.DockStyle.Top;
				this.infoBarLite.GradientEndColor = global::System.Drawing.Color.White;
				this.infoBarLite.GradientMode = global::System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
				this.infoBarLite.GradientStartColor = global::System.Drawing.Color.DeepSkyBlue;
				this.infoBarLite.Image = (global::System.Drawing.Image)(resources.GetObject("infoBarLite.Image"));
				this.infoBarLite.ImageAlign = global::CashFlow.Windows.Controls.ImageAlignment.Left | global::CashFlow.Windows.Controls.ImageAlignment.Middle;
				this.infoBarLite.ImageOffsetX = 2;
				this.infoBarLite.ImageOffsetY = 0;
				this.infoBarLite.Location = new global::System.Drawing.Point(0, 0);
				this.infoBarLite.Name = "infoBarLite";
				this.infoBarLite.Size = new global::System.Drawing.Size(408, 48);
				this.infoBarLite.TabIndex = 0;
				this.infoBarLite.TabStop = false;
				this.infoBarLite.Text1 = "Címletjegyzék rögzítése";
				this.infoBarLite.Text1Font = new global::System.Drawing.Font("Tahoma", 12F, global::System.Drawing.FontStyle.Bold);
				this.infoBarLite.Text1ForeColor = global::System.Drawing.SystemColors.ControlText;
				this.infoBarLite.Text1OffsetX = 0;
				this.infoBarLite.Text1OffsetY = 0;
				this.infoBarLite.Text2 = "Új címletjegyzék";
				this.infoBarLite.Text2Font = new global::System.Drawing.Font("Tahoma", 8F);
				this.infoBarLite.Text2ForeColor = global::System.Drawing.SystemColors.ControlText;
				this.infoBarLite.Text2OffsetX = 20;
				this.infoBarLite.Text2OffsetY = 0;
				//
				// pnlBottom
				//
				this.pnlBottom.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
				this.pnlBottom.Controls.Add(this.labFF);
				this.pnlBottom.Controls.Add(this.btnCancel);
				this.pnlBottom.Controls.Add(this.btnSave);
				this.pnlBottom.Dock = global::System.Windows.Forms.DockStyle.Bottom;
				this.pnlBottom.Location = new global::System.Drawing.Point(0, 256);
				this.pnlBottom.Name = "pnlBottom";
				this.pnlBottom.Size = new global::System.Drawing.Size(408, 48);
				this.pnlBottom.TabIndex = 15;
				//
				// btnCancel
				//
				this.btnCancel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
				this.btnCancel.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
				this.btnCancel.DefaultScheme = true;
				this.btnCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
				this.btnCancel.Hint = "";
				this.btnCancel.Location = new global::System.Drawing.Point(322, 12);
				this.btnCancel.Name = "btnCancel";
				this.btnCancel.Scheme = global::PinkieControls.ButtonXP.Schemes.Blue;
				this.btnCancel.Size = new global::System.Drawing.Size(72, 24);
				this.btnCancel.TabIndex = 1;
				this.btnCancel.Text = "Bezár";
				//
				// btnSave
				//
				this.btnSave.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
				this.btnSave.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
				this.btnSave.DefaultScheme = true;
				this.btnSave.DialogResult = global::System.Windows.Forms.DialogResult.OK;
				this.btnSave.Hint = "";
				this.btnSave.Location = new global::System.Drawing.Point(234, 12);
				this.btnSave.Name = "btnSave";
				this.btnSave.Scheme = global::PinkieControls.ButtonXP.Schemes.Blue;
				this.btnSave.Size = new global::System.Drawing.Size(72, 24);
				this.btnSave.TabIndex = 0;
				this.btnSave.Text = "Mentés";
				this.btnSave.Click += new global::System.EventHandler(this.btnSave_Click);
				//
				// lab1
				//
				this.lab1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lab1.Location = new global::System.Drawing.Point(16, 56);
				this.lab1.Name = "lab1";
				this.lab1.Size = new global::System.Drawing.Size(48, 16);
				this.lab1.TabIndex = 0;
				this.lab1.Text = "1";
				this.lab1.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label1
				//
				this.label1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label1.Location = new global::System.Drawing.Point(16, 80);
				this.label1.Name = "label1";
				this.label1.Size = new global::System.Drawing.Size(48, 16);
				this.label1.TabIndex = 0;
				this.label1.Text = "2";
				this.label1.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label2
				//
				this.label2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label2.Location = new global::System.Drawing.Point(16, 104);
				this.label2.Name = "label2";
				this.label2.Size = new global::System.Drawing.Size(48, 16);
				this.label2.TabIndex = 0;
				this.label2.Text = "5";
				this.label2.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label3
				//
				this.label3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label3.Location = new global::System.Drawing.Point(16, 128);
				this.label3.Name = "label3";
				this.label3.Size = new global::System.Drawing.Size(48, 16);
				this.label3.TabIndex = 0;
				this.label3.Text = "10";
				this.label3.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label4
				//
				this.label4.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label4.Location = new global::System.Drawing.Point(16, 152);
				this.label4.Name = "label4";
				this.label4.Size = new global::System.Drawing.Size(48, 16);
				this.label4.TabIndex = 0;
				this.label4.Text = "20";
				this.label4.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label5
				//
				this.label5.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label5.Location = new global::System.Drawing.Point(16, 176);
				this.label5.Name = "label5";
				this.label5.Size = new global::System.Drawing.Size(48, 16);
				this.label5.TabIndex = 0;
				this.label5.Text = "50";
				this.label5.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label6
				//
				this.label6.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label6.Location = new global::System.Drawing.Point(16, 200);
				this.label6.Name = "label6";
				this.label6.Size = new global::System.Drawing.Size(48, 16);
				this.label6.TabIndex = 0;
				this.label6.Text = "100";
				this.label6.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label7
				//
				this.label7.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label7.Location = new global::System.Drawing.Point(208, 56);
				this.label7.Name = "label7";
				this.label7.Size = new global::System.Drawing.Size(48, 16);
				this.label7.TabIndex = 0;
				this.label7.Text = "200";
				this.label7.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label8
				//
				this.label8.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label8.Location = new global::System.Drawing.Point(208, 80);
				this.label8.Name = "label8";
				this.label8.Size = new global::System.Drawing.Size(48, 16);
				this.label8.TabIndex = 0;
				this.label8.Text = "500";
				this.label8.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label9
				//
				this.label9.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label9.Location = new global::System.Drawing.Point(208, 104);
				this.label9.Name = "label9";
				this.label9.Size = new global::System.Drawing.Size(48, 16);
				this.label9.TabIndex = 0;
				this.label9.Text = "1 000";
				this.label9.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label10
				//
				this.label10.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label10.Location = new global::System.Drawing.Point(208, 128);
				this.label10.Name = "label10";
				this.label10.Size = new global::System.Drawing.Size(48, 16);
				this.label10.TabIndex = 0;
				this.label10.Text = "2 000";
				this.label10.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label11
				//
				this.label11.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label11.Location = new global::System.Drawing.Point(208, 152);
				this.label11.Name = "label11";
				this.label11.Size = new global::System.Drawing.Size(48, 16);
				this.label11.TabIndex = 0;
				this.label11.Text = "5 000";
				this.label11.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label12
				//
				this.label12.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label12.Location = new global::System.Drawing.Point(208, 176);
				this.label12.Name = "label12";
				this.label12.Size = new global::System.Drawing.Size(48, 16);
				this.label12.TabIndex = 0;
				this.label12.Text = "10 000";
				this.label12.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// label13
				//
				this.label13.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label13.Location = new global::System.Drawing.Point(208, 200);
				this.label13.Name = "label13";
				this.label13.Size = new global::System.Drawing.Size(48, 16);
				this.label13.TabIndex = 0;
				this.label13.Text = "20 000";
				this.label13.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
				//
				// n1
				//
				this.n1.Location = new global::System.Drawing.Point(90, 56);
				this.n1.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n1.Name = "n1";
				this.n1.Size = new global::System.Drawing.Size(88, 20);
				this.n1.TabIndex = 1;
				this.n1.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n1.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n2
				//
				this.n2.Location = new global::System.Drawing.Point(90, 80);
				this.n2.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n2.Name = "n2";
				this.n2.Size = new global::System.Drawing.Size(88, 20);
				this.n2.TabIndex = 2;
				this.n2.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n2.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n5
				//
				this.n5.Location = new global::System.Drawing.Point(90, 104);
				this.n5.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n5.Name = "n5";
				this.n5.Size = new global::System.Drawing.Size(88, 20);
				this.n5.TabIndex = 3;
				this.n5.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n5.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n10
				//
				this.n10.Location = new global::System.Drawing.Point(90, 128);
				this.n10.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n10.Name = "n10";
				this.n10.Size = new global::System.Drawing.Size(88, 20);
				this.n10.TabIndex = 4;
				this.n10.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n10.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n20
				//
				this.n20.Location = new global::System.Drawing.Point(90, 152);
				this.n20.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n20.Name = "n20";
				this.n20.Size = new global::System.Drawing.Size(88, 20);
				this.n20.TabIndex = 5;
				this.n20.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n20.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n50
				//
				this.n50.Location = new global::System.Drawing.Point(90, 176);
				this.n50.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n50.Name = "n50";
				this.n50.Size = new global::System.Drawing.Size(88, 20);
				this.n50.TabIndex = 6;
				this.n50.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n50.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n100
				//
				this.n100.Location = new global::System.Drawing.Point(90, 200);
				this.n100.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n100.Name = "n100";
				this.n100.Size = new global::System.Drawing.Size(88, 20);
				this.n100.TabIndex = 7;
				this.n100.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n100.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n200
				//
				this.n200.Location = new global::System.Drawing.Point(280, 56);
				this.n200.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n200.Name = "n200";
				this.n200.Size = new global::System.Drawing.Size(88, 20);
				this.n200.TabIndex = 8;
				this.n200.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n200.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n500
				//
				this.n500.Location = new global::System.Drawing.Point(280, 80);
				this.n500.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n500.Name = "n500";
				this.n500.Size = new global::System.Drawing.Size(88, 20);
				this.n500.TabIndex = 9;
				this.n500.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n500.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n1000
				//
				this.n1000.Location = new global::System.Drawing.Point(280, 104);
				this.n1000.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n1000.Name = "n1000";
				this.n1000.Size = new global::System.Drawing.Size(88, 20);
				this.n1000.TabIndex = 10;
				this.n1000.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n1000.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n2000
				//
				this.n2000.Location = new global::System.Drawing.Point(280, 128);
				this.n2000.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n2000.Name = "n2000";
				this.n2000.Size = new global::System.Drawing.Size(88, 20);
				this.n2000.TabIndex = 11;
				this.n2000.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n2000.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n5000
				//
				this.n5000.Location = new global::System.Drawing.Point(280, 152);
				this.n5000.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n5000.Name = "n5000";
				this.n5000.Size = new global::System.Drawing.Size(88, 20);
				this.n5000.TabIndex = 12;
				this.n5000.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n5000.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n10000
				//
				this.n10000.Location = new global::System.Drawing.Point(280, 176);
				this.n10000.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n10000.Name = "n10000";
				this.n10000.Size = new global::System.Drawing.Size(88, 20);
				this.n10000.TabIndex = 13;
				this.n10000.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n10000.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// n20000
				//
				this.n20000.Location = new global::System.Drawing.Point(280, 200);
				this.n20000.Maximum = new decimal(new int[] {1000000,
					0,
					0,
					0});
				this.n20000.Name = "n20000";
				this.n20000.Size = new global::System.Drawing.Size(88, 20);
				this.n20000.TabIndex = 14;
				this.n20000.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
				this.n20000.ValueChanged += new global::System.EventHandler(this.n1_ValueChanged);
				//
				// label14
				//
				this.label14.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.label14.Location = new global::System.Drawing.Point(16, 232);
				this.label14.Name = "label14";
				this.label14.Size = new global::System.Drawing.Size(64, 16);
				this.label14.TabIndex = 0;
				this.label14.Text = "Összesen:";
				//
				// labSum
				//
				this.labSum.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.labSum.Location = new global::System.Drawing.Point(88, 232);
				this.labSum.Name = "labSum";
				this.labSum.Size = new global::System.Drawing.Size(128, 16);
				this.labSum.TabIndex = 16;
				this.labSum.Text = "8 888 888 888 Ft.";
				//
				// labFF
				//
				this.labFF.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 8.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.labFF.ForeColor = global::System.Drawing.Color.Red;
				this.labFF.Location = new global::System.Drawing.Point(208, 16);
				this.labFF.Name = "labFF";
				this.labFF.Size = new global::System.Drawing.Size(19, 14);
				this.labFF.TabIndex = 2;
				this.labFF.Text = "FF";
				//
				// frmCashPointDenomination
				//
				this.AutoScaleBaseSize = new global::System.Drawing.Size(5, 13);
				this.ClientSize = new global::System.Drawing.Size(408, 304);
				this.Controls.Add(this.labSum);
				this.Controls.Add(this.label14);
				this.Controls.Add(this.n20000);
				this.Controls.Add(this.n10000);
				this.Controls.Add(this.n5000);
				this.Controls.Add(this.n2000);
				this.Controls.Add(this.n1000);
				this.Controls.Add(this.n500);
				this.Controls.Add(this.n200);
				this.Controls.Add(this.n100);
				this.Controls.Add(this.n50);
				this.Controls.Add(this.n20);
				this.Controls.Add(this.n10);
				this.Controls.Add(this.n5);
				this.Controls.Add(this.n2);
				this.Controls.Add(this.n1);
				this.Controls.Add(this.label13);
				this.Controls.Add(this.label12);
				this.Controls.Add(this.label11);
				this.Controls.Add(this.label10);
				this.Controls.Add(this.label9);
				this.Controls.Add(this.label8);
				this.Controls.Add(this.label7);
				this.Controls.Add(this.label6);
				this.Controls.Add(this.label5);
				this.Controls.Add(this.label4);
				this.Controls.Add(this.label3);
				this.Controls.Add(this.label2);
				this.Controls.Add(this.label1);
				this.Controls.Add(this.lab1);
				this.Controls.Add(this.pnlBottom);
				this.Controls.Add(this.infoBarLite);
				this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "frmCashPointDenomination";
				this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
				this.Text = "Címletjegyzék";
				this.Load += new global::System.EventHandler(this.frmCashPointDenomination_Load);
				this.pnlBottom.ResumeLayout(false);
				((global::System.ComponentModel.ISupportInitialize)(this.n1)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n2)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n5)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n10)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n20)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n50)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n100)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n200)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n500)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n1000)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n2000)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n5000)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n10000)).EndInit();
				((global::System.ComponentModel.ISupportInitialize)(this.n20000)).EndInit();
				this.ResumeLayout(false);
			}
		#endregion

		/// <summary>
		/// Any exception, from the query or from a stored count, is reported through ErrorHandler.
		/// The form still opens, showing whatever controls were filled before the failure.
		/// </summary>
		private void frmCashPointDenomination_Load( object sender, System.EventArgs e )
		{
			try
			{
				labFF.Visible = m_IsFFType;
				// Mono lays an up-down's text box under its buttons, which hides right-aligned
				// digits; docking the buttons first gives the text box the rest of the width.
				// Mono also takes a typed count into Value only on Enter, not when the field is left
				// (Tab, a click on Mentés) as Windows does; leaving the field takes it in here.
				foreach (Control c in Controls)
					if (c is NumericUpDown)
					{
						c.Controls.SetChildIndex(c.Controls[0], c.Controls.Count - 1);
						// The typed text is clamped into Minimum..Maximum, so typing 2500000 gives
						// 1,000,000 instead of making the Value setter throw.
						c.Leave += delegate(object s, EventArgs a) { NumericUpDown n = (NumericUpDown)s; n.Value = Math.Min(n.Maximum, Math.Max(n.Minimum, Helpers.ConvertToInt(n.Text))); };
					}
		
		
				// Stays on screen if an exception skips the closing recalculation.
				this.labSum.Text = "0 Ft";
				
				// Only uValuta 0 rows are read, matching the value SaveData writes.
				string query = "SELECT D.nValue, N.nValue As Bill FROM Denomination D" +
					" INNER JOIN Notes N ON N.nID = D.nNotesID" +
					" WHERE D.dCashPointDate =" + Helpers.dSQLstr(m_CashPointDate.ToString().Substring(0,10)) +
					" AND D.uValuta = 0";
				DataSet ds = SqlHelpers.RunSqlReturnDataSet(query);
				// Set before any control is filled and reset in the finally, so an exception while
				// filling never leaves the total frozen.
				m_Updating = true;
				try
				{
					// An empty result leaves every control at its default of 0, and the
					// recalculation below then shows a total of 0.
					if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
					{

						for(int i = 0; i < ds.Tables[0].Rows.Count; i++ )
						{
							DataRow dr = ds.Tables[0].Rows[i];
							// Rows are matched by the denomination's face value from Notes, not by
							// nNotesID. A value with no case is ignored and leaves its control at
							// 0.
							switch ( dr["Bill"].ToString() ) 
							{
																   
								#region Switch
							
								case "1":	
									// A stored count outside 0..1,000,000 makes this setter throw.
									// The outer catch then reports the error and the closing total
									// recalculation is skipped.
									this.n1.Value = decimal.Parse(dr["nValue"].ToString());
									// continue moves on to the next row and so ends each case,
									// doing the job of break.
									continue;
									
								case "2":
									this.n2.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "5":	
									this.n5.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "10":
									this.n10.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "20":
									this.n20.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "50":
									this.n50.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "100":
									this.n100.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "200":
									this.n200.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "500":
									this.n500.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "1000":
									this.n1000.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "2000":
									this.n2000.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "5000":
									this.n5000.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "10000":
									this.n10000.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
									
								case "20000":
									this.n20000.Value = decimal.Parse(dr["nValue"].ToString());
									continue;
								#endregion
							}
								
						}
					}
				}
				finally
				{
					m_Updating = false;
				}
				// Null arguments are passed because the handler reads neither sender nor e.
				this.n1_ValueChanged(null,null);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett a címletjegyzék betöltése során.", ex);
			}
		}

		#region n1_ValueChanged
		/// <summary>
		/// Shared ValueChanged handler of all 14 up-downs. It ignores which control fired and
		/// multiplies every count by its face value each time, so the total never depends on
		/// earlier results.
		/// </summary>
		private void n1_ValueChanged(object sender, System.EventArgs e) 
		{
			try
			{
				// Each Value assignment during Load raises this handler; m_Updating skips those 14
				// recalculations, and Load calls the handler once at the end instead.
				if (m_Updating) return;
				decimal d = new decimal(0);
				// Counts are limited to 0..1,000,000 each, and the denominations add up to 38,888,
				// so the total is at most 38,888,000,000, well within decimal. Example: 3 × 1000 +
				// 2 × 5 = 3010.
				d = this.n1.Value + this.n2.Value * 2 + this.n5.Value * 5 + 
					this.n10.Value*10 + this.n20.Value * 20 + this.n50.Value * 50 + 
					this.n100.Value*100 + this.n200.Value * 200 + this.n500.Value * 500 + 
					this.n1000.Value * 1000 + this.n2000.Value * 2000 + this.n5000.Value * 5000 + 
					this.n10000.Value * 10000 + this.n20000.Value * 20000;
				// The total goes through a string and a double before being formatted with 0
				// decimals. The largest possible total, 38,888,000,000, is held exactly by a
				// double.
				this.labSum.Text = Helpers.FormatDoubleStr(Helpers.ConvertToDouble(d.ToString()),0);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett a tételek összesítése során.", ex);
			}
		}
		#endregion

		#region Címletjegyzékelés mentése.

        /// <summary>
        /// Called only from btnSave_Click inside its open transaction, so a failing insert is
        /// rolled back along with the delete.
        /// </summary>
        private void SaveData(int noteID, decimal dValue)
        {
            // Zero counts are not stored. On reload a missing row leaves its control at its
            // default of 0.
            if (dValue <= 0) return;
 
            // uValuta is always written as 0, the only value Load reads back.
            string queryStr = "INSERT INTO Denomination " +
                " (dCashPointDate, uValuta, nNotesID, nValue, bFFType)" +
                " VALUES ( " + Helpers.dSQLstr(m_CashPointDate.ToString().Substring(0, 10)) + ", " +
                "0, " + noteID.ToString() + ", " + dValue.ToString() + ", '" + m_IsFFType.ToString() + "' )";
            SqlHelpers.RunSql (queryStr);

        }

        #endregion

        #region Válaszfüggvény.

        /// <summary>
        /// The button's DialogResult.OK closes the dialog after this handler returns, unless the
        /// catch clears it.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            SqlHelpers.BeginTransaction();
            try
            {
                // The day's rows are deleted first so that saving replaces the count instead of
                // adding to it. Delete and inserts share one transaction.
                string deleteQuery = "DELETE FROM Denomination WHERE dCashPointDate = " +
					Helpers.dSQLstr(m_CashPointDate.ToString());
                // If the delete throws, no insert runs, and the catch rolls back and keeps the
                // form open.
                SqlHelpers.RunSql(deleteQuery);

                // IDs 1–14 go in ascending denomination order. Load maps rows back through
                // Notes.nValue, so each ID must be the Notes row for that face value.
                SaveData(1, this.n1.Value);
                SaveData(2, this.n2.Value);
                SaveData(3, this.n5.Value);
                SaveData(4, this.n10.Value);
                SaveData(5, this.n20.Value);
                SaveData(6, this.n50.Value);
                SaveData(7, this.n100.Value);
                SaveData(8, this.n200.Value);
                SaveData(9, this.n500.Value);
                SaveData(10, this.n1000.Value);
                SaveData(11, this.n2000.Value);
                SaveData(12, this.n5000.Value);
                SaveData(13, this.n10000.Value);
                SaveData(14, this.n20000.Value);

                // Reached only when the delete and all 14 SaveData calls succeed.
                SqlHelpers.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Undoes the delete as well as the inserts, so a failed save leaves the previously
                // stored counts in place.
                SqlHelpers.RollbackTransaction();
                // btnSave carries DialogResult.OK; clearing the result keeps the dialog open after
                // a failed save, so the counts are not lost.
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Kivétel keletkezett a címletjegyzék mentése során.", ex);
            }
        }
		#endregion

		/// <summary>
		/// Docked to the bottom; holds the two buttons and labFF.
		/// </summary>
		private global::System.Windows.Forms.Panel pnlBottom;
		/// <summary>
		/// Hidden by Load unless IsFFType was set.
		/// </summary>
		private global::System.Windows.Forms.Label labFF;
		private global::PinkieControls.ButtonXP btnCancel;
		private global::PinkieControls.ButtonXP btnSave;
		/// <summary>
		/// lab1 and label1 to label13 only show the face values beside the up-downs; no code reads
		/// them.
		/// </summary>
		private global::System.Windows.Forms.Label lab1;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.Label label4;
		private global::System.Windows.Forms.Label label5;
		private global::System.Windows.Forms.Label label6;
		private global::System.Windows.Forms.Label label7;
		private global::System.Windows.Forms.Label label8;
		private global::System.Windows.Forms.Label label9;
		private global::System.Windows.Forms.Label label10;
		private global::System.Windows.Forms.Label label11;
		private global::System.Windows.Forms.Label label12;
		private global::System.Windows.Forms.Label label13;
		/// <summary>
		/// Each up-down's name matches the face value that n1_ValueChanged multiplies it by and
		/// that Load's switch matches. SaveData's note ID follows the same order, from 1 for n1 up
		/// to 14 for n20000.
		/// </summary>
		private global::System.Windows.Forms.NumericUpDown n1;
		private global::System.Windows.Forms.NumericUpDown n2;
		private global::System.Windows.Forms.NumericUpDown n5;
		private global::System.Windows.Forms.NumericUpDown n10;
		private global::System.Windows.Forms.NumericUpDown n20;
		private global::System.Windows.Forms.NumericUpDown n50;
		private global::System.Windows.Forms.NumericUpDown n100;
		private global::System.Windows.Forms.NumericUpDown n200;
		private global::System.Windows.Forms.NumericUpDown n500;
		private global::System.Windows.Forms.NumericUpDown n1000;
		private global::System.Windows.Forms.NumericUpDown n2000;
		private global::System.Windows.Forms.NumericUpDown n5000;
		private global::System.Windows.Forms.NumericUpDown n10000;
		private global::System.Windows.Forms.NumericUpDown n20000;
		private global::System.Windows.Forms.Label label14;
		/// <summary>
		/// Written by Load and n1_ValueChanged; the designer text is replaced before the form is
		/// seen.
		/// </summary>
		private global::System.Windows.Forms.Label labSum;
		/// <summary>
		/// InitializeComponent never assigns it, so it stays null and Dispose skips it.
		/// </summary>
		private global::System.ComponentModel.Container components = null;
	}
}
