/*
 * Runs the program as a slave of a master process serving CashFlowServices.asmx on a free loopback
 * port, and checks that invoices, delivery notes, inventories and stock-ins are saved to the
 * master's database and read back from it, not from the local one. MasterFixture builds one fresh
 * database, copies it for the master, then changes the local copy, so any local value in an answer
 * shows up. The fixture is shared by all tests of the class and rebuilds the local database when
 * disposed. Each test instance switches the app settings and both web-service proxies to slave
 * mode and back. WhileModal answers modal dialogs from a timer, and Query reads the master's .mdb
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using Xunit;
using static CashFlow.Tests.StockCashShippingTests;

namespace CashFlow.Tests
{
	/// <summary>
	/// The stand-in master (stubs/CashFlowMaster) on a free 127.0.0.1 port, in a folder of its own
	/// with its own database: a copy of a fresh one holding the master's partner, products,
	/// warehouse, own data and footers, as a slave's database is a copy of its master's. After the
	/// copy the slave's own database takes other values, which the master's answers must not show.
	/// </summary>
	public class MasterFixture : IDisposable
	{
		/// <summary>
		/// A unique temp folder for the master's site, deleted again in Dispose.
		/// </summary>
		public readonly string Site = Path.Combine(Path.GetTempPath(), "cf-master-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Taken from the first line the master process writes to its standard output.
		/// </summary>
		public readonly string Url;
		public readonly Guid UserID = Guid.NewGuid();
		public readonly Guid PartnerID = Guid.NewGuid();
		public readonly Guid GroupID = Guid.NewGuid();
		public readonly Guid[] Products = { Guid.NewGuid(), Guid.NewGuid() };
		private readonly Process m_Master;

		public MasterFixture()
		{
			// Starting from an empty file keeps the rows the master receives below free of earlier
			// tests' data.
			File.Delete(BusinessLogic.Helpers.GetDatabaseFile());
			Database.Create();
			Database.Update();
			// The same user ID is put on actUser by each SlaveTests constructor, so the slave acts
			// as a user that the master's copy knows.
			new User().Insert(UserID, "fiok", "Fiók Pénztáros", "titok", Guid.Empty, false, false, false, "", false, false, "");
			Hashtable partner = new Hashtable();
			partner["cName"] = "Vevő Kft.";
			partner["cZip"] = "9021";
			partner["cCity"] = "Győr";
			partner["cAddress"] = "Baross út 1.";
			partner["cPartnerType"] = "CUSTOMER";
			// These partner flags are "True" in the master's copy and switched to "False" locally
			// after the copy. The printout test relies on that difference.
			partner["cInvoiceFooter1"] = "True";
			partner["cEndRemarkTrans"] = "True";
			new Partner().Insert(PartnerID, partner);
			Guid ksh = Guid.NewGuid(), type = Guid.NewGuid();
			new VtszKsh().Insert(ksh, "27", "8471", "");
			new ProductGroup().Insert(GroupID, "Központi csoport", "");
			new ProductType().Insert(type, GroupID.ToString(), ksh.ToString(), "Központi fajta", "");
			for (int i = 0; i < Products.Length; i++)
			{
				Hashtable product = new Hashtable();
				product["cProductCode"] = "K" + i;
				product["cName"] = "Központi termék " + i;
				product["uProductGroupID"] = GroupID.ToString();
				product["uProductTypeID"] = type.ToString();
				// Two products at net sale price 1000 and stock 10. An invoice line of 2 pieces
				// therefore nets 2000, and a counted 7 or a stock-in of 3 shows as a change from
				// 10.
				product["nSalePriceNetto1"] = 1000;
				product["nBuyPriceNetto"] = 600;
				product["nTotalNumber"] = 10;
				new Product().Insert(Products[i], product);
			}
			new Stock().Insert(Guid.NewGuid(), "Központi raktár", "");
			new OwnData().Save("Központ Kft.", "1051", "Budapest", "Fő tér 1.", "", "", "11111111-2-41", "", "");
			Settings settings = new Settings();
			settings.SaveInvoiceSetting("InvoiceFooter1", "Központi lábléc");
			settings.SaveInvoiceSetting("EndRow1", "Központi záró sor");

			// The master's site: the page and its configuration, the assemblies in bin
			string from = AppDomain.CurrentDomain.BaseDirectory;
			Directory.CreateDirectory(Path.Combine(Site, "bin"));
			foreach (string file in new string[] { "CashFlowServices.asmx", "Web.config", "CashFlowMaster.exe" })
				File.Copy(Path.Combine(from, file), Path.Combine(Site, file));
			foreach (string file in new string[] { "CashFlowMaster.exe", "CashFlow.BusinessLogic.dll", "XPTable.dll" })
				File.Copy(Path.Combine(from, file), Path.Combine(Site, "bin", file));
			// The database is copied here, before the local changes below, so only the master
			// holds the "Központ" values.
			File.Copy(BusinessLogic.Helpers.GetDatabaseFile(), Path.Combine(Site, "CashFlow.mdb"));

			new Stock().Insert(Guid.NewGuid(), "Fiók raktár", "");
			new OwnData().Save("Fiók Bt.", "9021", "Győr", "Fő utca 2.", "", "", "22222222-2-08", "", "");
			settings.SaveInvoiceSetting("InvoiceFooter1", "Fiók lábléc");
			settings.SaveInvoiceSetting("EndRow1", "Fiók záró sor");
			Hashtable off = new Hashtable();
			off["cInvoiceFooter1"] = "False";
			off["cEndRemarkTrans"] = "False";
			new Partner().Update(PartnerID, off);
			// The local counters are set to "500" after the copy, so a number built from 500 came
			// from the slave and one near 1 came from the master. For example, the local next
			// stock-in number is Year/RB00501.
			foreach (string counter in new string[] { "InvoiceOutLastNumber", "CarryOutLastNumber", "StockInLastNumber" })
			{
				BusinessLogic.Helpers.NewID(counter);
				settings.SaveInvoiceSetting(counter, "500");
			}

			// Listening on port 0 makes the system pick a free port, which is read and released
			// again for the master to bind.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			// The master runs under mono in the site folder. It is given the address, the port and
			// this process's ID.
			ProcessStartInfo start = new ProcessStartInfo("mono", "CashFlowMaster.exe 127.0.0.1 " + port + " " + Process.GetCurrentProcess().Id);
			start.WorkingDirectory = Site;
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			m_Master = Process.Start(start);
			// Waits up to 60 s for the first output line, which must be the service URL on the
			// chosen port.
			Task<string> started = m_Master.StandardOutput.ReadLineAsync();
			Assert.True(started.Wait(60000), "the master did not start");
			Url = started.Result;
			Assert.EndsWith(port + "/CashFlowServices.asmx", Url);
		}

		/// <summary>
		/// A query on the master's own database file.
		/// </summary>
		public DataTable Query(string sql)
		{
			// Opens the master's .mdb through the Jet OLE DB provider, so what the master stored
			// can be checked without going through its service.
			return CashFlow.Helpers.RunSqlConn(sql, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(Site, "CashFlow.mdb")).Tables[0];
		}

		public void Dispose()
		{
			// The master is stopped and given up to 10 s to exit before its folder is deleted.
			m_Master.Kill();
			m_Master.WaitForExit(10000);
			Directory.Delete(Site, true);
			// The slave's values go with it: the next tests start from a fresh database
			File.Delete(BusinessLogic.Helpers.GetDatabaseFile());
			Database.Create();
			Database.Update();
		}
	}

	/// <summary>
	/// A slave installation (app.config IsSlave "true", the proxy's URL on the stand-in master):
	/// the jobs whose data the master keeps, driven through the program's forms; the exit's logout
	/// and, on any installation, the info banner.
	/// </summary>
	[Collection("db")]
	public class SlaveTests : IClassFixture<MasterFixture>, IDisposable
	{
		private readonly MasterFixture m_Master;

		/// <summary>
		/// xUnit builds a new instance for each test, so slave mode and the acting user are set
		/// before every test and reset again in Dispose.
		/// </summary>
		public SlaveTests(MasterFixture master)
		{
			m_Master = master;
			Slave("true", master.Url);
			CashFlow.Helpers.actUser.UserID = master.UserID.ToString();
		}

		public void Dispose()
		{
			Slave("false", "http://127.0.0.1:8080/CashFlowServices.asmx");
		}

		#region Helpers
		/// <summary>
		/// Replaces one app setting in memory by clearing the collection's non-public IsReadOnly
		/// flag; app.config on disk is not written.
		/// </summary>
		private static void AppSetting(string key, string value)
		{
			System.Collections.Specialized.NameValueCollection settings = System.Configuration.ConfigurationManager.AppSettings;
			typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly",
				BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
			settings[key] = value;
		}

		/// <summary>
		/// The app.config's IsSlave and the URL both proxies (the program's and the business
		/// logic's) were made with.
		/// </summary>
		private static void Slave(string isSlave, string url)
		{
			AppSetting("IsSlave", isSlave);
			// Both proxies have to point at the same URL, so that the form layer and the business
			// layer each reach the master.
			CashFlow.Helpers.webSrv.Url = url;
			BusinessLogic.Helpers.webSrv.Url = url;
		}

		/// <summary>
		/// Runs the action while a timer on the UI thread hands each newly shown modal form to
		/// handle, once, after its Load; message boxes are answered Yes.
		/// </summary>
		private static void WhileModal(Action action, Action<Form> handle = null)
		{
			// The timer ticks only while a message loop runs, which the modal dialogs opened
			// inside action provide. seen makes sure each form is handled once, even though it
			// stays open across ticks.
			HashSet<Form> seen = new HashSet<Form>();
			using (Timer timer = new Timer())
			{
				timer.Interval = 200;
				timer.Tick += delegate
				{
					// OpenForms is copied first because handling a form can close it, which
					// changes the collection during the loop.
					foreach (Form form in new ArrayList(Application.OpenForms))
						if (form.Modal && form.Visible && Loaded(form) && seen.Add(form))
						{
							// Message boxes are recognised by type name. Setting DialogResult on a
							// modal form closes it with that result.
							if (form.GetType().Name == "MessageBoxForm")
								form.DialogResult = DialogResult.Yes;
							else if (handle != null)
							{
								// After this tick, so that the dialogs the handler opens are answered too
								Form shown = form;
								shown.BeginInvoke((MethodInvoker)delegate { handle(shown); });
							}
						}
				};
				timer.Start();
				action();
				timer.Stop();
			}
		}

		/// <summary>
		/// An invoice editor (a delivery-note one with carry) shown, with the master's partner and
		/// two of its first product; an invoice is paid by transfer.
		/// </summary>
		private frmInvoiceEdit Editor(bool carry)
		{
			// The form is shown before the private setup methods are called through Call, so its
			// Load has already run.
			frmInvoiceEdit form = new frmInvoiceEdit();
			form.IsCarry = carry;
			form.Show();
			Call(form, "SetPartner", m_Master.PartnerID);
			Call(form, "SetProduct", m_Master.Products[0]);
			Field<TextBox>(form, "txtProdQuantity").Text = "2";
			Call(form, "AddToInvoiceItemList");
			if (!carry)
				Field<ComboBox>(form, "cmbPaymentMode").SelectedValue = "ATUT";
			return form;
		}

		/// <summary>
		/// Counts rows in the local, slave-side database, to prove a job left nothing there.
		/// </summary>
		private static int LocalCount(string sql, params object[] values)
		{
			return SqlHelpers.RunSqlReturnDataSet(sql, values).Tables[0].Rows.Count;
		}
		#endregion

		[Fact]
		public void IsSlaveComesFromTheAppConfigAndSendsTheWarehouseListToTheMaster()
		{
			// In slave mode the warehouse list must hold only the master's warehouse. Once IsSlave
			// is "false", the local "Fiók raktár" appears, which shows the list is read from the
			// master when in slave mode.
			Assert.True(BusinessLogic.Helpers.IsSlave());
			Assert.True(CashFlow.Helpers.IsSlave());
			DataTable stocks = new Stock().SelectAll().Tables[0];
			Assert.Single(stocks.Select("cName = 'Központi raktár'"));
			Assert.Empty(stocks.Select("cName = 'Fiók raktár'"));

			AppSetting("IsSlave", "false");
			Assert.False(BusinessLogic.Helpers.IsSlave());
			Assert.Single(new Stock().SelectAll().Tables[0].Select("cName = 'Fiók raktár'"));
		}

		[Fact]
		public void ExitLogsTheSlaveOutOfTheMaster()
		{
			// The logout the master receives, seen on a listener that answers as the master does.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
			free.Stop();
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(url);
			listener.Start();
			string logout = null;
			System.Threading.Thread master = new System.Threading.Thread(delegate()
			{
				HttpListenerContext context = listener.GetContext();
				// Records the SOAPAction header together with the request body, so both the
				// operation called and its clientID argument can be checked.
				logout = context.Request.Headers["SOAPAction"] + new StreamReader(context.Request.InputStream).ReadToEnd();
				byte[] answer = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
					"<soap:Body><LogoutResponse xmlns=\"http://tempuri.org/\" /></soap:Body></soap:Envelope>");
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			});
			master.Start();
			// m_Client is a separate proxy from webSrv, so it is pointed at the listener here. The
			// closing handler is called inside WhileModal so that any question it asks is answered
			// Yes.
			CashFlow.Helpers.m_Client.Url = url + "CashFlowServices.asmx";
			CashFlow.Helpers.actUser.ClientID = "fiok-1";
			try
			{
				using (frmMain main = new frmMain())
					WhileModal(delegate { Call(main, "frmMain_Closing", main, new CancelEventArgs()); });
				// The listener thread must have received and answered the call within 10 s.
				Assert.True(master.Join(10000));
				Assert.Contains("\"http://tempuri.org/Logout\"", logout);
				Assert.Contains("<clientID>fiok-1</clientID>", logout);
			}
			finally
			{
				listener.Close();
			}
		}

		[Fact]
		public void InvoiceSavedOnTheSlaveIsNumberedByTheMaster()
		{
			frmInvoiceEdit form = Editor(false);
			WhileModal(delegate { Call(form, "btnSave_Click", null, EventArgs.Empty); });
			Assert.Equal(DialogResult.OK, form.DialogResult);

			// The master must hold one outgoing invoice for the partner, netting 2 × 1000 = 2000.
			// Its number must end in 00001, from the master's counter, not the slave's 500, and
			// the local database must have no such invoice.
			DataTable saved = m_Master.Query("SELECT cInvoiceNumber, nNettoSum FROM Invoice WHERE cType = 'SZLAKI' AND uBuyerPartnerID = '" + m_Master.PartnerID + "'");
			Assert.Single(saved.Rows);
			Assert.Equal(2000.0, Convert.ToDouble(saved.Rows[0]["nNettoSum"]));
			Assert.EndsWith("00001", saved.Rows[0]["cInvoiceNumber"].ToString());
			Assert.Equal(0, LocalCount("SELECT uID FROM Invoice WHERE cType = 'SZLAKI'"));
		}

		[Fact]
		public void PrintoutTakesTheFootersOfTheMastersPartnerAndSettings()
		{
			frmInvoiceEdit form = Editor(false);
			string remark = null;
			// The preview form is handled once it has loaded, and its data is read before it is
			// closed.
			WhileModal(delegate { Call(form, "btnPrintPreview_Click", null, EventArgs.Empty); }, delegate(Form viewer)
			{
				remark = Field<DataSet>(viewer, "m_InvoiceData").Tables[0].Rows[0]["ClosingRemark"].ToString();
				viewer.Close();
			});
			// Both lines are the master's, joined by a blank line. The local "Fiók" texts and the
			// partner flags switched off locally must not show here.
			Assert.Equal("Központi lábléc\n\nKözponti záró sor", remark);
		}

		[Fact]
		public void DeliveryNotesOfTheSlaveAreListedFromTheMaster()
		{
			frmInvoiceEdit form = Editor(true);
			WhileModal(delegate { Call(form, "btnSave_Click", null, EventArgs.Empty); });
			// The number is read from the master, since the local database is expected to hold no
			// delivery note. The list form must show this number in its second column.
			string number = m_Master.Query("SELECT cInvoiceNumber FROM Invoice WHERE cType = 'SZALKI'").Rows[0][0].ToString();

			using (frmInvoiceSelect list = new frmInvoiceSelect())
			{
				list.IsCarry = true;
				list.Show();
				List<string> shown = new List<string>();
				foreach (XPTable.Models.Row row in Field<XPTable.Models.Table>(list, "table").TableModel.Rows)
					shown.Add(row.Cells[1].Text);
				Assert.Contains(number, shown);
			}
			Assert.Equal(0, LocalCount("SELECT uID FROM Invoice WHERE cType = 'SZALKI'"));
		}

		[Fact]
		public void InventoryCountedOnTheSlaveIsKeptAndListedByTheMaster()
		{
			using (frmInventoryWizard wizard = new frmInventoryWizard())
			{
				wizard.Show();
				Field<ComboBox>(wizard, "cmbProductGroup").SelectedValue = m_Master.GroupID.ToString();
				// Both products of the master's group must be offered. The local database has no
				// products of its own in that group.
				Assert.Equal(2, Field<XPTable.Models.Table>(wizard, "table").TableModel.Rows.Count);
				WhileModal(delegate { Call(wizard, "btnNext_Click", null, EventArgs.Empty); }, delegate(Form edit)
				{
					Field<TextBox>(edit, "txtName").Text = "Fiók leltár";
					foreach (XPTable.Models.Row row in Field<XPTable.Models.Table>(edit, "table").TableModel.Rows)
						row.Cells[7].Text = "7";
					Call(edit, "btnClose_Click", null, EventArgs.Empty);
				});
			}
			// The finished inventory must be kept by the master in state "4", with the counted
			// stock applied and no inventory row left locally.
			Assert.Equal("4", m_Master.Query("SELECT nStateID FROM Inventory WHERE cDescription = 'Fiók leltár'").Rows[0][0].ToString());
			Assert.Equal(7.0, Convert.ToDouble(m_Master.Query("SELECT nTotalNumber FROM Product WHERE uID = '" + m_Master.Products[1] + "'").Rows[0][0]));
			Assert.Equal(0, LocalCount("SELECT uID FROM Inventory"));

			using (frmInventorySelect list = new frmInventorySelect())
			{
				list.Show();
				Field<ComboBox>(list, "cmbInventoryState").SelectedValue = "4";
				// FillDatagrid is called directly after the state filter is set, so the grid shows
				// the state "4" list. It must hold only this inventory, with its name in column 3.
				Call(list, "FillDatagrid", Guid.Empty);
				XPTable.Models.TableModel rows = Field<XPTable.Models.Table>(list, "table").TableModel;
				Assert.Single(rows.Rows);
				Assert.Equal("Fiók leltár", rows.Rows[0].Cells[3].Text);
			}
		}

		[Fact]
		public void StockInTakesTheMastersNumber()
		{
			DataTable counter = m_Master.Query("SELECT cValue FROM Settings WHERE cName = 'StockInLastNumber'");
			// If the master has no counter row, its next number is 1. The form must then show
			// Year/RB00001, while the slave's own counter of 500 gives Year/RB00501.
			int next = (counter.Rows.Count == 0 ? 0 : int.Parse(counter.Rows[0][0].ToString())) + 1;
			frmStockInOutEdit form = new frmStockInOutEdit();
			form.InvoiceType = "RAKBE";
			form.Show();
			Assert.Equal(DateTime.Today.Year + "/RB" + next.ToString("00000"), Field<TextBox>(form, "txtInvoiceNumber").Text);
			Assert.Equal(DateTime.Today.Year + "/RB00501", new Invoice().GetNextStockInNumber());
		}

		[Fact]
		public void StockInPrintDataComesFromTheMasterThatSavesTheStockIn()
		{
			frmStockInOutEdit form = new frmStockInOutEdit();
			form.InvoiceType = "RAKBE";
			form.Show();
			Field<TextBox>(form, "txtPartnerName").Text = "Szállító Kft.";
			Field<TextBox>(form, "txtZipCode").Text = "6720";
			Field<TextBox>(form, "txtCity").Text = "Szeged";
			Field<TextBox>(form, "txtAddress").Text = "Kárász utca 3.";
			// Choosing the product through its selector must fill the name as the code and the
			// name joined by "-", here "K0-Központi termék 0".
			Click(form, "btnProduct", f => f is frmProductSelect && Pick(f, m_Master.Products[0]));
			Assert.Equal("K0-Központi termék 0", Field<TextBox>(form, "txtProdName").Text);
			Field<TextBox>(form, "txtProdQuantity").Text = "3";
			Field<ComboBox>(form, "cmbNetto").Text = "600";
			Call(form, "AddToInvoiceItemList");
			string stock = "SELECT nTotalNumber FROM Product WHERE uID = '" + m_Master.Products[0] + "'";
			double before = Convert.ToDouble(m_Master.Query(stock).Rows[0][0]);
			string buyer = null;
			// The print viewer's data is read once it has loaded, and its print button is then
			// clicked.
			WhileModal(delegate { Call(form, "btnPrint_Click", null, EventArgs.Empty); }, delegate(Form viewer)
			{
				buyer = ((frmReportViewerStockInOut)viewer).InvoiceData.Tables[0].Rows[0]["buyerName"].ToString();
				Call(viewer, "btnPrint_Click", null, EventArgs.Empty);
			});
			// The buyer on the printout is the master's own data, not the slave's "Fiók Bt.". The
			// master must also store the stock-in with the typed supplier and raise the product's
			// stock by 3.
			Assert.Equal("Központ Kft.", buyer);
			DataTable saved = m_Master.Query("SELECT cSellerName FROM Invoice WHERE cType = 'RAKBE'");
			Assert.Single(saved.Rows);
			Assert.Equal("Szállító Kft.", saved.Rows[0][0]);
			Assert.Equal(before + 3, Convert.ToDouble(m_Master.Query(stock).Rows[0][0]));
			Assert.Equal(0, LocalCount("SELECT uID FROM Invoice WHERE cType = 'RAKBE'"));
		}

		[Fact]
		public void InfoBannerShowsNewInfoOnceThenTheSettingsInfoFile()
		{
			// This test does not use slave mode. Info is a folder under the program folder that
			// holds the new info picture, and the settings file points to a different picture.
			AppSetting("IsSlave", "false");
			AppSetting("InfoFolder", "Info");
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Info");
			Directory.CreateDirectory(folder);
			string settingsFile = Path.Combine(Path.GetTempPath(), "cf-banner-" + Guid.NewGuid().ToString("N") + ".gif");
			Picture(settingsFile, Color.Blue);
			Picture(Path.Combine(folder, "Újdonság.gif"), Color.Red);
			new Settings().SaveInvoiceSetting("InfoFile", settingsFile);
			CashFlow.Helpers.actUser.UserIsAdmin = true;
			CashFlow.Helpers.actUser.CashPointAccess = false;
			try
			{
				// A first window shows the red picture from the Info folder. A second one, whose
				// banner title is clicked, must show the blue picture from the settings.
				Assert.Equal(Color.Red.ToArgb(), BannerColor(false));
				Assert.Equal(Color.Blue.ToArgb(), BannerColor(true));
			}
			finally
			{
				new Settings().SaveInvoiceSetting("InfoFile", "");
				AppSetting("InfoFolder", "");
				Directory.Delete(folder, true);
				File.Delete(settingsFile);
			}
		}

		/// <summary>
		/// Writes a plain 60 × 40 GIF of one colour, so the colour at the middle of the banner
		/// identifies which file is shown.
		/// </summary>
		private static void Picture(string file, Color color)
		{
			using (Bitmap image = new Bitmap(60, 40))
			{
				using (Graphics g = Graphics.FromImage(image))
					g.Clear(color);
				image.Save(file, ImageFormat.Gif);
			}
		}

		/// <summary>
		/// The colour on screen in the middle of the banner image two seconds after a main window's
		/// start (after one second the user clicks the banner's title when clickTitle); each channel
		/// rounded to 0 or 255 (an 8-bit display shows 248 for 255).
		/// </summary>
		private static int BannerColor(bool clickTitle)
		{
			using (frmMain main = new frmMain())
			{
				XPExplorerBar.Expando banner = Field<XPExplorerBar.Expando>(main, "expBanner");
				WhileModal(delegate
				{
					main.Show();
					// 20 rounds of 100 ms give about two seconds of message pumping. At the tenth
					// round, after about one second, the banner title is clicked through its
					// protected mouse-down and click handlers.
					for (int i = 0; i < 20; i++)
					{
						if (i == 10 && clickTitle)
						{
							Call(banner, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 5, 0));
							Call(banner, "OnClick", EventArgs.Empty);
						}
						Application.DoEvents();
						System.Threading.Thread.Sleep(100);
					}
				});
				PictureBox picture = Field<PictureBox>(main, "picBanner");
				// The banner's centre pixel is copied from the screen, so the picture actually
				// drawn is checked, not the image property.
				Rectangle middle = picture.RectangleToScreen(new Rectangle(picture.Width / 2, picture.Height / 2, 1, 1));
				Color c;
				using (Bitmap shot = new Bitmap(1, 1))
				{
					using (Graphics g = Graphics.FromImage(shot))
						g.CopyFromScreen(middle.Location, Point.Empty, middle.Size);
					c = shot.GetPixel(0, 0);
				}
				// m_infoTmr is disposed and m_QuestionOnExit cleared before Close, which runs
				// outside WhileModal.
				main.m_infoTmr.Dispose();
				main.GetType().GetField("m_QuestionOnExit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, false);
				main.Close();
				// Integer division by 128 maps 0–127 to 0 and 128–255 to 255. For example, 248
				// gives 248 / 128 = 1, then 1 × 255 = 255, so a display showing 248 still matches
				// Color.Red or Color.Blue.
				return Color.FromArgb(c.R / 128 * 255, c.G / 128 * 255, c.B / 128 * 255).ToArgb();
			}
		}
	}
}
