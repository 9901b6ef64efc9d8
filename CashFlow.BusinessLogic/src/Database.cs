/*
 * Brings the application's OleDb database schema up to the version held in m_ActDbVersion by
 * applying numbered migration steps in order. Update reads the stored version from the settings,
 * then runs each missing step from the next version upward. Each step runs its SQL inside a
 * SqlHelpers transaction together with the write that records its own version number, so a step
 * either fully applies or leaves the stored version unchanged. Create builds a missing database
 * file from an embedded SQL script. A failure in any step propagates out of Update and stops the
 * remaining steps.
 */
#region Using directives

using System;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;


#endregion

namespace CashFlow.BusinessLogic
{
	public partial class Database
	{
		#region Static Variables

		/// <summary>
		/// Target schema version. Raising it needs a matching case in Update and a new UpdateN
		/// method, or the loop runs to the new number without changing anything for it.
		/// </summary>
		private static int m_ActDbVersion = 71;

		#endregion

		#region Constructor

		//konstruktor tridy
		public Database()
		{
		}

		#endregion

		#region Static Methods
		public static void Update()
		{
			try
			{
				Settings s = new Settings();

				int nDbVersion = 0;

				// The stored version decides where the loop starts; every step above it and up to
				// m_ActDbVersion is run in turn.
				nDbVersion = Helpers.ConvertToInt(s.ReadInvoiceSetting( "DatabaseVersion" ));

				//znamena to, ze databaze je nizsi verze nez aktualni verze, je tedy treba ji aktualizovat
				if (nDbVersion < m_ActDbVersion)
				{
					// Runs once per missing version; for example, a stored 68 gives i = 0, 1, 2
					// and so steps 69, 70 and 71 in that order.
					for (int i = 0; i + nDbVersion < m_ActDbVersion; i++)
					{
						// The case value is the version being reached, one above the current
						// stored version plus the steps already done.
						switch (i + nDbVersion + 1)
						{
							// Step 1 is the only one that inserts the version row; steps 2 and up
							// depend on that row already existing.
							case 1:
							{
								Update1();
								break;
							}
							case 2:
							{
								Update2();
								break;
							}
							case 3:
							{
								Update3();
								break;
							}
							case 4:
							{
								Update4();
								break;
							}
							case 5:
							{
								Update5();
								break;
							}
							case 6:
							{
								Update6();
								break;
							}
							case 7:
							{
								Update7();
								break;
							}
							case 8:
							{
								Update8();
								break;
							}
							case 9:
							{
								Update9();
								break;
							}
							case 10:
							{
								Update10();
								break;
							}
							case 11:
							{
								Update11();
								break;
							}
							case 12:
							{
								Update12();
								break;
							}
							case 13:
							{
								Update13();
								break;
							}
							case 14:
							{
								Update14();
								break;
							}
							case 15:
							{
								Update15();
								break;
							}
							case 16:
							{
								Update16();
								break;
							}
							case 17:
							{
								Update17();
								break;
							}
							case 18:
							{
								Update18();
								break;
							}
							case 19:
							{
								Update19();
								break;
							}
							case 20:
							{
								Update20();
								break;
							}
							case 21:
							{
								Update21();
								break;
							}
							case 22:
							{
								Update22();
								break;
							}
							case 23:
							{
								Update23();
								break;
							}
							case 24:
							{
								Update24();
								break;
							}
							case 25:
							{
								Update25();
								break;
							}
							case 26:
							{
								Update26();
								break;
							}
							case 27:
							{
								Update27();
								break;
							}
							case 28:
							{
								Update28();
								break;
							}
							case 29:
							{
								Update29();
								break;
							}
							case 30:
							{
								Update30();
								break;
							}
							case 31:
							{
								Update31();
								break;
							}
							case 32:
							{
								Update32();
								break;
							}
							case 33:
							{
								Update33();
								break;
							}
							case 34:
							{
								Update34();
								break;
							}
							case 35:
							{
								Update35();
								break;
							}
							case 36:
							{
								Update36();
								break;
							}
							case 37:
							{
								Update37();
								break;
							}
							case 38:
							{
								Update38();
								break;
							}
							case 39:
							{
								Update39();
								break;
							}
							case 40:
							{
								Update40();
								break;
							}
							case 41:
							{
								Update41();
								break;
							}
							case 42:
							{
								Update42();
								break;
							}
							case 43:
							{
								Update43();
								break;
							}
							case 44:
							{
								Update44();
								break;
							}
							case 45:
							{
								Update45();
								break;
							}
							case 46:
							{
								Update46();
								break;
							}
							case 47:
							{
								Update47();
								break;
							}
							case 48:
							{
								Update48();
								break;
							}
							case 49:
							{
								Update49();
								break;
							}
							case 50:
							{
								Update50();
								break;
							}
							case 51:
							{
								Update51();
								break;
							}
							case 52:
							{
								Update52();
								break;
							}
							case 53:
							{
								Update53();
								break;
							}
                            case 54:
                                {
                                    Update54();
                                    break;
                                }
                            case 55:
                                {
                                    Update55();
                                    break;
                                }
                            case 56:
                                {
                                    Update56();
                                    break;
                                }
                            case 57:
                                {
                                    Update57();
                                    break;
                                }
                            case 58:
                                {
                                    Update58();
                                    break;
                                }
                            case 59:
                                {
                                    Update59();
                                    break;
                                }
                            case 60:
                                {
                                    Update60();
                                    break;
                                }
                            case 61:
                                {
                                    Update61();
                                    break;
                                }
                            case 62:
                                {
                                    Update62();
                                    break;
                                }
                            case 63:
                                {
                                    Update63();
                                    break;
                                }
                            case 64:
                                {
                                    Update64();
                                    break;
                                }
                            case 65:
                                {
                                    Update65();
                                    break;
                                }
                            case 66:
                                {
                                    Update66();
                                    break;
                                }
                            case 67:
                                {
                                    Update67();
                                    break;
                                }
                            case 68:
                                {
                                    Update68();
                                    break;
                                }
                            case 69:
                                {
                                    Update69();
                                    break;
                                }
                            case 70:
                                {
                                    Update70();
                                    break;
                                }
                            case 71:
                                {
                                    Update71();
                                    break;
                                }
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Step to version 1: changes the Product price columns to Double, widens OwnData.cPhone to
		/// 100 characters and creates the version setting.
		/// </summary>
		private static void Update1()
		{
			try
			{
				string sSql = String.Empty;

				// The transaction groups the schema changes with the version write, so a partly
				// applied step is not recorded as done.
				SqlHelpers.BeginTransaction();

				sSql = "ALTER TABLE Product ALTER nBuyPriceNetto Double";
				SqlHelpers.RunSql( sSql );

				sSql = "ALTER TABLE Product ALTER nSalePriceNetto1 Double";
				SqlHelpers.RunSql( sSql );

				sSql = "ALTER TABLE Product ALTER nSalePriceNetto2 Double";
				SqlHelpers.RunSql( sSql );

				sSql = "ALTER TABLE Product ALTER nSalePriceNetto3 Double";
				SqlHelpers.RunSql( sSql );

				sSql = "ALTER TABLE Product ALTER nSalePriceNetto4 Double";
				SqlHelpers.RunSql( sSql );

				sSql = "ALTER TABLE OwnData ALTER cPhone Text(100)";
				SqlHelpers.RunSql( sSql );

				// INSERT rather than UPDATE, since before this step there is no DatabaseVersion
				// row for later steps to update.
				sSql = "INSERT INTO SETTINGS (cName,cValue) VALUES (\"DatabaseVersion\",\"1\")";
				SqlHelpers.RunSql( sSql );

				// Commit comes only after the version write, so the next Update sees version 1
				// exactly when these changes are in place.
				SqlHelpers.CommitTransaction();
			}
			catch ( Exception ex )
			{
				// Rolling back keeps the stored version at its old value, so the next call to
				// Update retries this step from the start.
				SqlHelpers.RollbackTransaction();
				throw ex;
			}

		}

		/// <summary>
		/// Step to version 2: adds the cSellerTaxNumberUnio and cSellerContractNumber columns to
		/// Invoice, each Text(50).
		/// </summary>
		private static void Update2()
		{
			try
			{
				string sSql = String.Empty;

				SqlHelpers.BeginTransaction();

				sSql = "ALTER TABLE Invoice ADD COLUMN cSellerTaxNumberUnio Text(50)";
				SqlHelpers.RunSql( sSql );

				sSql = "ALTER TABLE Invoice ADD COLUMN cSellerContractNumber Text(50)";
				SqlHelpers.RunSql( sSql );

				// Updates the row inserted by step 1; here the version is written as an unquoted
				// number into cValue.
				sSql = "UPDATE SETTINGS set cValue=2 where cName=\"DatabaseVersion\"";
				SqlHelpers.RunSql( sSql );

				SqlHelpers.CommitTransaction();
			}
			catch ( Exception ex )
			{
				// On failure the two new columns and the version change are undone together, then
				// the exception leaves Update and stops the later steps.
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Step to version 3. It creates the Agent table that Agent and the commission use.
		/// </summary>
		private static void Update3()
		{
			try
			{
				string sSql = String.Empty;

				SqlHelpers.BeginTransaction();

				// uID is a 50-character text key, and bIsActive is held as one character of text
				// rather than a boolean column.
				sSql = "CREATE TABLE Agent (uID Text(50) PRIMARY KEY NOT NULL, cName Text(100), cRemark Text(255), bIsActive Text(1))";
				SqlHelpers.RunSql( sSql );

				// Records version 3 in the same transaction as the CREATE TABLE, so the table and
				// the version are committed together.
				sSql = "UPDATE SETTINGS set cValue=3 where cName=\"DatabaseVersion\"";
				SqlHelpers.RunSql( sSql );

				SqlHelpers.CommitTransaction();
			}
			catch ( Exception ex )
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Creates the database file with the base schema (sql/CashFlow.sql) when it is missing,
		/// so that Update can bring it to the current version.
		/// </summary>
		public static void Create()
		{
			// Path of the database file as resolved by Helpers; the same path is checked, created
			// and, on failure, deleted below.
			string file = Helpers.GetDatabaseFile();
			// An existing file is left as it is, whatever it holds; bringing it up to date is left
			// to Update.
			if (File.Exists(file))
				return;
			// Writes an empty file before the script runs. The catch deletes it again on failure,
			// so the next call does not return early at the existence check with an empty
			// database.
			File.WriteAllBytes(file, new byte[0]);
			try
			{
				string script;
				// Reads the script embedded in the assembly, then removes every line that starts
				// with "--". Multiline makes ^ and $ match at each line, so only whole comment
				// lines are blanked. A "--" after code on the same line is not removed.
				using (StreamReader reader = new StreamReader(typeof(Database).Assembly.GetManifestResourceStream("CashFlow.BusinessLogic.CashFlow.sql")))
					script = Regex.Replace(reader.ReadToEnd(), "^--.*$", "", RegexOptions.Multiline);
				SqlHelpers.BeginTransaction();
				// Statements are separated by splitting on every ';', so the script must not use
				// ';' anywhere except as a statement terminator, including inside string literals.
				foreach (string statement in script.Split(';'))
				{
					string sSql = statement.Trim();
					// Skips the empty pieces left by blank lines, by removed comments and by the
					// text after the final ';'.
					if (sSql.Length > 0)
						SqlHelpers.RunSql( sSql );
				}
				// All statements of the base schema are committed in one transaction, so the file
				// gets either the whole script or none of it.
				SqlHelpers.CommitTransaction();
			}
			catch ( Exception ex )
			{
				SqlHelpers.RollbackTransaction();
				// Removes the file made above, so a later Create starts from scratch instead of
				// finding a file with a partly created schema.
				File.Delete(file);
				throw ex;
			}
		}

		#endregion
	}
}
