// Stand-in for the vendor's news channel (an outside service, not available here), compiled into
// CashFlow.BusinessLogic: the news are the files put into the folder named by the InfoFolder key
// of the program's app.config (relative to the program's folder when not rooted). The channel
// hands each news over once: the one reported is noted in seen.txt in that folder, so a later
// start shows the settings' InfoFile again.
using System;
using System.Configuration;
using System.IO;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// The latest info of the news channel: the newest htm, html, gif, jpg or jpeg file of the
	/// info folder. NewArrived is true only the first time a file (or a rewrite of it) is seen,
	/// in this run or an earlier one.
	/// </summary>
	public static class Info
	{
		private static string m_Type = string.Empty;
		private static string m_File = string.Empty;
		private static string m_Message = string.Empty;
		private static bool m_NewArrived = false;

		/// <summary>
		/// The kind of the info: its file extension (htm, html, gif, jpg, jpeg).
		/// </summary>
		public static string Type { get { return m_Type; } }

		/// <summary>
		/// The full path of the info file.
		/// </summary>
		public static string File { get { return m_File; } }

		/// <summary>
		/// The title of the info: the file name without extension.
		/// </summary>
		public static string Message { get { return m_Message; } }

		/// <summary>
		/// True when the last GetInfo found an info not reported before.
		/// </summary>
		public static bool NewArrived { get { return m_NewArrived; } }

		/// <summary>
		/// Asks the channel for its latest info. False when there is none (no folder, no file).
		/// </summary>
		public static bool GetInfo()
		{
			m_NewArrived = false;
			string folder = ConfigurationManager.AppSettings["InfoFolder"] ?? "";
			if (folder.Trim() == "")
				return false;
			folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
			if (!Directory.Exists(folder))
				return false;

			string newest = null;
			DateTime newestTime = DateTime.MinValue;
			foreach (string file in Directory.GetFiles(folder))
			{
				string ext = Path.GetExtension(file).TrimStart('.').ToLower();
				if (ext != "htm" && ext != "html" && ext != "gif" && ext != "jpg" && ext != "jpeg")
					continue;
				DateTime time = System.IO.File.GetLastWriteTime(file);
				if (newest == null || time > newestTime)
				{
					newest = file;
					newestTime = time;
				}
			}
			if (newest == null)
				return false;

			string seenFile = Path.Combine(folder, "seen.txt");
			string seen = Path.GetFileName(newest) + " " + newestTime.Ticks;
			m_NewArrived = !System.IO.File.Exists(seenFile) || System.IO.File.ReadAllText(seenFile) != seen;
			if (m_NewArrived)
				System.IO.File.WriteAllText(seenFile, seen);
			m_File = newest;
			m_Type = Path.GetExtension(newest).TrimStart('.').ToLower();
			m_Message = Path.GetFileNameWithoutExtension(newest);
			return true;
		}
	}
}
