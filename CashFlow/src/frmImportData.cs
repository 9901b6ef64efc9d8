/*
 * Imports partner and product records from the earlier Cash program's Paradox tables, either as a
 * standalone dialog or inside a wizard that hides its own buttons. ImportData checks the chosen
 * folder and checkboxes, has Native.Db2Xml export PART.DB and TERM.DB to XML files in the
 * application directory, then loads each file and passes it to ImportPartner or ImportProduct.
 * Those two walk every DataRow element, copy its Field name/value pairs into a typed DataSet row
 * through a field-name lookup table, skip records whose cash ID is already stored, and insert the
 * rest through the BusinessLogic classes. The form-level counters fill up during a run, are shown
 * together in one summary box and are then reset to zero.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Régi cash adatainak importálására szolgáló ablak
	/// </summary>
	public class frmImportData : System.Windows.Forms.Form
	{
		#region Változók

		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Read only in the Load handler, so it has to be set before the form is shown to take
		/// effect.
		/// </summary>
		private bool m_IsInWizard = false;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Button btnCashDir;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private PinkieControls.ButtonXP btnImport;
		private PinkieControls.ButtonXP btnCancel;
		private CashFlow.Windows.Controls.McTextBox txtOldCashPath;
		private System.Windows.Forms.CheckBox chkPartner;
		private System.Windows.Forms.CheckBox chkProduct;
		private System.Windows.Forms.RadioButton radImportNow;
		private System.Windows.Forms.RadioButton radImportLater;
		private System.Windows.Forms.Label lblImport;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label label2;
		
		//A termékek és a partnerek típusainak feltöltéséhez
		private int m_NoName = 0;
		private int m_NoVtsz = 0;
		private int m_NoQU = 0;
		private int m_NoProductGroup = 0;
		private int m_NoVat = 0;
		/// <summary>
		/// Number of partner records skipped because a partner with the same cash ID already
		/// exists. It appears as placeholder {9} in the summary.
		/// </summary>
		private int m_IsPartnerCashID = 0;
		/// <summary>
		/// Number of DataRow elements found in the exported partner XML, used as the partner total
		/// in the summary.
		/// </summary>
		private int m_PartnerSum = 0;
		/// <summary>
		/// Number of product records skipped because a product with the same cash ID already
		/// exists. It appears as placeholder {10} in the summary.
		/// </summary>
		private int m_IsProductCashID = 0;
		private int m_ProductSum = 0;

		private System.ComponentModel.Container components = null;

#endregion

		/// <summary>
		/// Form osztály konstruktor
		/// </summary>
		public frmImportData()
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Tulajdonságok

		/// <summary>
		/// Eltárolja, hogy a form a Wizard-ban vagy más helyről lett megjelenítve
		/// </summary>
		public bool IsInWizard
		{
			// Write-only. When true, the Load handler hides the Import and Close buttons and the
			// separator, so whoever hosts the form must call ImportData itself.
			set { m_IsInWizard = value;}
		}
#endregion

#region Dispose

		/// <summary>
		/// Az űrlaphoz használt összes erőforrás felszabadítása.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer's components container. The finalizer
			// path goes straight to the base class.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

#region  Saját kódok

#region Import

		/// <summary>
		/// A megadott helyről importálja be a partner és termék rekordokat. A régi Cash az adatokat Parados adatbázisba rögzíti.
		/// A Parados felé csak XML-on keresztül tudunk dolgozni, ezért ezt előbb Paradox adatbázisbol XML formátumba exportáljuk,
		/// utána pedig az XML-ből DataSet-be másoljuk az adatokat és végrehajtatjuk az Insert-et. 
		/// </summary>
		public bool ImportData()
		{
			try
			{
				string sRetValue;
				string sCashDir = string.Empty;		// a régi cash Paradox adatbázisának directory-ja
				string strPartnerDb = string.Empty;	// partneradatok DB-je
				string strProductDb = string.Empty;	// termékadatok DB-je
				string strFileName = string.Empty;
				string strFileName_Product = string.Empty;
				int nRetValue = 0 ;
				int nRetValue_Product = 0;

				// Choosing "import later" counts as success, so a caller such as a wizard can move
				// on without touching the folder or the checkboxes.
				if (radImportLater.Checked) return true;

				// ha nincs megadva cash könyvtar akkor nem inditjuk el az importot
				if (txtOldCashPath.Text.Trim().Length == 0)
				{
					MessageBox.Show ("Válassza ki a könyvtárat ahova a régi Cash telepítve volt.","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					btnCashDir.Focus();
					return false;
				}

				// ha egy négyzetet sem jelöltek be akkor nem inininíalizálunk
				if (chkPartner.Checked == false && chkProduct.Checked == false)
				{
					MessageBox.Show ("Nem jelölt be egyetlen négyzetet sem.","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					chkPartner.Focus();
					return false;
				}

				// The folder must hold the Paradox tables under these fixed names. The exported
				// XML goes into the application's base directory as part.xml and prod.xml and
				// overwrites any earlier export there.
				sCashDir = txtOldCashPath.Text;
				strPartnerDb = System.IO.Path.Combine (sCashDir, "PART.DB");
				strProductDb = System.IO.Path.Combine (sCashDir, "TERM.DB");
				strFileName = System.IO.Path.Combine (AppDomain.CurrentDomain.BaseDirectory.ToString(),"part.xml");
				strFileName_Product = System.IO.Path.Combine (AppDomain.CurrentDomain.BaseDirectory.ToString(),"prod.xml");

				// PArtnerek
				if (radImportNow.Checked && chkPartner.Checked)
				{
					// ha létezik 
					if (File.Exists(strPartnerDb))
					{
						// Both buttons stay disabled while records are processed, because the
						// DoEvents calls below let queued clicks run in the middle of the import.
						btnImport.Enabled = false;
						btnCancel.Enabled = false;

						// Xml formatumba kiteritjuk az adatokat
						sRetValue = Native.Db2Xml.ExportParadoxToXml(strPartnerDb,strFileName) ==true ? "Success!" : "Error";
					
						// Sikeres az importalas
						if (sRetValue.ToLower() == "success!")
						{
							XmlDocument xmlDoc;
							XmlNodeList xmlNodeList ;

							this.Cursor = Cursors.WaitCursor;
							// Lets the wait cursor and disabled buttons repaint before the
							// synchronous XML load blocks the UI thread.
							System.Windows.Forms.Application.DoEvents();

							xmlDoc = new XmlDocument();
							xmlDoc.Load (strFileName);

							xmlNodeList = xmlDoc.SelectNodes("//ExportedData/DataRow");

							// progressbar _ bol
							progressBar.Minimum = 0;
							// One Increment(1) per DataRow in ImportPartner, so the bar is full
							// when the last partner has been processed.
							progressBar.Maximum = xmlNodeList.Count;
							m_PartnerSum = xmlNodeList.Count;
							lblImport.Text = string.Format ("Talált partnerek száma :{0}", xmlNodeList.Count.ToString ());

							// importaljuk a felszedett XML tartalmat
							nRetValue = ImportPartner (xmlDoc);

							this.Cursor = Cursors.Default;
						}
						btnImport.Enabled = true;
						btnCancel.Enabled = true;
					}
					else
					{
						// A missing PART.DB stops the whole run before products are attempted, and
						// no summary is shown.
						MessageBox.Show ("A megadott könyvtárban nem található partner adat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						btnCashDir.Focus();
						return false;
					}
				}
				
				// TERMÉKEK
				if (radImportNow.Checked && chkProduct.Checked)
				{
					// ha létezik 
					if (File.Exists(strProductDb))
					{
						// Xml formatumba kiteritjuk az adatokat
						btnImport.Enabled = false;
						btnCancel.Enabled = false;

						sRetValue = Native.Db2Xml.ExportParadoxToXml(strProductDb,strFileName_Product) ==true ? "Success!" : "Error";
						 
						// Sikeres az importalas
						if (sRetValue.ToLower() == "success!")
						{
							XmlDocument xmlDoc;
							XmlNodeList xmlNodeList ;

							this.Cursor = Cursors.WaitCursor;
							System.Windows.Forms.Application.DoEvents();

							xmlDoc = new XmlDocument();
							xmlDoc.Load (strFileName_Product);
							xmlNodeList = xmlDoc.SelectNodes("//ExportedData/DataRow");

							// progressbar _ bol
							progressBar.Value = 0;
							progressBar.Minimum = 0;
							progressBar.Maximum = xmlNodeList.Count;
							m_ProductSum = xmlNodeList.Count;
							lblImport.Text = string.Format ("Talált termékek száma :{0}", xmlNodeList.Count.ToString ());

							// inportaljuk a felszedett XML tartalmat
							nRetValue_Product = ImportProduct (xmlDoc);

							this.Cursor = Cursors.Default;
						}
						btnImport.Enabled = true;
						btnCancel.Enabled = true;
					}
					else
					{
						// At this point partners may already have been imported. Returning here
						// skips the summary and the counter reset below.
						MessageBox.Show ("A megadott könyvtárban nem található termék adat!","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
						btnCashDir.Focus();
						return false;
					}

				}

				// Placeholders {0} to {8} follow the argument order, and {9} and {10} hold the two
				// "already imported" counts. For example, 120 partners with 5 duplicates gives
				// {0}=120, {9}=5 and {1} at most 115.
				MessageBox.Show (string.Format("Importálás eredménye :                   \n\nPartnerek száma összesen: {0}\nSikeresen beolvasva:{1}\nElőzőleg már be lett importálva: {9}\n\nTermék összesen: {2}\nSikeresen beolvasva:{3}\nHiányzó név: {4}\nHiányzó VTSZ szám: {5}\nHiányzó termékcsoport: {6}\nHiányzó mennyiségi egység: {7}\nHelytelen ÁFA kód: {8}\nElőzőleg már be lett importálva: {10}",m_PartnerSum.ToString() ,nRetValue.ToString(),m_ProductSum.ToString (),nRetValue_Product.ToString(),m_NoName.ToString(),m_NoVtsz.ToString(),m_NoProductGroup.ToString(),m_NoQU.ToString(),m_NoVat.ToString(),m_IsPartnerCashID.ToString(),m_IsProductCashID.ToString()),"",MessageBoxButtons.OK,MessageBoxIcon.Information);

				// The counters are fields, so they have to be cleared or the next run in the same
				// form would add to these totals.
				m_PartnerSum = 0;
				nRetValue = 0;
				m_ProductSum = 0;
				nRetValue_Product = 0;
				m_NoName = 0;
				m_NoVtsz = 0;
				m_NoProductGroup = 0;
				m_NoQU = 0;
				m_NoVat = 0;
				m_IsPartnerCashID = 0;
				m_IsProductCashID = 0;
				
				return true;
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
		}

#endregion
		/// <summary>
		/// Importálja hogy most akatr-e importálni vagy sem
		/// </summary>
		private void radImportNow_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires both when radImportNow is checked and when radImportLater takes
			// the selection, so the controls follow both states.
			try
			{
				SelectControls();
			}
			catch (System.Exception exc)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError ("Nem várt hiba lépett fel.",exc);
			}
		}

		
		/// <summary>
		/// Aktivizálja a megfelelő controlokat
		/// </summary>
		private void SelectControls()
		{
			try 
			{
				if (radImportNow.Checked)
				{
					// The path box stays disabled in both branches, so the folder can only be set
					// through the browse button.
					txtOldCashPath.Enabled = false;
					btnCashDir.Enabled = true;
					chkPartner.Enabled = true;
					chkProduct.Enabled = true;
				}
				else
				{
					txtOldCashPath.Enabled = false;
					btnCashDir.Enabled = false;
					chkPartner.Enabled = false;
					chkProduct.Enabled = false;
				}
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Tallózó meghívása, a számla ok kiválasztásához
		/// </summary>
		private void btnCashDir_Click(object sender, System.EventArgs e)
		{
			try  
			{
				// Starts the folder dialog at the current path. The text is replaced only when the
				// user confirms with OK.
				folderBrowser.SelectedPath = txtOldCashPath.Text;
				if (folderBrowser.ShowDialog() == DialogResult.OK)
					txtOldCashPath.Text = folderBrowser.SelectedPath.ToString() ; 
			}
			catch (System.Exception exc)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError ("Nem várt hiba lépett fel.",exc);
			}
		}

		/// <summary>
		/// Partnerek importálása az XML formatumú DataSet-bol
		/// </summary>
		/// <param name="xmlDoc">A forrás tábla XML-es megfelelője</param>
		/// <returns></returns>
		public int ImportPartner (XmlDocument xmlDoc)
		{
			// Maps the Paradox column names to case labels in the switch below. The lookup is
			// exact and case-sensitive, so a field named "mobil" instead of "Mobil" gets a null
			// label and is ignored like any unknown column.
			System.Collections.Hashtable mapFields = new System.Collections.Hashtable(42, 0.5f) 
			{
				{"partaz","0"},
				{"pnev","1"},
				{"pir","2"},
				{"varos","3"},
				{"utca","4"},
				{"tel","5"}, 
				{"Mobil","6"}, 
				{"Fax","7"}, 
				{"Postvaros","8"}, 
				{"Postutca","9"}, 
				{"Postanev","10"}, 
				{"Postapir","11"}, 
				{"Email","12"}, 
				{"Webcim","13"}, 
				{"kapcsnev","14"}, 
				{"arcsoport","15"}, 
				{"megjegyzes","16"}, 
				{"engedmeny","17"}, 
				{"Adoszam","18"}, 
				{"Bankszam","19"}, 
				{"Fizhatarido","20"}
			};

			try
			{
				string field = string.Empty;
				string val = string.Empty;
				int nRetValue = 0;
				int nSorSzam = 0;
			
				BusinessLogic.Partner partnerBl = new BusinessLogic.Partner();

				// importált rekordok száma
				XmlNodeList nodes = xmlDoc.SelectNodes("//ExportedData/DataRow");
				string strRowNumber = nodes.Count.ToString();
			
				// The label and progress bar stay hidden when the export holds no rows. In that
				// case the method returns 0 at once.
				if (nodes.Count > 0)
				{
					lblImport.Visible = true;
					progressBar.Visible  = true;
				}

				foreach (XmlNode row in nodes)
				{
					// progressbar veltéztetése illetve feltöltés adat kiiratása
					XmlNodeList nodes1 = row.SelectNodes("Field");
					// A fresh typed DataSet for each record, so every Insert call below sends
					// exactly one new row.
					BusinessLogic.dsPartnerData ds = new BusinessLogic.dsPartnerData();

					System.Data.DataRow dr = ds.Tables["Table"].NewRow();

					System.Windows.Forms.Application.DoEvents();

					progressBar.Increment(1);
					nSorSzam++;
					lblImport.Text=string.Format ("Partnerek bedolgozása folyamatban {1}/{0}",nodes.Count.ToString(),nSorSzam);
				
					//kitöltjük az állandó értékeket
					dr[ "nMaxInStore"] = "0";
					dr[ "nDiscount"] = "0";
					dr[ "nPriceGroup"] = "0";
					dr[ "nPayDays"] = "0";
					dr[ "cPartnerType"] = "";

					try 
					{
						// a node-ban található attribútumok(Field name="...") aktuális név-érték párossal feltöltjük a hash-t
						foreach (XmlNode xmlnd1 in nodes1)
						{
							// field-ek nevének és értékeinek tárolására hasznaált temp változók
							field = string.Empty;
							val = string.Empty;
							
							System.Windows.Forms.Application.DoEvents();

							// Ha van ilyen tulajdonság a "Field" elemben
							// átvesszük field tulajdonság értékét
							if (xmlnd1.Attributes.Item(0) != null)
								field = xmlnd1.Attributes.Item(0).InnerText;
							// átvesszük field tulajdonság értékét
							if (xmlnd1.Attributes.Item(1) != null)
								val = xmlnd1.Attributes.Item(1).InnerText;
										

							// A field not in mapFields yields null, which matches no case, so
							// unknown columns are dropped.
							switch ((string)mapFields[field])
							{
								case "0" :
									if (val.Trim().Length >0) 
										dr[ "nCashID"] = Helpers.ConvertToInt (Helpers.CheckForSqlChar(val));
									break;
								case "1" : 
									dr[ "cName"] = Helpers.CheckForSqlChar(val);
									// A new uID is generated only when the partner has a non-blank
									// name. A blank name still writes cName but leaves uID unset.
									if (val.Trim().Length >0) 
										dr[ "uID"] = Guid.NewGuid ();
									break;
								case "2":
									if (val.Trim().Length >0) 
										dr[ "cZip"] = Helpers.CheckForSqlChar(val);
									break;
								case "3" : 
									if (val.Trim().Length >0) 
										dr[ "cCity"] = Helpers.CheckForSqlChar(val);
									break;
								case "4" : 
										if (val.Trim().Length >0) 
											dr[ "cAddress"] = Helpers.CheckForSqlChar(val);
									break;
								case "5" : 
									if (val.Trim().Length >0) 
										dr[ "cPhone"] = Helpers.CheckForSqlChar(val);
									break;
								case "6" : 
									if (val.Trim().Length >0) 
										dr[ "cMobil"] = Helpers.CheckForSqlChar(val);
									break;
								case "7" : 
									if (val.Trim().Length >0) 
										dr[ "cFax"] = Helpers.CheckForSqlChar(val);
									break;
								case "8" : 
									if (val.Trim().Length >0) 
										dr[ "cMailCity"] = Helpers.CheckForSqlChar(val);
									break;
								case "9" : 
									if (val.Trim().Length >0) 
										dr[ "cMailAddress"] = Helpers.CheckForSqlChar(val);
									break;
								case "10" : 
									if (val.Trim().Length >0) 
										dr[ "cMailName"] = Helpers.CheckForSqlChar(val);
									break;
								case "11" : 
									if (val.Trim().Length >0) 
										dr[ "cMailZipCode"] = Helpers.CheckForSqlChar(val);
									break;
								case "12" : 
									if (val.Trim().Length >0) 
										dr[ "cEmail"] = Helpers.CheckForSqlChar(val);
									break;
								case "13" : 
									if (val.Trim().Length >0) 
										dr[ "cWeb"] = Helpers.CheckForSqlChar(val);
									break;
								case "14" : 
									if (val.Trim().Length >0) 
										dr[ "cContactPersonName"] = Helpers.CheckForSqlChar(val);
									break;
								case "15" :
									//partner típusathoz
									if (val.Trim().Length >0) 
									{
										// The raw price-group value is stored, and the partner
										// type is derived from it: "1" gives CUSTOMER, "2" gives
										// RESELLER, and any other value keeps the empty type set
										// above.
										dr[ "nPriceGroup"] = Helpers.CheckForSqlChar(val);
										if ( val.Trim().Equals("1")) dr[ "cPartnerType"] = "CUSTOMER";
										else if ( val.Trim().Equals("2")) dr[ "cPartnerType"] = "RESELLER";
									}
									break;
								case "16" : 
									if (val.Trim().Length >0) 
										dr[ "cRemark"] = Helpers.CheckForSqlChar(val);
									break;
								case "17" : 
									if (val.Trim().Length >0) 
										dr[ "nDiscount"] = Helpers.CheckForSqlChar(val);
									break;
								case "18" : 
									if (val.Trim().Length >0) 
										dr[ "cTaxNumber"] = Helpers.CheckForSqlChar(val);
									break;
								case "19" : 
									if (val.Trim().Length >0) 
										dr[ "cAccountNumber"] = Helpers.CheckForSqlChar(val);
									break;
								case "20" :
									if (val.Trim().Length >0) 
										dr[ "nPayDays"] = Helpers.ConvertToInt(Helpers.CheckForSqlChar(val));
									break;
							}
						}



							// A record without a partaz value leaves nCashID as DBNull, whose
							// empty string makes Convert.ToInt32 throw. The catch below then skips
							// that partner without counting it.
							int nIsNotImorted = partnerBl.SelectCountByCashID (Convert.ToInt32(dr["nCashID"].ToString()));

						
							// The insert happens only when no partner with this cash ID exists
							// yet, which lets the import be run again without duplicating earlier
							// records.
							if (nIsNotImorted < 1)
							{
								ds.Tables["Table"].Rows.Add (dr);
								partnerBl.Insert(ds);
								nRetValue++;
							}
							else
							{
								m_IsPartnerCashID ++;
							}
					
					} 
					catch (Exception exc) 
					{
						// A failure on one record is swallowed after formatting, and the loop goes
						// on with the next record. Such records appear in neither the success
						// count nor the duplicate count.
						string s1 = ExHelpers.FormatExceptionString(exc);
					}
				}
				return nRetValue;
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Termékek importálása az XML formatumú DataSet-bol
		/// </summary>
		/// <param name="xmlDoc">A forrás tábla XML-es megfelelője</param>
		/// <returns></returns>

		public int ImportProduct (XmlDocument xmlDoc)
		{
			// Unlike ImportPartner, the field name is lower-cased before the lookup, so every key
			// in this table must be lower case.
			System.Collections.Hashtable mapFields = new System.Collections.Hashtable(42, 0.5f) 
			{
				{"termekaz","0"},
				{"tnev1","1"},
				{"tnev2","2"},
				{"termekkod","3"},
				{"csoportkod","4"},
				{"vtsz","5"},
				{"menyegys","6"},
				{"tipus","7"},
				{"egysar1","8"},
				{"egysar2","9"},
				{"egysar3","10"},
				{"egysar4","11"},
				{"afa","12"}, 
				{"beszar","13"}, 
				{"mennyiseg","14"}, 
				{"vonalkod","15"}, 
				{"minkeszl","16"}, 
				{"sajat","17"}, 
				{"aktivt","18"}, 
				{"szallithato","19"}, 
				{"tarhely","20"}
			};

			try
			{
				string field = string.Empty;
				string val = string.Empty;
				int nRetValue = 0;
				int nSorSzam=0;

				string vat = string.Empty;
				string vtsz = string.Empty;
				string qu = string.Empty;
				string productGroupName = string.Empty;
				Guid productGroupID = Guid.Empty;

				BusinessLogic.Product productBl = new BusinessLogic.Product();
				// importált rekordok száma
				XmlNodeList nodes = xmlDoc.SelectNodes("//ExportedData/DataRow");
				string strRowNumber = nodes.Count.ToString();

				if (nodes.Count > 0)
				{
					lblImport.Visible = true;
					progressBar.Visible  = true;
				}
		
				foreach (XmlNode row in nodes)
				{
					nSorSzam++;

					// progressbar veltéztetése illetve feltöltés adat kiiratása
					XmlNodeList nodes1 = row.SelectNodes("Field");
					BusinessLogic.dsProductData ds = new BusinessLogic.dsProductData();
					System.Data.DataRow dr = ds.Tables["Table"].NewRow();

					// These per-record temporaries are cleared for each row, so a value from the
					// previous product cannot carry over when a field is absent.
					vat=string.Empty;
					vtsz = string.Empty;
					qu = string.Empty;
					productGroupName = string.Empty;

					productGroupID = Guid.Empty;

					System.Windows.Forms.Application.DoEvents();

					progressBar.Increment(1);
					lblImport.Text=string.Format ("Termékek bedolgozása folyamatban {1}/{0}",nodes.Count.ToString(),nSorSzam);

					try 
					{
						string productGroupCode=string.Empty;

						// Products default to active and transportable. Only an explicit "N" in
						// aktivt or szallithato turns either flag off.
						dr["bIsActiveProduct"] = "1";
						dr["bIsTransportable"] = "1";

						// a node-ban található attribútumok(Field name="...") aktuális név-érték párossal feltöltjük a hash-t
						foreach (XmlNode xmlnd1 in nodes1)
						{
							// field-ek nevének és értékeinek tárolására hasznaált temp változók
							field = string.Empty;
							val = string.Empty;
							
							System.Windows.Forms.Application.DoEvents();
							// Ha van ilyen tulajdonság a "Field" elemben
							// átvesszük field tulajdonság értékét
							if (xmlnd1.Attributes.Item(0) != null)
								field = xmlnd1.Attributes.Item(0).InnerText;
							// átvesszük field tulajdonság értékét
							if (xmlnd1.Attributes.Item(1) != null)
								val = xmlnd1.Attributes.Item(1).InnerText;

							switch ((string)mapFields[field.ToLower()])
							{
								case "0" :
									if (val.Trim().Length >0) 
										dr[ "nCashID"] = Helpers.ConvertToInt (Helpers.CheckForSqlChar(val));
									break;
 
								case "1" :
									dr["cName"] = Helpers.CheckForSqlChar(val);
									break;
								case "2" :
									productGroupCode = Helpers.CheckForSqlChar(val);
									break;
								case "3" :
									dr["cProductCode"] = Helpers.CheckForSqlChar(val);
									break;
								case "4" :
									productGroupName = Helpers.CheckForSqlChar(val);
									break;
								case "5" : 
									vtsz = Helpers.CheckForSqlChar(val);
									break;
								case "6" :
									qu = Helpers.CheckForSqlChar(val);
									break;
								case "7" :
									dr["cProductType"] = Helpers.CheckForSqlChar(val);
									break;
								case "8" :
									// A decimal comma is turned into a dot before conversion, so
									// "12,5" becomes 12.5.
									dr["nSalePriceNetto1"] = Helpers.ConvertToDouble(Helpers.CheckForSqlChar(val).Replace(",","."));
									break;
								case "9" :
									dr["nSalePriceNetto2"] = Helpers.ConvertToDouble ( Helpers.CheckForSqlChar(val).Replace(",","."));
									break;
								case "10" :
									dr["nSalePriceNetto3"] = Helpers.ConvertToDouble (  Helpers.CheckForSqlChar(val).Replace(",","."));
									break;
								case "11" :
									dr["nSalePriceNetto4"] = Helpers.ConvertToDouble(  Helpers.CheckForSqlChar(val).Replace(",","."));
									break;
								case "12" : 
									vat = Helpers.CheckForSqlChar(val).Replace(",",".");
									VatCategory vCat = new VatCategory();
									// A VAT code of 25 is looked up as 20 before resolving. When
									// SelectByID returns an empty string, m_NoVat is raised but
									// the product is still imported with that empty VAT value.
									if (vat == "25") vat = "20";

									vat = vCat.SelectByID(vat);
									if (vat.Length ==0) m_NoVat++;
								
									break;
								case "13" : 
									dr["nBuyPriceNetto"] =Helpers.ConvertToDouble (Helpers.CheckForSqlChar(val).Replace(",",".")).ToString();
									break;
								case "14" : 
									dr["nTotalNumber"] = Helpers.ConvertToDouble(  Helpers.CheckForSqlChar(val));
									break;
								case "15" : 
									dr["cBarCode"] = Helpers.CheckForSqlChar(val);
									break;
								case "16" : 
									dr["nMinimalCount"] = Helpers.ConvertToInt ( Helpers.CheckForSqlChar(val));
									break;
								case "17" : 
									// "B" marks the product as Bizományi. Any other value,
									// including empty, gives Saját.
									dr["cIsOwn"] = Helpers.CheckForSqlChar(val)=="B"?"Bizományi":"Saját";
									break;
								case "18" : 
									dr["bIsActiveProduct"] = Helpers.CheckForSqlChar(val)=="N"?"0":"1";
									break;
								case "19" : 
									dr["bIsTransportable"] = Helpers.CheckForSqlChar(val)=="N"?"0":"1";
									break;
								case "20" : 
									dr["cPlace"] = Helpers.CheckForSqlChar(val);
									break;
							}

						}
						// ha van második neve akkor hozzaadjuk a terméknévhez
						if (productGroupCode.Length > 0) dr["cName"] = string.Format("{0} {1}",dr["cName"],productGroupCode);

						// Records without a VTSZ number or a quantity unit are counted and skipped
						// before any transaction is opened.
						if (vtsz.Length ==0)
						{ 
							m_NoVtsz++;
							continue;
						}
						
						if (qu.Length == 0)
						{
							m_NoQU++;
							continue;
						}
						
						// As with partners, a missing cash ID makes this conversion throw. The
						// catch then rolls back and the product is neither counted nor inserted.
						int nIsNotImorted = productBl.SelectCountByCashID (Convert.ToInt32(dr["nCashID"].ToString()));

						if (nIsNotImorted > 0)
						{
							m_IsProductCashID++;	
							continue;
						}
						

						
						// The lookup inserts and the product insert that follow run inside this
						// one SqlHelpers transaction, which is either committed or rolled back
						// once per record.
						SqlHelpers.BeginTransaction();

						BusinessLogic.VtszKsh vtszBl = new BusinessLogic.VtszKsh();
						Guid VtszKshId = Guid.Empty;
						int nVtszRetValue = 0;

						// The VTSZ entry is found by its number or created with the resolved VAT
						// value, so repeated numbers across products share one entry.
						VtszKshId = vtszBl.SelectByKshNumber (vtsz);
						if (VtszKshId == Guid.Empty) 
						{
							VtszKshId = Guid.NewGuid();
							vtszBl.Insert (VtszKshId,vat,vtsz,"");
						}
						dr["uQuantitativeUnitID"] = VtszKshId;

						BusinessLogic.QuantitativeUnit quBl = new BusinessLogic.QuantitativeUnit();
						Guid quID = Guid.Empty;

						// Quantity units are matched by name and created on first use. The same
						// find-or-create pattern follows for product groups and product types.
						quID = quBl.SelectByName (qu);
						if (quID == Guid.Empty) 
						{
							quID = Guid.NewGuid();
							quBl.Insert (quID,qu,"",0);
						}
						dr["uQuantitativeUnitID"] = quID.ToString ();

						// Products without a group are put into a group named "Import", created
						// the first time it is needed.
						if (productGroupName.Length == 0) productGroupName = "Import";
						BusinessLogic.ProductGroup productGroupBl = new BusinessLogic.ProductGroup();

						productGroupID = productGroupBl.SelectByName (productGroupName);
						if (productGroupID == Guid.Empty)
						{
							productGroupID = System.Guid.NewGuid();
							productGroupBl.Insert (productGroupID,productGroupName,"");
						}



						
						// Each ID here was either found or freshly generated, so in practice only
						// an empty product name leads to the else branch.
						if ((dr["cName"].ToString().Trim().Length > 0) && 
							(VtszKshId != System.Guid.Empty) &&
							(quID != System.Guid.Empty) && 
							(productGroupID != System.Guid.Empty)
						   )
						{
							BusinessLogic.ProductType productTypeBl = new BusinessLogic.ProductType();
							Guid productTypeID = Guid.Empty;

							// The product type is looked up by the group name, not by the
							// product's own type, and is created under the resolved group and VTSZ
							// entry when missing.
							productTypeID = productTypeBl.SelectByName(productGroupName);
							if (productTypeID == Guid.Empty)
							{
								productTypeID = System.Guid.NewGuid();
								productTypeBl.Insert(productTypeID,productGroupID.ToString(),VtszKshId.ToString(),productGroupName,"");
							}

							dr["uID"] = System.Guid.NewGuid();
							dr["uProductGroupID"] = productGroupID.ToString();
							dr["uProductTypeID"] = productTypeID.ToString();
							dr["uQuantitativeUnitID"] = quID.ToString ();
							

							//hogy ne legyen null, ha nem tölötték fel
							if ( dr["nMinimalCount"].ToString().Length == 0 ) dr["nMinimalCount"] = "0";
			
							if ( dr["nBuyPriceNetto"].ToString().Length == 0 ) dr["nBuyPriceNetto"]= "0";
			
							if ( dr["nSalePriceNetto1"].ToString().Length == 0 ) dr["nSalePriceNetto1"]= "0";
			
							if ( dr["nSalePriceNetto2"].ToString().Length == 0 ) dr["nSalePriceNetto2"]= "0";
			
							if ( dr["nSalePriceNetto3"].ToString().Length == 0 ) dr["nSalePriceNetto3"]= "0";
			
							if ( dr["nSalePriceNetto4"].ToString().Length == 0 ) dr["nSalePriceNetto4"]= "0";
			
							ds.Tables["Table"].Rows.Add (dr);
							nVtszRetValue = productBl.Insert(ds);
						}
						else 
						{
							if (dr["cName"].ToString().Trim().Length ==0) m_NoName++;
							if (VtszKshId == System.Guid.Empty) m_NoVtsz++;
							if (quID == System.Guid.Empty) m_NoQU++;
							if (productGroupID == System.Guid.Empty) m_NoProductGroup++;
						}

						// Only a positive result from productBl.Insert commits. A record that
						// reached the else branch leaves nVtszRetValue at 0 and is rolled back.
						if (nVtszRetValue > 0) 
						{
							SqlHelpers.CommitTransaction();
							nRetValue++;
						}
						else
						{
							SqlHelpers.RollbackTransaction();
						}
					}
					catch
					{
						// Any exception for one record rolls that record back, and the loop goes
						// on with the next product.
						SqlHelpers.RollbackTransaction();
					}
				}
				return nRetValue;
			}
			catch (Exception exc)
			{
				throw exc;
			}
		}


		#endregion
	
		/// <summary>
		/// Import-ot végrehajtó gomb lekezeélése
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			try
			{
				// On success the bar is cleared for the next run. Returning false means a
				// validation message was already shown, and the form stays as it was.
				if (this.ImportData())
				{
					progressBar.Value = 0;
					btnCancel.Enabled = true;
					btnImport.Enabled = true;
				}
			} 
			catch (System.Exception exc)
			{
				string s1 = string.Empty;
				s1 = exc.Message;
				ErrorHandler.DisplayError ("Hiba lépett fel az adatok bedolgozása során!",exc);

				// ImportData may have thrown while the wait cursor was on and the buttons were
				// disabled, so both are restored here.
				this.Cursor = Cursors.Default;
				btnImport.Enabled = true;
				btnCancel.Enabled = true;
			}
		}

		/// <summary>
		/// Eltünteti a forról azoka control-okat amelyek csak a SatrtUp-nál szükségesek 
		/// </summary>
		private void frmImportData_Load(object sender, System.EventArgs e)
		{
			try
			{
				// In wizard mode the host drives the import, so the form's own buttons and the
				// separator above them are hidden.
				if (m_IsInWizard)
				{
					btnCancel.Visible = false;
					btnImport.Visible = false;
					groupBox1.Visible = false;
				}
			}
			catch (System.Exception exc)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError ("Nem várt hiba lépett fel.",exc);
			}
		}

#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImportData));
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnImport = new PinkieControls.ButtonXP();
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
			this.btnCashDir = new System.Windows.Forms.Button();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.txtOldCashPath = new CashFlow.Windows.Controls.McTextBox();
			this.chkPartner = new System.Windows.Forms.CheckBox();
			this.chkProduct = new System.Windows.Forms.CheckBox();
			this.radImportNow = new System.Windows.Forms.RadioButton();
			this.radImportLater = new System.Windows.Forms.RadioButton();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.lblImport = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(56, 88);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Régi Cash könyvtára :";
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 315);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(464, 4);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 319);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(464, 48);
			this.panel1.TabIndex = 12;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(464, 48);
			this.panel2.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnImport);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(464, 48);
			this.panel3.TabIndex = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(376, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			// 
			// btnImport
			// 
			this.btnImport.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnImport.DefaultScheme = true;
			this.btnImport.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnImport.Hint = "";
			this.btnImport.Location = new System.Drawing.Point(296, 12);
			this.btnImport.Name = "btnImport";
			this.btnImport.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnImport.Size = new System.Drawing.Size(72, 24);
			this.btnImport.TabIndex = 0;
			this.btnImport.Text = "Import";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// infoBarLite1
			// 
			this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Transparent;
			this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.TopLeft;
			this.infoBarLite1.ImageOffsetX = 2;
			this.infoBarLite1.ImageOffsetY = 0;
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(464, 56);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.TabStop = false;
			this.infoBarLite1.Text1 = "Partnerek és termékek";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text1OffsetX = 0;
			this.infoBarLite1.Text1OffsetY = 0;
			this.infoBarLite1.Text2 = "Adja meg a régi Cash program helyét (a program átemelí a rögzített termékek és par" +
				"tnerek adatait) :";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			this.infoBarLite1.Text2OffsetY = 0;
			// 
			// btnCashDir
			// 
			this.btnCashDir.Enabled = false;
			this.btnCashDir.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCashDir.Location = new System.Drawing.Point(408, 112);
			this.btnCashDir.Name = "btnCashDir";
			this.btnCashDir.Size = new System.Drawing.Size(40, 24);
			this.btnCashDir.TabIndex = 4;
			this.btnCashDir.Text = "...";
			this.btnCashDir.Click += new System.EventHandler(this.btnCashDir_Click);
			// 
			// txtOldCashPath
			// 
			this.txtOldCashPath.AllowNull = true;
			this.txtOldCashPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOldCashPath.Enabled = false;
			this.txtOldCashPath.InvalidCharSet = "";
			this.txtOldCashPath.Location = new System.Drawing.Point(56, 112);
			this.txtOldCashPath.Multiline = true;
			this.txtOldCashPath.Name = "txtOldCashPath";
			this.txtOldCashPath.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtOldCashPath.Size = new System.Drawing.Size(344, 48);
			this.txtOldCashPath.TabIndex = 3;
			this.txtOldCashPath.Text = "";
			this.txtOldCashPath.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtOldCashPath.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtOldCashPath.ValidationMask = "";
			this.txtOldCashPath.ValidCharSet = "";
			// 
			// chkPartner
			// 
			this.chkPartner.Enabled = false;
			this.chkPartner.Location = new System.Drawing.Point(56, 202);
			this.chkPartner.Name = "chkPartner";
			this.chkPartner.Size = new System.Drawing.Size(232, 16);
			this.chkPartner.TabIndex = 6;
			this.chkPartner.Text = "Partner adatok importálása";
			// 
			// chkProduct
			// 
			this.chkProduct.Enabled = false;
			this.chkProduct.Location = new System.Drawing.Point(56, 228);
			this.chkProduct.Name = "chkProduct";
			this.chkProduct.Size = new System.Drawing.Size(224, 16);
			this.chkProduct.TabIndex = 7;
			this.chkProduct.Text = "Termék adatok importálása";
			// 
			// radImportNow
			// 
			this.radImportNow.Location = new System.Drawing.Point(16, 64);
			this.radImportNow.Name = "radImportNow";
			this.radImportNow.Size = new System.Drawing.Size(232, 16);
			this.radImportNow.TabIndex = 1;
			this.radImportNow.Text = "Szeretném beimportálni a régi adataimat";
			this.radImportNow.CheckedChanged += new System.EventHandler(this.radImportNow_CheckedChanged);
			// 
			// radImportLater
			// 
			this.radImportLater.Checked = true;
			this.radImportLater.Location = new System.Drawing.Point(16, 250);
			this.radImportLater.Name = "radImportLater";
			this.radImportLater.Size = new System.Drawing.Size(264, 16);
			this.radImportLater.TabIndex = 8;
			this.radImportLater.TabStop = true;
			this.radImportLater.Text = "Most nem importálok";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(16, 289);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(432, 16);
			this.progressBar.TabIndex = 10;
			this.progressBar.Visible = false;
			// 
			// lblImport
			// 
			this.lblImport.Location = new System.Drawing.Point(16, 269);
			this.lblImport.Name = "lblImport";
			this.lblImport.Size = new System.Drawing.Size(416, 18);
			this.lblImport.TabIndex = 9;
			this.lblImport.Text = "Importálás folyamatban";
			this.lblImport.Visible = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(48, 168);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(408, 32);
			this.label2.TabIndex = 5;
			this.label2.Text = "Kérjük adja meg, hogy a korábbi Cash rendszeréből a partneradatokat és/vagy a ter" +
				"mékadatokat szeretné-e importálni.";
			// 
			// frmImportData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 367);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblImport);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.radImportLater);
			this.Controls.Add(this.radImportNow);
			this.Controls.Add(this.chkProduct);
			this.Controls.Add(this.chkPartner);
			this.Controls.Add(this.txtOldCashPath);
			this.Controls.Add(this.btnCashDir);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Adatbázis import";
			this.Load += new System.EventHandler(this.frmImportData_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
#endregion

	}
}
