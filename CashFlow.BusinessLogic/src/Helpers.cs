using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Static helpers shared by the business logic and the program: SQL literals, conversions,
	/// the database location, the edition and the named counters.
	/// </summary>
	public class Helpers
	{
		#region Static Variables

		/// <summary>
		/// Proxy of the master installation's web service, used when this installation is a slave.
		/// </summary>
		public static CashFlow.CashFlowWebService.CashFlowServices webSrv = new CashFlow.CashFlowWebService.CashFlowServices();

		#endregion

		public Helpers()
		{
		}

		#region InvoiceProductItem

		/// <summary>
		/// One item of a document in memory: the product, the quantity and its prices.
		/// </summary>
		public class InvoiceProductItem
		{
			private Guid m_ItemID = Guid.NewGuid();
			private Guid m_ProductID = Guid.Empty;
			private string m_ProductName = "";
			private double m_Quantity = 0;
			private double m_SaleNetto = 0;
			private double m_Discount = 0;
			private double m_Vat = 0;
			private string m_QuantitativeUnit = "";
			private string m_Ksh = "";
			private string m_Barcode = "";
			private string m_ResonRemark = "";

			public InvoiceProductItem()
			{
			}

			public InvoiceProductItem(string productName, double quantity, double discount, double saleNetto, double buyNetto, Guid productID, string resonRemark, string quantitativeUnit, double vat, string ksh, string barcode)
			{
				m_ProductName = productName;
				m_Quantity = quantity;
				m_Discount = discount;
				m_SaleNetto = saleNetto;
				m_ProductID = productID;
				m_ResonRemark = resonRemark;
				m_QuantitativeUnit = quantitativeUnit;
				m_Vat = vat;
				m_Ksh = ksh;
				m_Barcode = barcode;
			}

			public Guid ItemID { get { return m_ItemID; } }
			public Guid ProductID { get { return m_ProductID; } }
			public string ProductName { get { return m_ProductName; } }
			public double Quantity { get { return m_Quantity; } set { m_Quantity = value; } }
			public double SaleNetto { get { return m_SaleNetto; } }
			public double Discount { get { return m_Discount; } }
			public double Vat { get { return m_Vat; } }
			public string QuantitativeUnit { get { return m_QuantitativeUnit; } }
			public string Ksh { get { return m_Ksh; } }
			public string Barcode { get { return m_Barcode; } }
			public string ResonRemark { get { return m_ResonRemark; } set { m_ResonRemark = value; } }
		}

		#endregion

		#region Edition

		/// <summary>
		/// The edition of the program (INV, STORE, CASHPOINT, INV_STORE or DM), from the program's
		/// app.config.
		/// </summary>
		public static string ApplicationType
		{
			get { return ConfigurationManager.AppSettings["ApplicationType"] ?? "DM"; }
		}

		/// <summary>
		/// Demo version: nothing in this program holds a licence, so the demo limits always apply.
		/// </summary>
		public static bool IsDEMO
		{
			get { return true; }
		}

		/// <summary>
		/// True when this installation is a client of a master installation's web service.
		/// </summary>
		public static bool IsSlave()
		{
			return ConfigurationManager.AppSettings["IsSlave"] == "true";
		}

		#endregion

		#region Database

		/// <summary>
		/// SQL Server connection string (the SQL Server path of SqlHelpers is not used).
		/// </summary>
		public static string GetConnectionString()
		{
			return ConfigurationManager.AppSettings["ConnectionString"] ?? "";
		}

		/// <summary>
		/// Jet connection string of CashFlow.mdb beside the program.
		/// </summary>
		public static string GetConnectionStringMDB()
		{
			return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + GetDatabaseFile() + ";Persist Security Info=False";
		}

		/// <summary>
		/// Path of the database file, CashFlow.mdb beside the program.
		/// </summary>
		public static string GetDatabaseFile()
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CashFlow.mdb");
		}

		/// <summary>
		/// Returns the next value of a persistent named counter (a Settings row). The write goes
		/// through RunSql, so it joins an open transaction.
		/// </summary>
		public static int NewID(string counterName)
		{
			string value = SqlHelpers.RunSqlReturnValue("SELECT cValue FROM Settings WHERE cName = ?", counterName);
			int id = ConvertToInt(value) + 1;
			if (value == "")
				SqlHelpers.RunSql("INSERT INTO Settings (cName, cValue) VALUES (?, ?)", counterName, id.ToString());
			else
				SqlHelpers.RunSql("UPDATE Settings SET cValue = ? WHERE cName = ?", id.ToString(), counterName);
			return id;
		}

		/// <summary>
		/// Returns one field from a table which met the given condition, or "" without a row.
		/// </summary>
		public static string SQLOneValue(string field, string table, string where)
		{
			string sql = "SELECT " + field + " FROM " + table;
			if (where != "")
				sql = sql + " WHERE " + where;
			return SqlHelpers.RunSqlReturnValue(sql);
		}

		/// <summary>
		/// Saves a compressed (gzip) copy of the database file into the backup folder: the
		/// AutoSavePath setting, or the program's folder when it is empty. The name carries the
		/// time, CashFlow_yyyyMMdd_HHmmss.dat, the kind of file the import and the restore open.
		/// </summary>
		public static void CreateBackUp()
		{
			string folder = new Settings().ReadInvoiceSetting("AutoSavePath");
			if (folder.Trim() == "")
				folder = AppDomain.CurrentDomain.BaseDirectory;
			string file = Path.Combine(folder, "CashFlow_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".dat");
			using (FileStream source = new FileStream(GetDatabaseFile(), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (GZipStream zip = new GZipStream(File.Create(file), CompressionMode.Compress))
				source.CopyTo(zip);
		}

		#endregion

		#region SQL literals

		/// <summary>
		/// Quoted SQL literal with the quotes doubled, or NULL for a blank value.
		/// </summary>
		public static string SQLstr(string str)
		{
			if (str.Trim() == "")
				return "NULL";
			return "'" + CheckForSqlChar(str) + "'";
		}

		/// <summary>
		/// Date literal converted by the database, or NULL for a blank value.
		/// </summary>
		public static string dSQLstr(string str)
		{
			if (str.Trim() == "")
				return "NULL";
			return " DateValue(" + SQLstr(str) + ")";
		}

		/// <summary>
		/// Doubles the single quotes.
		/// </summary>
		public static string CheckForSqlChar(string input)
		{
			return input.Replace("'", "''");
		}

		#endregion

		#region Conversions

		/// <summary>
		/// Int from text: spaces dropped, cut at the first comma, 0 when it does not parse.
		/// </summary>
		public static int ConvertToInt(string text)
		{
			text = text.Replace(" ", "");
			int commaIndex = text.IndexOf(",");
			if (commaIndex > 0)
				text = text.Substring(0, commaIndex);
			int ret;
			return int.TryParse(text, out ret) ? ret : 0;
		}

		/// <summary>
		/// Double from text in the current culture, rounded to 2 decimals, 0 when it does not parse.
		/// </summary>
		public static double ConvertToDouble(string text)
		{
			double ret;
			return double.TryParse(text, out ret) ? FormatDouble(ret, 2) : 0;
		}

		/// <summary>
		/// Rounds to a whole number, halves away from zero.
		/// </summary>
		public static double Round(double input)
		{
			return Math.Round(input, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Rounds to the given number of decimals.
		/// </summary>
		public static double FormatDouble(double input, int precision)
		{
			double intervum = Math.Pow(10, precision);
			return Round(input * intervum) / intervum;
		}

		/// <summary>
		/// Groups the digits of a whole number by three for display, e.g. 1234567 to "1 234 567".
		/// </summary>
		public static string FormatInteger(string text)
		{
			NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
			nfi.NumberGroupSeparator = " ";
			return ConvertToInt(text).ToString("#,0", nfi);
		}

		/// <summary>
		/// Left-pads a month or day number to two digits.
		/// </summary>
		public static string AddLeadingZero(string text)
		{
			return text.PadLeft(2, '0');
		}

		/// <summary>
		/// Elapsed time between two moments in milliseconds.
		/// </summary>
		public static int DateDiff(DateTime from, DateTime to)
		{
			return (int)(to - from).TotalMilliseconds;
		}

		#endregion

		#region Excel

		/// <summary>
		/// Saves the tables of the DataSet as an Excel workbook (.xls) at path, one sheet per
		/// table: the column names in the first row, then one row per data row. Numeric columns
		/// are written as numbers, the rest as text.
		/// </summary>
		public static void ExportToExcel(DataSet ds, string path)
		{
			NPOI.HSSF.UserModel.HSSFWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
			foreach (DataTable table in ds.Tables)
			{
				NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet(table.TableName.Length > 0 ? table.TableName : "Munka" + (workbook.NumberOfSheets + 1));
				NPOI.SS.UserModel.IRow header = sheet.CreateRow(0);
				for (int c = 0; c < table.Columns.Count; c++)
					header.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
				for (int r = 0; r < table.Rows.Count; r++)
				{
					NPOI.SS.UserModel.IRow row = sheet.CreateRow(r + 1);
					for (int c = 0; c < table.Columns.Count; c++)
					{
						object value = table.Rows[r][c];
						if (value is DBNull)
							continue;
						if (value is double || value is int || value is long || value is decimal || value is float || value is short)
							row.CreateCell(c).SetCellValue(Convert.ToDouble(value));
						else
							row.CreateCell(c).SetCellValue(value.ToString());
					}
				}
			}
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
				workbook.Write(stream);
		}

		#endregion
	}
}
