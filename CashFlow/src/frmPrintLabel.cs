/*
 * Prints delivery labels on a matrix printer through the native matrix.dll, placing up to three
 * labels side by side in each printed row. On load it checks that the library file exists, sets
 * the header text from the protocol or delivery-note number, and fills the printer list. Print
 * starts a database transaction and reads label geometry from the application settings. It then
 * continues numbering from the highest stored label number, inserts a Labels row for every box,
 * and builds seven padded text lines per row of labels. The caller sets the write-only properties
 * before showing the form, and the user's answer after printing decides whether the inserts are
 * committed or rolled back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmPrintLabel.
	/// </summary>
	public class frmPrintLabel : System.Windows.Forms.Form
	{
		private PinkieControls.ButtonXP btnPrint;
		private CashFlow.Windows.Controls.InfoBarLite infoBar;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel2;
		private PinkieControls.ButtonXP btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbPrinter;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numPosition;

		/// <summary>
		/// Called once per text line, with the name shown in cmbPrinter as the target; the callers
		/// here never check its int result.
		/// </summary>
		[DllImport("matrix.dll",CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern int PrintMatrixLine(String PrinterName,String Content);

		/// <summary>
		/// Fills the string passed by reference; the load handler reads it as a list of printer
		/// names, each ending in ';'.
		/// </summary>
		[DllImport("matrix.dll",CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern int GetPrinterList(ref String PrinterList);

		/// <summary>
		/// Chooses which header text is shown and is passed to GetSpeditorLabel to select the rows
		/// to print.
		/// </summary>
		private bool m_PrintAll = false;
		public bool PrintAll
		{
			set { m_PrintAll = value; }
		}

		/// <summary>
		/// Passed with SpeditorItemID and PrintAll to GetSpeditorLabel.
		/// </summary>
		private Guid m_SpeditorID = Guid.Empty;
		public Guid SpeditorID
		{
			set { m_SpeditorID = value; }
		}

		private Guid m_SpeditorItemID = Guid.Empty;
		public Guid SpeditorItemID
		{
			set { m_SpeditorItemID = value; }
		}

		/// <summary>
		/// Shown in the header only when PrintAll is true; CarryNumber is shown otherwise.
		/// </summary>
		private String m_SpeditorNumber = String.Empty;
		public String SpeditorNumber
		{
			set { m_SpeditorNumber = value; }
		}

		private String m_CarryNumber= String.Empty;
		public String CarryNumber
		{
			set { m_CarryNumber = value; }
		}




		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPrintLabel()
		{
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPrintLabel));
			this.infoBar = new CashFlow.Windows.Controls.InfoBarLite();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.numPosition = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbPrinter = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnPrint = new PinkieControls.ButtonXP();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPosition)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBar
			// 
			this.infoBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBar.BackStyle = CashFlow.Windows.Controls.BackStyle.Transparent;
			this.infoBar.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBar.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBar.GradientEndColor = System.Drawing.Color.White;
			this.infoBar.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBar.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBar.Image = ((System.Drawing.Image)(resources.GetObject("infoBar.Image")));
			this.infoBar.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.West;
			this.infoBar.ImageOffsetX = 2;
			this.infoBar.ImageOffsetY = 0;
			this.infoBar.Location = new System.Drawing.Point(0, 0);
			this.infoBar.Name = "infoBar";
			this.infoBar.Size = new System.Drawing.Size(424, 48);
			this.infoBar.TabIndex = 1;
			this.infoBar.TabStop = false;
			this.infoBar.Text1 = "Címkék nyomtatása";
			this.infoBar.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBar.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBar.Text1OffsetX = 0;
			this.infoBar.Text1OffsetY = 0;
			this.infoBar.Text2 = "Szállítási jegyzőkönyv alapján címke nyomtatás";
			this.infoBar.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBar.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBar.Text2OffsetX = 20;
			this.infoBar.Text2OffsetY = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.numPosition);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.cmbPrinter);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 96);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Nyomtatási beállítások";
			// 
			// numPosition
			// 
			this.numPosition.Location = new System.Drawing.Point(120, 53);
			this.numPosition.Maximum = new System.Decimal(new int[] {
																		3,
																		0,
																		0,
																		0});
			this.numPosition.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.numPosition.Name = "numPosition";
			this.numPosition.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numPosition.Size = new System.Drawing.Size(48, 20);
			this.numPosition.TabIndex = 3;
			this.numPosition.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Címke pozíció:";
			// 
			// cmbPrinter
			// 
			this.cmbPrinter.Location = new System.Drawing.Point(120, 22);
			this.cmbPrinter.Name = "cmbPrinter";
			this.cmbPrinter.Size = new System.Drawing.Size(280, 21);
			this.cmbPrinter.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Nyomtató:";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnPrint);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 150);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(424, 48);
			this.panel2.TabIndex = 4;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(340, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPrint.DefaultScheme = true;
			this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrint.Hint = "";
			this.btnPrint.Location = new System.Drawing.Point(252, 12);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnPrint.Size = new System.Drawing.Size(72, 24);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "Nyomtatás";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// frmPrintLabel
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(424, 198);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.infoBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPrintLabel";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Címkék nyomtatása";
			this.Load += new System.EventHandler(this.frmPrintLabel_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numPosition)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		private void frmPrintLabel_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Without the library, the P/Invoke calls would fail at print time, so Print is
				// disabled and loading stops before the printer list is queried.
				if(!System.IO.File.Exists(String.Format("{0}\\matrix.dll",AppDomain.CurrentDomain.BaseDirectory)))
				{
					MessageBox.Show("A matrix.dll nem található!","",MessageBoxButtons.OK,MessageBoxIcon.Information);
					btnPrint.Enabled = false;
					return;
				}
				if(m_PrintAll)
					infoBar.Text2 = "A " + m_SpeditorNumber + " jegyzőkönyv címkéinek nyomtatása";
				else
					infoBar.Text2 = "A " + m_CarryNumber + " szállítólevél címkéinek nyomtatása";

				String PrinterList = String.Empty;
				String pname = String.Empty;
				String k = String.Empty;
				int l = GetPrinterList(ref PrinterList);
				// Characters build up in pname until a ';' ends the name, which is then added;
				// "A;B;" yields A and B, while a last name with no trailing ';' is never added.
				for (int i = 0 ; i < PrinterList.Length ; i ++)
				{
					if (PrinterList[i] == ';')
					{
						cmbPrinter.Items.Add(pname);
						// A later match overwrites an earlier one, so the last matching name is
						// preselected; if none matches, k stays empty.
						if (pname.IndexOf("Epson") > -1)
							k = pname;
						pname = String.Empty;
					}
					else
						pname = pname + PrinterList[i];
				}
				// The combo's text, not its selected item, is the printer name passed to every
				// print call.
				cmbPrinter.Text = k;		
			}
			catch(Exception err)
			{
				throw err;
			}
		}

		/// <summary>
		/// Returns exactly len characters by truncating or padding with spaces, so columns keep
		/// fixed widths: ftext("ab",4) gives "ab  ", and ftext("abcdef",4) gives "abcd".
		/// </summary>
		private String ftext(String str,int len)
		{
			String retVal = String.Empty;
			if(str.Length > len)
				retVal = str.Substring(0,len);
			else 
			{
				retVal = str;
				for(int i = str.Length;i<len;i++)
					retVal = retVal + " ";
			}
			return retVal;
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Started first so that every Labels insert below can be undone, either on an
				// exception or when the user reports a failed print.
				SqlHelpers.BeginTransaction();
				// Widths and distances are counts of characters or lines; a missing or non-numeric
				// key throws here, which the catch handles with a rollback.
				int labelWidth_1 = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["MatrixLabel1Width"].ToString());
				int labelWidth_2 = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["MatrixLabel2Width"].ToString());
				int labelWidth_3 = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["MatrixLabel3Width"].ToString());
				int labelDistance = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["MatrixLabelWidthDistance"].ToString());
				int labelHeightDistance = int.Parse(System.Configuration.ConfigurationSettings.AppSettings["MatrixLabelHeightDistance"].ToString());
		
				String ownName = "Feladó: " + Helpers.SQLOneValue("cName","OwnData","");
				// labNumberInt is incremented before each use, so the first new label gets the
				// stored maximum plus one.
				String labNumber =	Helpers.SQLOneValue("MAX(LabelNumber) AS LAB","Labels","");
				int labNumberInt = Helpers.ConvertToInt(labNumber);

				Speditor speditor = new Speditor();
				DataSet labDS = new DataSet();
				labDS = speditor.GetSpeditorLabel(m_SpeditorID,m_SpeditorItemID,m_PrintAll);
				// repeat counts the columns already filled in the current printed row (0 to 3);
				// orinum keeps the stored box count before a zero is replaced by 1.
				Int32 repeat = 0;   
				Int32 boxnum = 0;
				Int32 orinum = 0;

				String s1 = String.Empty;
				String s2 = String.Empty;
				String s3 = String.Empty;
				String s4 = String.Empty;
				String s5 = String.Empty;
				String s6 = String.Empty;
				String s7 = String.Empty;
				String cargoDate = String.Empty;
				String sql = String.Empty;

				if(labDS.Tables.Count > 0)
				{
					for(int i = 0;i < labDS.Tables[0].Rows.Count;i++)
					{
						DataRow datarow = labDS.Tables[0].Rows[i];
						// Takes the first 10 characters after removing spaces; a value shorter
						// than that throws and rolls back.
						cargoDate = datarow["dCargoDate"].ToString().Replace(" ","").Substring(0,10);

						// For the first record only, a start position of 2 or 3 pre-fills the
						// skipped columns with blanks and sets repeat accordingly; with widths of
						// 30 and a distance of 2, position 3 gives 62 blanks, and the first label
						// lands in column 3.
						if(i==0 && numPosition.Value == 2)
						{
							repeat = 1;
							s1 = ftext(" ",labelWidth_1);
							s2 = ftext(" ",labelWidth_1);
							s3 = ftext(" ",labelWidth_1);
							s4 = ftext(" ",labelWidth_1);
							s5 = ftext(" ",labelWidth_1);
							s6 = ftext(" ",labelWidth_1);
							s7 = ftext(" ",labelWidth_1);
						}
						else if (i==0 && numPosition.Value == 3)
						{
							repeat = 2;
							s1 = ftext(" ",labelWidth_1+labelDistance+labelWidth_2);
							s2 = ftext(" ",labelWidth_1+labelDistance+labelWidth_2);
							s3 = ftext(" ",labelWidth_1+labelDistance+labelWidth_2);
							s4 = ftext(" ",labelWidth_1+labelDistance+labelWidth_2);
							s5 = ftext(" ",labelWidth_1+labelDistance+labelWidth_2);
							s6 = ftext(" ",labelWidth_1+labelDistance+labelWidth_2);
							s7 = ftext(" ",labelWidth_1+labelDistance+labelWidth_2);
						}

						boxnum = Helpers.ConvertToInt(datarow["nBoxNumber"].ToString());
						orinum = boxnum;
						// A record with zero boxes still gets one label, whose box line carries no
						// count.
						if(boxnum == 0)
							boxnum = 1;

						// Each box gets a new label number, its own Labels row and the next free
						// column; because repeat is not reset per record, one printed row can hold
						// labels from different records.
						for(int j = 0;j < boxnum;j++)
						{
							repeat++;
							labNumberInt ++;
							// The first column replaces s1 to s7, which starts a new row, while
							// columns 2 and 3 append a gap of labelDistance blanks and then their
							// text.
							if(repeat == 1)
							{
								sql = " INSERT INTO Labels"  +
									"( uSpeditorItemID, uInvoiceID, LabelNumber )" +
									" VALUES ("+
									Helpers.SQLstr(datarow["uID"].ToString()) + "," +
									Helpers.SQLstr(datarow["uInvoiceID"].ToString()) + "," +
									labNumberInt.ToString() +
									" )";
								SqlHelpers.RunSql(sql);

								s1 = ftext("Címkeszám: " + labNumberInt.ToString(),labelWidth_1);
								s2 = ftext(ownName,labelWidth_1);
								s3 = ftext("Megrendelő: " + datarow["cName"].ToString(),labelWidth_1);
								s4 = ftext("Szállítószám: " + datarow["cInvoiceNumber"].ToString(),labelWidth_1);
								s5 = ftext("Rendelés: " + datarow["cExtOrder1"].ToString(),labelWidth_1);
								s6 = ftext("Feladás dátuma: " + cargoDate,labelWidth_1);
								// Shows the total and the box index, so 3 boxes give 3/1, 3/2 and
								// 3/3.
								if(orinum > 0)
									s7 = ftext("Dobozszám: " + orinum.ToString() + "/" + (j+1).ToString(),labelWidth_1);
								else
									s7 = ftext("Dobozszám: ",labelWidth_1);
							}
							if(repeat == 2)
							{
								sql = " INSERT INTO Labels"  +
									"( uSpeditorItemID, uInvoiceID, LabelNumber )" +
									" VALUES ("+
									Helpers.SQLstr(datarow["uID"].ToString()) + "," +
									Helpers.SQLstr(datarow["uInvoiceID"].ToString()) + "," +
									labNumberInt.ToString() +
									" )";
								SqlHelpers.RunSql(sql);

								s1 = s1 + ftext(" ",labelDistance);
								s2 = s2 + ftext(" ",labelDistance);
								s3 = s3 + ftext(" ",labelDistance);
								s4 = s4 + ftext(" ",labelDistance);
								s5 = s5 + ftext(" ",labelDistance);
								s6 = s6 + ftext(" ",labelDistance);
								s7 = s7 + ftext(" ",labelDistance);

								s1 = s1 + ftext("Címkeszám: " + labNumberInt.ToString(),labelWidth_2);
								s2 = s2 + ftext(ownName,labelWidth_2);
								s3 = s3 + ftext("Megrendelő: " + datarow["cName"].ToString(),labelWidth_2);
								s4 = s4 + ftext("Szállítószám: " + datarow["cInvoiceNumber"].ToString(),labelWidth_2);
								s5 = s5 + ftext("Rendelés: " + datarow["cExtOrder1"].ToString(),labelWidth_2);
								s6 = s6 + ftext("Feladás dátuma: " + cargoDate,labelWidth_2);
								if(orinum > 0)
									s7 = s7 + ftext("Dobozszám: " + orinum.ToString() + "/" + (j+1).ToString(),labelWidth_2);
								else
									s7 = s7 + ftext("Dobozszám: ",labelWidth_2);
							}

							if(repeat == 3)
							{
								sql = " INSERT INTO Labels"  +
									"( uSpeditorItemID, uInvoiceID, LabelNumber )" +
									" VALUES ("+
									Helpers.SQLstr(datarow["uID"].ToString()) + "," +
									Helpers.SQLstr(datarow["uInvoiceID"].ToString()) + "," +
									labNumberInt.ToString() +
									" )";
								SqlHelpers.RunSql(sql);

								s1 = s1 + ftext(" ",labelDistance);
								s2 = s2 + ftext(" ",labelDistance);
								s3 = s3 + ftext(" ",labelDistance);
								s4 = s4 + ftext(" ",labelDistance);
								s5 = s5 + ftext(" ",labelDistance);
								s6 = s6 + ftext(" ",labelDistance);
								s7 = s7 + ftext(" ",labelDistance);

								s1 = s1 + ftext("Címkeszám: " + labNumberInt.ToString(),labelWidth_3);
								s2 = s2 + ftext(ownName,labelWidth_3);
								s3 = s3 + ftext("Megrendelő: " + datarow["cName"].ToString(),labelWidth_3);
								s4 = s4 + ftext("Szállítószám: " + datarow["cInvoiceNumber"].ToString(),labelWidth_3);
								s5 = s5 + ftext("Rendelés: " + datarow["cExtOrder1"].ToString(),labelWidth_3);
								s6 = s6 + ftext("Feladás dátuma: " + cargoDate,labelWidth_3);
								if(orinum > 0)
									s7 = s7 + ftext("Dobozszám: " + orinum.ToString() + "/" + (j+1).ToString(),labelWidth_3);
								else
									s7 = s7 + ftext("Dobozszám: ",labelWidth_3);

								// A full row of three labels is printed at once, followed by
								// labelHeightDistance blank lines that advance to the next row of
								// labels.
								repeat = 0;

								PrintMatrixLine(cmbPrinter.Text,s1);
								PrintMatrixLine(cmbPrinter.Text,s2);
								PrintMatrixLine(cmbPrinter.Text,s3);
								PrintMatrixLine(cmbPrinter.Text,s4);
								PrintMatrixLine(cmbPrinter.Text,s5);
								PrintMatrixLine(cmbPrinter.Text,s6);
								PrintMatrixLine(cmbPrinter.Text,s7);

								for(int k = 0;k < labelHeightDistance;k++)
									PrintMatrixLine(cmbPrinter.Text," ");
							}
						}
						// After the last record, a row holding only one or two labels is printed
						// as well; when the last row was already full, repeat is 0 and nothing is
						// printed twice.
						if(repeat > 0 && labDS.Tables[0].Rows.Count == i+1)
						{
							PrintMatrixLine(cmbPrinter.Text,s1);
							PrintMatrixLine(cmbPrinter.Text,s2);
							PrintMatrixLine(cmbPrinter.Text,s3);
							PrintMatrixLine(cmbPrinter.Text,s4);
							PrintMatrixLine(cmbPrinter.Text,s5);
							PrintMatrixLine(cmbPrinter.Text,s6);
							PrintMatrixLine(cmbPrinter.Text,s7);

							for(int k = 0;k < labelHeightDistance;k++)
								PrintMatrixLine(cmbPrinter.Text," ");
						}
					}
				}
				// Yes keeps the inserted label numbers; No removes them, so the same numbers are
				// used again next time.
				if(MessageBox.Show("Sikerült a nyomtatás","",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
					SqlHelpers.CommitTransaction();
				else
					SqlHelpers.RollbackTransaction();

			}
			catch(Exception err)
			{
				// Any failure, including a parse or printer-list error above, undoes every insert
				// made in this click before the error is shown.
				SqlHelpers.RollbackTransaction();
				ErrorHandler.DisplayError("Nyomtatási hiba történt!!!",err);
			}
		}




	}
}
