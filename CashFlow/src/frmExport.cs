/*
 * Exports the invoices of a chosen date range into two fixed-width text files in a folder the user
 * picks, one holding invoice lines and one holding partner lines. On load the range runs from the
 * first day of the current month to now, and the folder can only be set through the folder
 * browser. The export click checks the inputs and opens both writers. It then passes each invoice
 * ID to AddInvoice and, afterwards, each partner ID to AddPartner. Both paths number partners
 * through CreatePartnerNumberId so the two files agree, and every field is padded to its width by
 * AddLeadingSpace.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using CashFlow.BusinessLogic;


namespace CashFlow
{
	/// <summary>
	/// The Cancel button closes the dialog through its DialogResult, and the export click closes it
	/// after a finished export; the error handlers set DialogResult to None so that a failure
	/// leaves it open.
	/// </summary>
	public class frmExport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnExport;
		private PinkieControls.ButtonXP btnCancel;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnSavePath;
		/// <summary>
		/// This box is read-only, so its Text, which holds the export folder, is set only by
		/// btnSavePath_Click; an empty Text stops the export.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtSavePath;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmExport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmExport));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnExport = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnSavePath = new System.Windows.Forms.Button();
			this.txtSavePath = new CashFlow.Windows.Controls.McTextBox();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 185);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(392, 4);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnExport);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 189);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(392, 48);
			this.panel1.TabIndex = 13;
			// 
			// btnExport
			// 
			this.btnExport.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnExport.DefaultScheme = true;
			this.btnExport.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnExport.Hint = "";
			this.btnExport.Location = new System.Drawing.Point(232, 12);
			this.btnExport.Name = "btnExport";
			this.btnExport.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnExport.Size = new System.Drawing.Size(72, 24);
			this.btnExport.TabIndex = 0;
			this.btnExport.Text = "Mentés";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(312, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Mégse";
			// 
			// infoBarLite1
			// 
			this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Solid;
			this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleLeft;
			this.infoBarLite1.ImageOffsetX = 2;
			this.infoBarLite1.ImageOffsetY = 0;
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(392, 48);
			this.infoBarLite1.TabIndex = 7;
			this.infoBarLite1.TabStop = false;
			this.infoBarLite1.Text1 = "Számlák kimentése";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text1OffsetX = 0;
			this.infoBarLite1.Text1OffsetY = 0;
			this.infoBarLite1.Text2 = "Adott időintervallumban kiállított számlák kimentése.";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			this.infoBarLite1.Text2OffsetY = 0;
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpTo.Location = new System.Drawing.Point(248, 72);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(96, 20);
			this.dtpTo.TabIndex = 20;
			// 
			// dtpFrom
			// 
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpFrom.Location = new System.Drawing.Point(72, 72);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(96, 20);
			this.dtpFrom.TabIndex = 19;
			this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 21;
			this.label1.Text = "Mikortól ?";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(192, 74);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Meddig ?";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(360, 16);
			this.label3.TabIndex = 23;
			this.label3.Text = "A mentés az alábbi könyvtárba történjen :";
			// 
			// btnSavePath
			// 
			this.btnSavePath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSavePath.Location = new System.Drawing.Point(344, 130);
			this.btnSavePath.Name = "btnSavePath";
			this.btnSavePath.Size = new System.Drawing.Size(32, 20);
			this.btnSavePath.TabIndex = 25;
			this.btnSavePath.Text = "...";
			this.btnSavePath.Click += new System.EventHandler(this.btnSavePath_Click);
			// 
			// txtSavePath
			// 
			this.txtSavePath.AllowNull = true;
			this.txtSavePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSavePath.InvalidCharSet = "";
			this.txtSavePath.Location = new System.Drawing.Point(17, 130);
			this.txtSavePath.Multiline = true;
			this.txtSavePath.Name = "txtSavePath";
			this.txtSavePath.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtSavePath.ReadOnly = true;
			this.txtSavePath.Size = new System.Drawing.Size(319, 38);
			this.txtSavePath.TabIndex = 24;
			this.txtSavePath.TabStop = false;
			this.txtSavePath.Text = "";
			this.txtSavePath.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtSavePath.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtSavePath.ValidationMask = "";
			this.txtSavePath.ValidCharSet = "";
			// 
			// frmExport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 237);
			this.Controls.Add(this.btnSavePath);
			this.Controls.Add(this.txtSavePath);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpTo);
			this.Controls.Add(this.dtpFrom);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExport";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Számlák kimentése";
			this.Load += new System.EventHandler(this.frmExport_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void dtpFrom_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Browsing starts at the application's base directory every time, not at the folder picked
		/// before. The text box changes only when the user confirms with OK, so cancelling keeps
		/// the previous folder.
		/// </summary>
		private void btnSavePath_Click(object sender, System.EventArgs e)
		{
			try
			{
				folderBrowser.SelectedPath=System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
				if(folderBrowser.ShowDialog()==DialogResult.OK)txtSavePath.Text=folderBrowser.SelectedPath.ToString();
 
			}
			catch( Exception ex )
			{
				// Setting DialogResult to None keeps a modally shown dialog open after
				// ErrorHandler displays the error.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", ex );
			}
		}

		private void frmExport_Load(object sender, System.EventArgs e)
		{
			try
			{
				Helpers.SetShortDateFormat(dtpFrom, dtpTo);

				// From starts at midnight on the first day of the current month, while To keeps
				// the current time of day, so the default range covers the month so far up to this
				// moment.
				dtpFrom.Value=new DateTime(System.DateTime.Now.Year,System.DateTime.Now.Month,1);
				dtpTo.Value=System.DateTime.Now;
			

			}
			catch( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", ex );
			}
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				string YearMonth="";
				// The name holds the month and day of both bounds, each passed through
				// Helpers.AddLeadingZero, but no year. Exports with the same month and day bounds
				// in different years therefore get the same file names, and the writers below
				// replace existing files.
				YearMonth=String.Format("{0}.{1}_{2}.{3}",Helpers.AddLeadingZero(dtpFrom.Value.Month.ToString()),Helpers.AddLeadingZero(dtpFrom.Value.Day.ToString()),Helpers.AddLeadingZero(dtpTo.Value.Month.ToString()),Helpers.AddLeadingZero(dtpTo.Value.Day.ToString()));

				// CompareTo compares full DateTime values including the time of day, so equal
				// dates with a later From time also count as reversed.
				if(dtpFrom.Value.CompareTo(dtpTo.Value)>0)
				{
					MessageBox.Show("A kezdeti dátum nem lehet régebbi a végső dátumnál!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				};
				
				if(txtSavePath.Text.Length==0)
				{
					MessageBox.Show("Válassza ki a könyvtárat ahova a számlákat menteni szeretné!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

				string partnerFileName=String.Format("{1}\\partner_{0}.txt",YearMonth,txtSavePath.Text);
				string invoiceFileName=String.Format("{1}\\szamla_{0}.txt",YearMonth,txtSavePath.Text);

				// partner file 
				StreamWriter swPartner;

				// számla file
				StreamWriter swInvoice;

				// Encoding.Default is the system's ANSI code page, so non-ASCII text is written in
				// that code page; append false overwrites any existing file.
				swPartner=new StreamWriter(partnerFileName,false,System.Text.Encoding.Default);
				swInvoice=new StreamWriter(invoiceFileName,false,System.Text.Encoding.Default);
				

				// The cursor and buttons change only after both files have opened. The loops call
				// Application.DoEvents so the window repaints during the export, and the disabled
				// buttons stop a second click or Cancel from running during those events.
				this.Cursor=Cursors.WaitCursor;
				btnExport.Enabled=false;
				btnCancel.Enabled=false;

				/* Számlák kimentése */
				Invoice inv=new Invoice();
				// The first column of each returned row is parsed as an invoice ID.
				DataSet dataSet=inv.SelectAll("SZLAKI","",dtpFrom.Value,dtpTo.Value,Guid.Empty,Guid.Empty,false,false,false,Guid.Empty,false,false);

				for(int i=0;i<dataSet.Tables[0].Rows.Count;i++)
				{
					Application.DoEvents();
					AddInvoice(swInvoice,new Guid(dataSet.Tables[0].Rows[i][0].ToString()));

				}
				
				// Partners are written after all invoices and come from a separate query over the
				// same range, so the partner file does not depend on which invoices produced
				// lines.
				dataSet=inv.SelectAllPartner("SZLAKI","",dtpFrom.Value,dtpTo.Value,Guid.Empty,Guid.Empty);
				for(int i=0;i<dataSet.Tables[0].Rows.Count;i++)
				{
					Application.DoEvents();
					AddPartner(swPartner,new Guid(dataSet.Tables[0].Rows[i][0].ToString()));
				}

				
				
				// Closing the writers flushes and releases both files before the dialog closes.
				swPartner.Close();
				swInvoice.Close();
				this.Cursor=Cursors.Default;
				this.Close();
			}
			catch( Exception ex )
			{
				// This is also reached when either file cannot be opened and when AddInvoice
				// rethrows.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", ex );
			}

		}

		/// <summary>
		/// Writes one header line for the invoice, then one line per VAT group with a non-zero
		/// total. The groups go in this order: zero rate, zero rate with the product check, 5, 15
		/// and 20. An ID with no row writes nothing.
		/// </summary>
		private void AddInvoice(StreamWriter sw, Guid invoiceID)
		{
			try
			{
				string invoiceNumber=string.Empty;
				string stornoInvoiceNumber=string.Empty;


				Invoice inv=new Invoice();
				DataSet ds=inv.SelectByID(invoiceID);
				if(ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
				{
					DataRow row=ds.Tables[0].Rows[0];
					
					// Convert.ToDateTime throws on an empty string, so an empty date column sends
					// control to the catch below.
					DateTime creationDate=Convert.ToDateTime(row["dCreationDate"].ToString());
					DateTime paymenEndDate=Convert.ToDateTime(row["dPaymentEndDate"].ToString());
					DateTime accomplishDate=Convert.ToDateTime(row["dAccomplishDate"].ToString());

					// The header fields have these widths: 1, 2, 2, invoice number 10, three dates
					// of 10 each, two months of 2 each, buyer number 8, 40 blanks, net 10, VAT 10,
					// the invoice number again 10, then blanks of 1, 8 and 5. Widths are minimums,
					// so longer values push later columns right.
					sw.Write(AddLeadingSpace("@",1));
					sw.Write(AddLeadingSpace("KI",2));
					sw.Write(AddLeadingSpace("KI",2));

					// Only the last 10 characters are kept: "INV-000012345" has 13 characters,
					// loses its first 3, and becomes "-000012345".
					if(row["cInvoiceNumber"].ToString().Length>10)
						invoiceNumber=row["cInvoiceNumber"].ToString().Remove(0,row["cInvoiceNumber"].ToString().Length-10);
					else
						invoiceNumber=row["cInvoiceNumber"].ToString();
					
					if(row["cStornoInvoiceNumber"].ToString().Length>10)
						stornoInvoiceNumber=row["cStornoInvoiceNumber"].ToString().Remove(0,row["cStornoInvoiceNumber"].ToString().Length-10);
					else
						stornoInvoiceNumber=row["cStornoInvoiceNumber"].ToString();


					

					sw.Write(AddLeadingSpace(invoiceNumber,10));
					// Each date is written as year.month.day, with each part passed through
					// Helpers.AddLeadingZero.
					sw.Write(AddLeadingSpace(String.Format("{0}.{1}.{2}",Helpers.AddLeadingZero(creationDate.Year.ToString()),Helpers.AddLeadingZero(creationDate.Month.ToString()),Helpers.AddLeadingZero(creationDate.Day.ToString())),10));
					sw.Write(AddLeadingSpace(String.Format("{0}.{1}.{2}",Helpers.AddLeadingZero(paymenEndDate.Year.ToString()),Helpers.AddLeadingZero(paymenEndDate.Month.ToString()),Helpers.AddLeadingZero(paymenEndDate.Day.ToString())),10));
					sw.Write(AddLeadingSpace(String.Format("{0}.{1}.{2}",Helpers.AddLeadingZero(accomplishDate.Year.ToString()),Helpers.AddLeadingZero(accomplishDate.Month.ToString()),Helpers.AddLeadingZero(accomplishDate.Day.ToString())),10));
					sw.Write(AddLeadingSpace(Helpers.AddLeadingZero(creationDate.Month.ToString()),2));
					sw.Write(AddLeadingSpace(Helpers.AddLeadingZero(accomplishDate.Month.ToString()),2));

					// The buyer number is derived exactly as in AddPartner, so it matches that
					// partner's line in the other file.
					sw.Write(AddLeadingSpace(CreatePartnerNumberId(row["uBuyerPartnerID"].ToString().Replace("-",""),new Guid(row["uBuyerPartnerID"].ToString())),8));
					sw.Write(AddLeadingSpace("",40));
					sw.Write(AddLeadingSpace(Helpers.ConvertToDouble(row["nNettoSum"].ToString(),1).ToString(),10));

					// VAT is gross minus net; for example, 1270 - 1000 gives "270".
					string afaRes=(Helpers.ConvertToDouble(row["nBruttoSum"].ToString())-Helpers.ConvertToDouble(row["nNettoSum"].ToString())).ToString();
					sw.Write(AddLeadingSpace(afaRes,10));
					sw.Write(AddLeadingSpace(invoiceNumber,10));
					sw.Write(AddLeadingSpace("",1));
					sw.Write(AddLeadingSpace("",8));
					sw.Write(AddLeadingSpace("",5));

					sw.WriteLine("");

					// Each line is flushed as soon as it is finished, so lines written before a
					// failure are already in the file.
					sw.Flush();

					DataSet itemsSet=inv.GetInvoiceItems(new Guid(row["uID"].ToString()));
					// These hold per-group sums of the items' nVatBase; a group left at 0 writes
					// no line.
					double vatNone=0;
					double vatNoneTm=0;
					double vat5=0;
					double vat15=0;
					double vat20=0;

					if(itemsSet.Tables.Count>0 && itemsSet.Tables[0].Rows.Count>0)
					{
						for(int i=0;i<itemsSet.Tables[0].Rows.Count;i++)
						{
							DataRow itemsrow=itemsSet.Tables[0].Rows[i];
							Product product=new Product();

							string nVat=itemsrow["nVat"].ToString();
							// Dots become commas before parsing, and the result times 100 is
							// matched as a string, so a rate that parses to 0.2 gives "20". Any
							// other text matches no case, and that item's base enters no total.
							nVat=(Helpers.ConvertToDouble(nVat.Replace(".",","),2)*100).ToString();
							double nVatBase=Helpers.ConvertToDouble(itemsrow["nVatBase"].ToString());
						

							switch(nVat)
							{
								case "0":
									// Zero-rate items are split by Product.IsTm on the item's
									// product; the two sums get separate lines, and the second is
									// marked "TM".
									if(product.IsTm(new Guid(itemsrow["uProductID"].ToString())))
										vatNoneTm +=nVatBase;
									else
										vatNone +=nVatBase;
									break;
								case "5":
									vat5 +=nVatBase;
									break;
								case "15":
									vat15 +=nVatBase;
									break;
								case "20":
									vat20 +=nVatBase;
									break;
							}

							
						}

						// Sums are written unsigned; the sign comes from bIsStorno instead, "+"
						// when it reads "0" and "-" otherwise.
						vatNone=Math.Abs(vatNone);
						vatNoneTm=Math.Abs(vatNoneTm);
						vat5=Math.Abs(vat5);
						vat15=Math.Abs(vat15);
						vat20=Math.Abs(vat20);

						

						// If a total's text is longer than 10 characters and exactly 11 long, it
						// is converted again with argument 1. Longer totals raise a message naming
						// the invoice, and the export goes on writing the full value.
						vatNone=Helpers.ConvertToDouble(vatNone.ToString(),2);
						if(vatNone.ToString().Length>10)
						{
							if(vatNone.ToString().Length==11)
							{
								vatNone=Helpers.ConvertToDouble(vatNone.ToString(),1);
							}
							else
							{
								MessageBox.Show("Túl nagy szám : "+row["cInvoiceNumber"].ToString(),"");
							}

						}
						

						// normál afa 0 %-os termék
						if(vatNone!=0)
						{
							// Group line fields have these widths: sign 1, "311" 7, "911" 7, blank
							// 2, group code 2, blank 2, amount 10, buyer number 8, blanks of 40, 8
							// and 8, storno reference 2 and 10, then blanks of 10, 7, 7, 1, 1 and
							// 1. The five group blocks repeat this layout and differ only in group
							// code and amount, so a layout change must be made in all five.
							if(row["bIsStorno"].ToString()=="0")
								sw.Write(AddLeadingSpace("+",1));
							else
								sw.Write(AddLeadingSpace("-",1));

							sw.Write(AddLeadingSpace("311",7));
							sw.Write(AddLeadingSpace("911",7));
							
							sw.Write(AddLeadingSpace("",2));

							sw.Write(AddLeadingSpace("",2));
							sw.Write(AddLeadingSpace("",2));
							
							
							sw.Write(AddLeadingSpace(vatNone.ToString(),10));

							sw.Write(AddLeadingSpace(CreatePartnerNumberId(row["uBuyerPartnerID"].ToString().Replace("-",""),new Guid(row["uBuyerPartnerID"].ToString())),8));
							

							sw.Write(AddLeadingSpace("",40));
							sw.Write(AddLeadingSpace("",8));

							// bizonylatszám
							sw.Write(AddLeadingSpace("",8));

							

							if(row["bIsStorno"].ToString()=="0")
							{
								sw.Write(AddLeadingSpace("",2));
								sw.Write(AddLeadingSpace("",10));

							}
							else
							{
								// A storno line refers back with "KI" and the last 10 characters
								// of the storno invoice number.
								sw.Write(AddLeadingSpace("KI",2));
								sw.Write(AddLeadingSpace(stornoInvoiceNumber,10));
							}
							
							sw.Write(AddLeadingSpace("",10));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							
							

							sw.WriteLine("");
							sw.Flush();
						}


						vatNoneTm=Helpers.ConvertToDouble(vatNoneTm.ToString(),2);
						if(vatNoneTm.ToString().Length>10)
						{
							if(vatNoneTm.ToString().Length==11)
							{
								vatNoneTm=Helpers.ConvertToDouble(vatNoneTm.ToString(),1);
							}
							else
							{
								MessageBox.Show("Túl nagy szám : "+row["cInvoiceNumber"].ToString(),"");
							}
							
						}

						if(vatNoneTm!=0)
						{
							if(row["bIsStorno"].ToString()=="0")
								sw.Write(AddLeadingSpace("+",1));
							else
								sw.Write(AddLeadingSpace("-",1));

							sw.Write(AddLeadingSpace("311",7));
							sw.Write(AddLeadingSpace("911",7));
							
							sw.Write(AddLeadingSpace("",2));

							// "TM" fills the group code field that stays blank on the plain
							// zero-rate line.
							sw.Write(AddLeadingSpace("TM",2));
							sw.Write(AddLeadingSpace("",2));
							
							sw.Write(AddLeadingSpace(vatNoneTm.ToString(),10));

							sw.Write(AddLeadingSpace(CreatePartnerNumberId(row["uBuyerPartnerID"].ToString().Replace("-",""),new Guid(row["uBuyerPartnerID"].ToString())),8));
							

							sw.Write(AddLeadingSpace("",40));
							sw.Write(AddLeadingSpace("",8));

							// bizonylatszám
							sw.Write(AddLeadingSpace("",8));

							

							if(row["bIsStorno"].ToString()=="0")
							{
								sw.Write(AddLeadingSpace("",2));
								sw.Write(AddLeadingSpace("",10));

							}
							else
							{
								
								sw.Write(AddLeadingSpace("KI",2));
								sw.Write(AddLeadingSpace(stornoInvoiceNumber,10));

							}
							


							
							
							sw.Write(AddLeadingSpace("",10));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							
							

							sw.WriteLine("");
							sw.Flush();
						}


						vat5=Helpers.ConvertToDouble(vat5.ToString(),2);
						if(vat5.ToString().Length>10)
						{
							if(vat5.ToString().Length==11)
							{
								vat5=Helpers.ConvertToDouble(vat5.ToString(),1);
							}
							else
							{
								MessageBox.Show("Túl nagy szám : "+row["cInvoiceNumber"].ToString(),"");
							}
							
						}

						// normál afa 5 %-os termék
						if(vat5!=0)
						{
							if(row["bIsStorno"].ToString()=="0")
								sw.Write(AddLeadingSpace("+",1));
							else
								sw.Write(AddLeadingSpace("-",1));

							sw.Write(AddLeadingSpace("311",7));
							sw.Write(AddLeadingSpace("911",7));
							
							sw.Write(AddLeadingSpace("",2));

							// "5 " is already two characters wide, so no padding is added.
							sw.Write(AddLeadingSpace("5 ",2));
							sw.Write(AddLeadingSpace("",2));
							
							sw.Write(AddLeadingSpace(vat5.ToString(),10));

							sw.Write(AddLeadingSpace(CreatePartnerNumberId(row["uBuyerPartnerID"].ToString().Replace("-",""),new Guid(row["uBuyerPartnerID"].ToString())),8));
							

							sw.Write(AddLeadingSpace("",40));
							sw.Write(AddLeadingSpace("",8));

							// bizonylatszám
							sw.Write(AddLeadingSpace("",8));

							

							if(row["bIsStorno"].ToString()=="0")
							{
								sw.Write(AddLeadingSpace("",2));
								sw.Write(AddLeadingSpace("",10));

							}
							else
							{
								
								sw.Write(AddLeadingSpace("KI",2));
								sw.Write(AddLeadingSpace(stornoInvoiceNumber,10));

							}
							
						
							sw.Write(AddLeadingSpace("",10));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							
							

							sw.WriteLine("");
							sw.Flush();
						}

						vat15=Helpers.ConvertToDouble(vat15.ToString(),2);
						if(vat15.ToString().Length>10)
						{
							if(vat15.ToString().Length==11)
							{
								vat15=Helpers.ConvertToDouble(vat15.ToString(),1);
							}
							else
							{
								MessageBox.Show("Túl nagy szám : "+row["cInvoiceNumber"].ToString(),"");
							}
							
						}
						

						// normál afa 15 %-os termék
						if(vat15!=0)
						{
							
							if(row["bIsStorno"].ToString()=="0")
								sw.Write(AddLeadingSpace("+",1));
							else
								sw.Write(AddLeadingSpace("-",1));

							sw.Write(AddLeadingSpace("311",7));
							sw.Write(AddLeadingSpace("911",7));
							
							sw.Write(AddLeadingSpace("",2));

							sw.Write(AddLeadingSpace("15",2));
							sw.Write(AddLeadingSpace("",2));
							
						
							sw.Write(AddLeadingSpace(vat15.ToString(),10));

							sw.Write(AddLeadingSpace(CreatePartnerNumberId(row["uBuyerPartnerID"].ToString().Replace("-",""),new Guid(row["uBuyerPartnerID"].ToString())),8));
							

							sw.Write(AddLeadingSpace("",40));
							sw.Write(AddLeadingSpace("",8));

							// bizonylatszám
							sw.Write(AddLeadingSpace("",8));

							

							if(row["bIsStorno"].ToString()=="0")
							{
								sw.Write(AddLeadingSpace("",2));
								sw.Write(AddLeadingSpace("",10));

							}
							else
							{
								
								sw.Write(AddLeadingSpace("KI",2));
								sw.Write(AddLeadingSpace(stornoInvoiceNumber,10));

							}
							
							
							sw.Write(AddLeadingSpace("",10));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							
							

							sw.WriteLine("");
							sw.Flush();
						}

						vat20=Helpers.ConvertToDouble(vat20.ToString(),2);
						if(vat20.ToString().Length>10)
						{
							if(vat20.ToString().Length==11)
							{
								vat20=Helpers.ConvertToDouble(vat20.ToString(),1);
							}
							else
							{
								MessageBox.Show("Túl nagy szám : "+row["cInvoiceNumber"].ToString(),"");
							}
							
						}
						

						// normál afa 20 %-os termék
						if(vat20!=0)
						{
							
							if(row["bIsStorno"].ToString()=="0")
								sw.Write(AddLeadingSpace("+",1));
							else
								sw.Write(AddLeadingSpace("-",1));
							
							sw.Write(AddLeadingSpace("311",7));
							sw.Write(AddLeadingSpace("911",7));
							
							sw.Write(AddLeadingSpace("",2));

							sw.Write(AddLeadingSpace("20",2));
							sw.Write(AddLeadingSpace("",2));
							
							

							sw.Write(AddLeadingSpace(vat20.ToString(),10));

							sw.Write(AddLeadingSpace(CreatePartnerNumberId(row["uBuyerPartnerID"].ToString().Replace("-",""),new Guid(row["uBuyerPartnerID"].ToString())),8));
							

							sw.Write(AddLeadingSpace("",40));
							sw.Write(AddLeadingSpace("",8));

							// bizonylatszám
							sw.Write(AddLeadingSpace("",8));


							if(row["bIsStorno"].ToString()=="0")
							{
								sw.Write(AddLeadingSpace("",2));
								sw.Write(AddLeadingSpace("",10));

							}
							else
							{
								
								sw.Write(AddLeadingSpace("KI",2));
								sw.Write(AddLeadingSpace(stornoInvoiceNumber,10));

							}
							
						
							sw.Write(AddLeadingSpace("",10));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",7));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							sw.Write(AddLeadingSpace("",1));
							
							

							sw.WriteLine("");
							sw.Flush();
						}

					}

				}

			}
			catch( Exception )
			{
				// Rethrowing hands the error to btnExport_Click's catch, which skips all remaining
				// invoices and partners.
				this.DialogResult = DialogResult.None;
				throw;
			}
		}


		/// <summary>
		/// Writes one partner line, or nothing when the partner has no row. The number comes from
		/// the ID's hex digits without hyphens, the same input AddInvoice passes, so both files
		/// carry the same number.
		/// </summary>
		private void AddPartner(StreamWriter sw, Guid partnerId)
		{
			Partner par=new Partner();
			string number=partnerId.ToString();
			number=number.Replace("-","");
			number=CreatePartnerNumberId(number,partnerId);
			DataSet ds=par.SelectByID(partnerId);
			if(ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
			{
				DataRow row=ds.Tables[0].Rows[0];
				string partnerName=row["cName"].ToString();

				// Only the name is cut to its width; other fields longer than their widths are
				// written whole and shift later columns.
				if(partnerName.Length>40)
					partnerName=partnerName.Substring(0,40);



				// The partner fields have these widths: number 8, name 40, zip 5, city 30, address
				// 35, phone 20, mobile 20, tax number 11, blanks 25, account 26, blanks 10.
				sw.Write(AddLeadingSpace(number,8));
				sw.Write(AddLeadingSpace(partnerName,40));
				sw.Write(AddLeadingSpace(row["cZip"].ToString(),5));
				sw.Write(AddLeadingSpace(row["cCity"].ToString(),30));
				sw.Write(AddLeadingSpace(row["cAddress"].ToString(),35));
				sw.Write(AddLeadingSpace(row["cPhone"].ToString(),20));
				sw.Write(AddLeadingSpace(row["cMobil"].ToString(),20));
				sw.Write(AddLeadingSpace(row["cTaxNumber"].ToString(),11));
				sw.Write(AddLeadingSpace("",25));
				sw.Write(AddLeadingSpace(row["cAccountNumber"].ToString(),26));
				sw.Write(AddLeadingSpace("",10));
				
				sw.WriteLine("");

				sw.Flush();
					
					
			}


		}

		/// <summary>
		/// Gives the partner number used in both output files, so an invoice's buyer number matches
		/// its partner line only while both go through this method. A stored nCashID wins; "0"
		/// or none (partners entered in the program have no cash register ID) falls back to the
		/// checksum below.
		/// </summary>
		private string CreatePartnerNumberId(string PartnerId, Guid partnerId)
		{
			int sum=0;

			Partner par=new Partner();

			DataSet ds=par.SelectByID(partnerId);
			if(ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
			{
				DataRow row=ds.Tables[0].Rows[0];

				// The value is checked as text, so both "0" and an empty value fall through to the
				// checksum; a partner with no row falls through as well.
				if(row["nCashID"].ToString()!="0" && row["nCashID"].ToString()!="")
				{
					return row["nCashID"].ToString();
				}

			}

			// Computes a sum of character codes weighted by position, where the first character
			// has weight 0. For example, "a1b" gives 97*0 + 49*1 + 98*2 = 245. For a 32-character
			// hex string the largest sum is 102 * (0+1+...+31) = 50592, which has five digits and
			// fits the 8-wide field.
			for(int i=0;i<PartnerId.Length;i++)
			{
				int act=Convert.ToInt32(PartnerId[i]);

				sum+=act*i;
			}

				return sum.ToString();

		}

		/// <summary>
		/// Pads by appending spaces at the end until the text is lenght long, so ("KI", 4) gives
		/// "KI  ". Text already that long or longer is returned unchanged and is never cut.
		/// </summary>
		private string AddLeadingSpace(string text, int lenght)
		{
			string newtext=text;

			for(int i=0;i<lenght-text.Length;i++)
			{
				newtext+=" ";
			}

			return newtext;
		}

	}
}
