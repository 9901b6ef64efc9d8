// Stand-in for Native.Db2Xml (outside code, not available here): the Paradox-to-XML converter
// that frmImportData calls for the old program's PART.DB and TERM.DB. Only ExportParadoxToXml,
// written from its caller; the table is read through pxlib (Debian package pxlib1, libpx.so.0).
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;

namespace Native
{
	/// <summary>
	/// Writes a Paradox table as
	/// &lt;ExportedData&gt;&lt;DataRow&gt;&lt;Field name="..." value="..."/&gt;...&lt;/DataRow&gt;...&lt;/ExportedData&gt;,
	/// one DataRow per record and one Field per column, in column order: the attribute "name"
	/// (the column name as stored) comes first and "value" second, as frmImportData reads them.
	/// Empty values are written as "". Text is recoded to UTF-8 from the table's code page;
	/// numbers use the current culture; memo, BLOb and byte columns are written empty.
	/// </summary>
	public static class Db2Xml
	{
		private const string PX = "libpx.so.0";

		#region pxlib
		[DllImport(PX)] private static extern IntPtr PX_new();
		[DllImport(PX)] private static extern int PX_open_file(IntPtr pxdoc, string filename);
		[DllImport(PX)] private static extern int PX_set_targetencoding(IntPtr pxdoc, string encoding);
		[DllImport(PX)] private static extern int PX_get_num_fields(IntPtr pxdoc);
		[DllImport(PX)] private static extern int PX_get_num_records(IntPtr pxdoc);
		[DllImport(PX)] private static extern int PX_get_recordsize(IntPtr pxdoc);
		[DllImport(PX)] private static extern IntPtr PX_get_field(IntPtr pxdoc, int i);
		[DllImport(PX)] private static extern IntPtr PX_get_record(IntPtr pxdoc, int recno, IntPtr data);
		[DllImport(PX)] private static extern int PX_get_data_alpha(IntPtr pxdoc, IntPtr data, int len, out IntPtr value);
		[DllImport(PX)] private static extern int PX_get_data_bcd(IntPtr pxdoc, IntPtr data, int len, out IntPtr value);
		[DllImport(PX)] private static extern int PX_get_data_double(IntPtr pxdoc, IntPtr data, int len, out double value);
		[DllImport(PX)] private static extern int PX_get_data_long(IntPtr pxdoc, IntPtr data, int len, out long value);
		[DllImport(PX)] private static extern int PX_get_data_short(IntPtr pxdoc, IntPtr data, int len, out short value);
		[DllImport(PX)] private static extern int PX_get_data_byte(IntPtr pxdoc, IntPtr data, int len, out byte value);
		[DllImport(PX)] private static extern void PX_SdnToGregorian(long sdn, out int year, out int month, out int day);
		[DllImport(PX)] private static extern void PX_close(IntPtr pxdoc);
		[DllImport(PX)] private static extern void PX_delete(IntPtr pxdoc);
		/// <summary>The default deallocator of a document made by PX_new.</summary>
		[DllImport(PX)] private static extern void _px_free(IntPtr pxdoc, IntPtr mem);

		private const byte pxfAlpha = 0x01, pxfDate = 0x02, pxfShort = 0x03, pxfLong = 0x04, pxfCurrency = 0x05,
			pxfNumber = 0x06, pxfLogical = 0x09, pxfTime = 0x14, pxfTimestamp = 0x15, pxfAutoInc = 0x16, pxfBCD = 0x17;
		/// <summary>Days between the Paradox date origin and the serial day number pxlib converts.</summary>
		private const long SdnOffset = 1721425;
		#endregion

