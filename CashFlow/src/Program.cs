namespace CashFlow
{
	using System;
	using System.Globalization;
	using System.Threading;
	using System.Windows.Forms;
	using CashFlow.BusinessLogic;

	public partial class frmMain
	{
		#region static void Main()
		/// <summary>
		/// The main entry point for the application. The splash shows while the database is
		/// created (when missing) and upgraded; then the login, then the main window.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// The culture of a Hungarian Windows: the code cuts DateTime.ToString() to its first
			// 10 characters, "yyyy.MM.dd" (Mono's hu-HU short date has spaces in it).
			CultureInfo culture_ = new CultureInfo("hu-HU");
			culture_.DateTimeFormat.ShortDatePattern = "yyyy.MM.dd.";
			CultureInfo.DefaultThreadCurrentCulture = culture_;
			Thread.CurrentThread.CurrentCulture = culture_;

			frmMain main_ = new frmMain();

			// The splash runs on its own thread (StartSplash waits there until it closes itself).
			Thread splash_ = new Thread(new ThreadStart(main_.StartSplash));
			splash_.SetApartmentState(ApartmentState.STA);
			splash_.IsBackground = true;
			splash_.Start();

			try
			{
				Database.Create();
				Database.Update();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Hiba lépett fel az adatbázis frissítése során.", ex);
				return;
			}
			splash_.Join();

			User user_ = new User();
			if (user_.IsAnyUser())
			{
				frmLogin login_ = new frmLogin();
				if (login_.ShowDialog() != DialogResult.OK)
					return;
			}
			else
			{
				// No user yet: the program opens as administrator, so that the first user can be
				// made in user administration.
				Helpers.actUser.UserID = Guid.Empty.ToString();
				Helpers.actUser.UserName = "Rendszergazda";
				Helpers.actUser.UserIsAdmin = true;
				Helpers.actUser.UserIsSAdmin = true;
				Helpers.actUser.CashPointAccess = true;
			}

			Application.Run(main_);
		}
		#endregion
	}
}