		/// <summary>
		/// Converts dbFile to xmlFile (overwritten). False when the table cannot be opened.
		/// </summary>
		public static bool ExportParadoxToXml(string dbFile, string xmlFile)
		{
			IntPtr doc = PX_new();
			if (doc == IntPtr.Zero)
				return false;
			try
			{
				if (PX_open_file(doc, dbFile) < 0)
					return false;
				PX_set_targetencoding(doc, "UTF-8");

				int numFields = PX_get_num_fields(doc);
				string[] names = new string[numFields];
				byte[] types = new byte[numFields];
				int[] lengths = new int[numFields];
				for (int i = 0; i < numFields; i++)
				{
					// struct px_field { char *px_fname; char px_ftype; int px_flen; int px_fdc; }
					IntPtr field = PX_get_field(doc, i);
					names[i] = Utf8(Marshal.ReadIntPtr(field));
					types[i] = Marshal.ReadByte(field, IntPtr.Size);
					lengths[i] = Marshal.ReadInt32(field, IntPtr.Size + 4);
				}

				IntPtr record = Marshal.AllocHGlobal(PX_get_recordsize(doc));
				XmlTextWriter xml = new XmlTextWriter(xmlFile, new UTF8Encoding(false));
				try
				{
					xml.Formatting = Formatting.Indented;
					xml.WriteStartDocument();
					xml.WriteStartElement("ExportedData");
					int numRecords = PX_get_num_records(doc);
					for (int r = 0; r < numRecords; r++)
					{
						if (PX_get_record(doc, r, record) == IntPtr.Zero)
							continue;
						xml.WriteStartElement("DataRow");
						int offset = 0;
						for (int i = 0; i < numFields; i++)
						{
							xml.WriteStartElement("Field");
							xml.WriteAttributeString("name", names[i]);
							xml.WriteAttributeString("value", Value(doc, IntPtr.Add(record, offset), types[i], lengths[i]));
							xml.WriteEndElement();
							offset += lengths[i];
						}
						xml.WriteEndElement();
					}
					xml.WriteEndElement();
					xml.WriteEndDocument();
				}
				finally
				{
					xml.Close();
					Marshal.FreeHGlobal(record);
				}
				return true;
			}
			finally
			{
				PX_close(doc);
				PX_delete(doc);
			}
		}

		/// <summary>
		/// One column of a record as text; "" for an empty value or a type not converted.
		/// </summary>
		private static string Value(IntPtr doc, IntPtr data, byte type, int len)
		{
			IntPtr p;
			double d;
			long l;
			short s;
			byte b;
			switch (type)
			{
				case pxfAlpha:
				case pxfBCD:
					if ((type == pxfAlpha ? PX_get_data_alpha(doc, data, len, out p) : PX_get_data_bcd(doc, data, len, out p)) <= 0 || p == IntPtr.Zero)
						return "";
					string text = Utf8(p);
					_px_free(doc, p);
					return text;
				case pxfNumber:
				case pxfCurrency:
					return PX_get_data_double(doc, data, len, out d) > 0 ? d.ToString(CultureInfo.CurrentCulture) : "";
				case pxfLong:
				case pxfAutoInc:
					return PX_get_data_long(doc, data, len, out l) > 0 ? l.ToString(CultureInfo.InvariantCulture) : "";
				case pxfShort:
					return PX_get_data_short(doc, data, len, out s) > 0 ? s.ToString(CultureInfo.InvariantCulture) : "";
				case pxfLogical:
					return PX_get_data_byte(doc, data, len, out b) > 0 ? (b != 0).ToString() : "";
				case pxfDate:
					if (PX_get_data_long(doc, data, len, out l) <= 0)
						return "";
					int year, month, day;
					PX_SdnToGregorian(l + SdnOffset, out year, out month, out day);
					return new DateTime(year, month, day).ToShortDateString();
				case pxfTime:
					// milliseconds since midnight
					return PX_get_data_long(doc, data, len, out l) > 0 ? TimeSpan.FromMilliseconds(l).ToString() : "";
				case pxfTimestamp:
					// milliseconds since the day before 1 January 0001
					return PX_get_data_double(doc, data, len, out d) > 0 ? new DateTime(1, 1, 1).AddMilliseconds(d - 86400000.0).ToString() : "";
				default:
					return "";
			}
		}

		private static string Utf8(IntPtr p)
		{
			if (p == IntPtr.Zero)
				return "";
			int n = 0;
			while (Marshal.ReadByte(p, n) != 0)
				n++;
			byte[] bytes = new byte[n];
			Marshal.Copy(p, bytes, 0, n);
			return Encoding.UTF8.GetString(bytes);
		}
	}
}
