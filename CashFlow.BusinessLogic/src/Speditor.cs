/*
 * Courier cards (Speditor rows) and their items (SpeditorItem rows) are queried and updated here,
 * each tied to a Partner and, for labels, to an Invoice. Every select starts from a fixed SQL text
 * and appends one AND clause per filter argument that is set, with Guid.Empty, 0, "" or false
 * meaning no filter; values go through Helpers.SQLstr before being joined in, and the finished
 * string is run by SqlHelpers. Cancelling only flags rows through bIsDeleted, and the Storno
 * arguments choose whether flagged or unflagged cards are read. SpeditorItem is a serializable
 * holder for one item's data.
 */
using System;
using System.Data;
using System.Windows.Forms;



namespace CashFlow.BusinessLogic
{
	public class Speditor
	{
		public Speditor()
		{
		}

        #region SelectOneSpeditor

        /// <summary>
        /// Reads one card by ID with every other filter off: the upper date bound lies far ahead
        /// and HaveFrom is false, so no lower bound is applied; Storno true finds the card only if
        /// it is cancelled.
        /// </summary>
        public DataSet SelectOneSpeditor(String type, Guid ID, bool Storno)
        {
            try
            {
                // Futár kártya lekérdezése
                return SelectSpeditor(type, ID, "", Guid.Empty, Guid.Empty, 0, 0, DateTime.Parse("1900.12.31"), DateTime.Parse("2099.12.31"), false, false, Storno);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        #region SelectSpeditor

        public DataSet SelectSpeditor(String type, Guid SpeditorID, String Closed, Guid PartnerID, Guid PartnerOutID, Int32 dateInt, Int32 Status, DateTime dateFrom, DateTime dateTo, Boolean HaveFrom, Boolean CarryFilter, Boolean Storno)
		{
			try
			{
                // Futárkártya lista lekérdezése
				DataSet ret = new DataSet();
				String sql;

				// The upper bound comes from dateTo.ToString() with spaces removed and cut to 10
				// characters, so the current culture must print the date part first in at least 10
				// characters; a shorter string makes Substring throw. DateDiff is today minus the
				// cargo date.
				sql =	" SELECT S.uID," +
							" S.cSpeditorNumber," +
							" S.uPartnerID," +
							" P.cName," +
							" P.cZip," +
							" P.cCity," +
							" P.cAddress," +
							" P.cTaxNumber," +
							" S.dCargoDate," +
							" S.dAccomplishDate," +
							" S.dReturnDate,"+
							" S.bClosed," +
							" S.nNettoSum," +
							" S.nBruttoSum," +
							" S.cCarRegNumber," +
							" S.cRemark," +
							" Date() - S.dCargoDate As DateDiff" +
							" FROM Speditor S" +
							" INNER JOIN Partner P ON P.uID = S.uPartnerID" +
							" WHERE cType = " +String.Format("{0}", Helpers.SQLstr(type)) +
							" AND S.dCargoDate <= DateValue(" + Helpers.SQLstr(dateTo.ToString().Replace(" ","").Substring(0,10)) + ")";
				// Storno true returns only cancelled cards and false only live ones; both kinds
				// are never returned together.
				if (Storno) sql += " AND S.bIsDeleted = 'True'"; else sql += " AND S.bIsDeleted = 'False'";
				if (SpeditorID != Guid.Empty) sql += " AND S.uID = " + Helpers.SQLstr(SpeditorID.ToString());
				// An empty Closed skips this filter; any other text is compared with bClosed, such
				// as "True".
				if (Closed != "") sql += " AND S.bClosed = " + Helpers.SQLstr(Closed);
				if (PartnerID != Guid.Empty)
				{ 
					// With CarryFilter a card qualifies if any of its items goes to this partner;
					// without it only the card's own uPartnerID is compared.
					if (CarryFilter)
						sql += " AND S.uID IN (" +
								" SELECT uSpeditorID FROM SpeditorItem" +
								" WHERE uPartnerID = " + Helpers.SQLstr(PartnerID.ToString()) + 
								" )";
					else
						sql += " AND S.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
				}
				if (PartnerOutID != Guid.Empty)
				{
					// Keeps cards with at least one item whose partner has uPartnerExpenseID equal
					// to PartnerOutID.
					sql += " AND S.uID IN ( " +
								" SELECT uSpeditorID FROM SpeditorItem I" +
								" INNER JOIN Partner P ON P.uID = I.uPartnerID" +
								" WHERE P.uPartnerExpenseID = " + Helpers.SQLstr(PartnerOutID.ToString()) +
								" )";
				}
				// Keeps cards at most dateInt days old: with dateInt 7, a card whose cargo date is
				// 10 days back is dropped and one 7 days back is kept.
				if (dateInt > 0) sql += " AND Date() - S.dCargoDate <=  " + dateInt.ToString();
				// Status filters cards, not items: a card is returned if any one of its items has
				// this nStatus.
				if (Status > 0)
					sql += " AND S.uID IN (" +
								" SELECT uSpeditorID FROM SpeditorItem" +
								" WHERE nStatus = " + Status.ToString() +  
								" )";
				// The lower bound is added only when HaveFrom is set, and dateFrom is cut the same
				// way as dateTo.
				if (HaveFrom) sql += " AND S.dCargoDate >= DateValue(" + Helpers.SQLstr(dateFrom.ToString().Replace(" ","").Substring(0,10)) + ")";
				sql += " ORDER BY S.cSpeditorNumber DESC";
				ret = SqlHelpers.RunSqlReturnDataSet(sql);
				return ret;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

        #endregion
        #region SelectSpeditorItem


		/// <summary>
		/// Lists the items of the single card ID with partner data and status name; the inner join
		/// with SpeditorStatus drops items whose nStatus has no row there. Storno and the date
		/// bounds test the parent card, not the item.
		/// </summary>
		public DataSet SelectSpeditorItem(String type, Guid ID, Int32 Status, Guid PartnerID, Guid PartnerKTID, bool CarryFilter, DateTime dateFrom, DateTime dateTo, bool HaveFrom, Boolean Storno)
		{
			try
			{
                // Futárkártya lista lekérdezése
				DataSet ret = new DataSet();
				String sql;

                sql =	" SELECT I.uID," +
						" I.uInvoiceID," +
						" I.cInvoiceNumber," +
						" I.uPartnerID," +
						" P.cName," +
						" P.cZip," +
						" P.cCity," +
						" P.cAddress," +
						" I.nStatus," +
						" T.cCargoName," +
						" I.bCargoSuccesful," +
						" I.cMissingRemark," +
						" I.cInspector," +
						" I.nInvoiceCount," +
						" I.nBoxNumber," +
						" I.nNettoSum," +
						" I.nBruttoSum," +
						" I.dRecordingDate," +
						" I.cUserName" +
						" FROM (( SpeditorItem I" +
						" INNER JOIN Speditor S ON S.uID = I.uSpeditorID )"+
						" INNER JOIN SpeditorStatus T ON T.uID = I.nStatus )" +
						" INNER JOIN Partner P ON P.uID = I.uPartnerID" +
						" WHERE I.cType = " +String.Format("{0}", Helpers.SQLstr(type)) +
						" AND uSpeditorID = " +Helpers.SQLstr(ID.ToString()) +
						" AND S.dCargoDate <= DateValue(" + Helpers.SQLstr(dateTo.ToString().Replace(" ","").Substring(0,10)) + ")";
				if (Storno) sql += " AND S.bIsDeleted = 'True'"; else sql += " AND S.bIsDeleted = 'False'";
				if (Status > 0) sql += " AND I.nStatus = " + Status.ToString();
				// PartnerID has no effect unless CarryFilter is true.
				if (PartnerID != Guid.Empty)
				{
					if (CarryFilter)
                        sql += " AND I.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
				}
				// Filters on the item partner's uPartnerExpenseID through the Partner row already
				// joined.
				if (PartnerKTID != Guid.Empty)
						sql += " AND P.uPartnerExpenseID = " + Helpers.SQLstr(PartnerKTID.ToString());
				if (HaveFrom) sql += " AND S.dCargoDate >= DateValue(" + Helpers.SQLstr(dateFrom.ToString().Replace(" ","").Substring(0,10)) + ")";
				sql += " ORDER BY I.cInvoiceNumber";
				ret = SqlHelpers.RunSqlReturnDataSet(sql);
				return ret;
			}
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
        #region SpeditorCarry


        /// <summary>
        /// Lists items across all live cards whose cargo date lies between dateFrom and dateTo,
        /// with both bounds always applied, and adds the card's cargo date and its age in days to
        /// each row.
        /// </summary>
        public DataSet SelectSpeditorCarry(String type, Guid PartnerID, Guid PartnerKTID, Int32 Status, DateTime dateFrom, DateTime dateTo, Int32 dateInt)
		{
			try
			{
                // Futárkártya lista lekérdezése
				DataSet ret = new DataSet();
				String sql;

				sql =	" SELECT I.uID," +
						" I.uInvoiceID," +
						" I.cInvoiceNumber," +
						" I.uPartnerID," +
						" P.cName," +
						" P.cZip," +
						" P.cCity," +
						" P.cAddress," +
						" I.nStatus," +
						" T.cCargoName," +
						" I.bCargoSuccesful," +
						" I.cMissingRemark," +
						" I.cInspector," +
						" I.nInvoiceCount," +
						" I.nBoxNumber," +
						" I.nNettoSum," +
						" I.nBruttoSum," +
						" I.dRecordingDate," +
						" I.cUserName," +
						" S.dCargoDate," +
						" Date() - S.dCargoDate As DateDiff" +
						" FROM (( SpeditorItem I" +
						" INNER JOIN Speditor S ON S.uID = I.uSpeditorID )"+
						" INNER JOIN SpeditorStatus T ON T.uID = I.nStatus )" +
						" INNER JOIN Partner P ON P.uID = I.uPartnerID" +
						" WHERE I.cType = " +String.Format("{0}", Helpers.SQLstr(type)) +
						" AND S.bIsDeleted = 'False'" +
						" AND S.dCargoDate <= DateValue(" + Helpers.SQLstr(dateTo.ToString().Replace(" ","").Substring(0,10)) + ")" +
						" AND S.dCargoDate >= DateValue(" + Helpers.SQLstr(dateFrom.ToString().Replace(" ","").Substring(0,10)) + ")";
				if (Status > 0) sql += " AND I.nStatus = " + Status.ToString();
				if (PartnerID != Guid.Empty) sql += " AND I.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
				// Has the same effect as the PartnerKTID filter in SelectSpeditorItem, written as
				// a subquery on Partner.
				if (PartnerKTID != Guid.Empty)
					sql += " AND I.uPartnerID IN ( " +
								" SELECT uID FROM Partner" +
								" WHERE uPartnerExpenseID = " + Helpers.SQLstr(PartnerKTID.ToString()) +
								" )";
				if (dateInt > 0) sql += " AND Date() - S.dCargoDate <=  " + dateInt.ToString();
				sql += " ORDER BY I.cInvoiceNumber";
				ret = SqlHelpers.RunSqlReturnDataSet(sql);
				return ret;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

        #endregion

        /// <summary>
        /// Cancels a card: the card is flagged and stamped with the user name and current time,
        /// then all its items are flagged. Both updates share one transaction and are rolled back
        /// together if either fails.
        /// </summary>
        public void SpeditorStorno(Guid ID, String username)
        {
            try
            {
                SqlHelpers.BeginTransaction();
                String sql;

                sql =   " UPDATE Speditor SET" +
                        " bIsDeleted = 'True'" +
                        " ,cUserName = " + Helpers.SQLstr(username) +
                        " ,dRecordingDate = " + Helpers.dSQLstr(DateTime.Now.ToString()) +
                        " WHERE uID = " + Helpers.SQLstr(ID.ToString());
                SqlHelpers.RunSql(sql);

                sql =   " UPDATE SpeditorItem SET" +
                        " bIsDeleted = 'True'" +
                        " WHERE uSpeditorID = " + Helpers.SQLstr(ID.ToString());
                SqlHelpers.RunSql(sql);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception ex)
            {
                SqlHelpers.RollbackTransaction();
                throw ex;
            }
        }

        #region SelectSpeditor

        /// <summary>
        /// Sums nBruttoSum over the items matched by the same filters as SelectSpeditor, always on
        /// live cards. Because items are joined in, Status and PartnerOutID here limit which items
        /// are summed, while PartnerID with CarryFilter picks cards and then all their items count.
        /// </summary>
        public double GetSpeditorItemSum(String type, Guid SpeditorID, String Closed, Guid PartnerID, Guid PartnerOutID, Int32 dateInt, Int32 Status, DateTime dateFrom, DateTime dateTo, bool HaveFrom, bool CarryFilter)
		{
			try
			{
                // Futár Brutto összeg lekérdezése
				double ret = 0;
				string sql = "";
				DataSet ds;
				DataRow dr;

				sql =	" SELECT SUM( I.nBruttoSum ) AS BRUTTOSUM" +
						" FROM ( Speditor S" +
						" INNER JOIN Partner P ON P.uID = S.uPartnerID )" +
						" INNER JOIN SpeditorItem I ON I.uSpeditorID = S.uID" +
						" WHERE S.cType = " +String.Format("{0}", Helpers.SQLstr(type)) +
						" AND S.bIsDeleted = 'False'" +
						" AND S.dCargoDate <= DateValue(" + Helpers.SQLstr(dateTo.ToString().Replace(" ","").Substring(0,10)) + ")";
				if (SpeditorID != Guid.Empty) sql += " AND S.uID = " + Helpers.SQLstr(SpeditorID.ToString());
				if (Closed != "") sql += " AND S.bClosed = " + Helpers.SQLstr(Closed);
				if (PartnerID != Guid.Empty)
				{ 
					if (CarryFilter)
						sql += " AND S.uID IN (" +
							" SELECT uSpeditorID FROM SpeditorItem" +
							" WHERE uPartnerID = " + Helpers.SQLstr(PartnerID.ToString()) + 
							" )";
					else
						sql += " AND S.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
				}
				if (PartnerOutID != Guid.Empty)
				{
						sql += " AND I.uPartnerID IN ( " +
							" SELECT uID FROM Partner" +
							" WHERE uPartnerExpenseID = " + Helpers.SQLstr(PartnerOutID.ToString()) +
							" )";
				}
				if (dateInt > 0) sql += " AND Date() - S.dCargoDate <=  " + dateInt.ToString();
				if (Status > 0) sql += " AND I.nStatus = " + Status.ToString();
				if (HaveFrom) sql += " AND S.dCargoDate >= DateValue(" + Helpers.SQLstr(dateFrom.ToString().Replace(" ","").Substring(0,10)) + ")";

				// Brutto összeg lekérdezése
				ds = new DataSet();
				ds = SqlHelpers.RunSqlReturnDataSet(sql);
				// A NULL sum, as when nothing matches, leaves the result at 0.
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					dr = ds.Tables[0].Rows[0];
					if (dr["BRUTTOSUM"].ToString() != "") ret = Double.Parse(dr["BRUTTOSUM"].ToString());
				}
				return ret;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

                #endregion
		#region CloseSpeditor

		/// <summary>
		/// Ha minden számla státusza zárt, akkor lezárja a futárt
		/// </summary>
		/// <param name="ID">A lezárandó futár ID-ja</param>
		/// <returns>Igaz, hogy lezárható-e</returns>
		public Boolean CloseSpeditor(Guid ID)
		{
			Boolean ret = false;
			try
			{
                // Futár lezárása
				string strClosed = String.Empty;
				// Counts the card's items still in status 1 or 4; closing goes ahead only when the
				// count text is "0", so a card with no items is closed too. Otherwise the card
				// stays as it is and false is returned.
				strClosed = Helpers.SQLOneValue("COUNT(*) AS CNT", "SpeditorItem", "uSpeditorID = " + Helpers.SQLstr(ID.ToString()) + " AND nStatus IN ( 1, 4 )");
				if (strClosed == "0")
				{
					String sql;

					sql =   " UPDATE Speditor SET" +
							" bClosed = " + Helpers.SQLstr("True") +
							" WHERE uID = " + Helpers.SQLstr(ID.ToString());
					SqlHelpers.RunSql(sql);
					ret = true;
				}
			}
			catch(Exception ex) 
			{
				throw ex;
			}
			return ret;
		}

        #endregion

        #region GetSpeditorLabel

        /// <summary>
        /// Returns label rows for a card's items, taking the partner from the invoice buyer rather
        /// than from the item; items without a matching Invoice row are dropped by the inner join.
        /// All returns every item of the card, otherwise only the item CarryID.
        /// </summary>
        public DataSet GetSpeditorLabel(Guid SpeditorID, Guid CarryID, Boolean All)
        {
            try
            {
                // lekérdezés
                String sql;

                sql =   " SELECT" +
                        " SI.uID," +
                        " SI.uSpeditorID," +
                        " SI.uInvoiceID," +
                        " P.cName," +
                        " I.cInvoiceNumber," +
                        " I.cExtOrder1," +
                        " S.dCargoDate," +
                        " SI.nBoxNumber" +
                        " FROM (( Speditor S" +
                        " INNER JOIN SpeditorItem SI ON SI.uSpeditorID = S.uID )" +
                        " INNER JOIN Invoice I ON I.uID = SI.uInvoiceID )" +
                        " INNER JOIN Partner P ON P.uID = I.uBuyerPartnerID" +
                        " WHERE S.uID = " + Helpers.SQLstr(SpeditorID.ToString());
                if (!All)
                    sql += " AND SI.uID = " + Helpers.SQLstr(CarryID.ToString());
                return SqlHelpers.RunSqlReturnDataSet(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Public variable

		/// <summary>
		/// Serializable holder for one item's values; fields start empty or zero, and Accomplish
		/// defaults to the time the object is created.
		/// </summary>
		[Serializable()]
		public class SpeditorItem
		{
			#region clear

			private Guid m_ItemID = Guid.Empty;
			private Guid m_InvoiceID = Guid.Empty;
			private String m_InvoiceNumber = String.Empty;
			private Guid m_PartnerID = Guid.Empty;
			private String m_PartnerName = String.Empty;
			private String m_FullAddress = String.Empty;
			private String m_Inspector = String.Empty;
			private Int32 m_Count = 0;
			private Int32 m_BoxNumber = 0;
			private Double m_Netto = 0;
			private Double m_Brutto = 0;
			private DateTime m_Accomplish = System.DateTime.Now;
			private Int32 m_Status = 0;
			private String m_StatusName = String.Empty;
			private String m_MissingRemark = String.Empty;

			#endregion

			public SpeditorItem() 
			{}

			/// <summary>
                /// Futárlap Tétel adatszerkezete
			/// </summary>
			/// <param name="InvoiceID">Számla ID-ja</param>
                /// <param name="InvoiceNumber">Számla száma</param>
                /// <param name="PartnerID">Partner ID-ja</param>
                /// <param name="PartnerName">Partner neve</param>
                /// <param name="FullAddress">Partner címe</param>
			/// <param name="Inspector">Ellenőrzés tárolási helye</param>
                /// <param name="Count">Tételek száma</param>
                /// <param name="BoxNumber">Csomagok száma</param>
                /// <param name="Netto">Nettó összeg</param>
                /// <param name="Brutto">Bruttó összeg</param>
                /// <param name="accomplish">Teljesítés dátuma</param>
			public SpeditorItem(Guid InvoiceID, String InvoiceNumber, Guid PartnerID, String PartnerName, String FullAddress, String Inspector, Int32 Count, Int32 BoxNumber, Double Netto, Double Brutto, DateTime accomplish, Int32 Status, String StatusName, String MissingRemark)
			{
				// Each full construction gets a fresh ItemID, while the parameterless constructor
				// leaves it Guid.Empty; ItemID has no setter, so it cannot be changed afterwards.
				m_ItemID = Guid.NewGuid();
				m_InvoiceID = InvoiceID;
				m_InvoiceNumber = InvoiceNumber;
				m_PartnerID = PartnerID;
				m_PartnerName = PartnerName;
				m_FullAddress = FullAddress;
                m_Inspector = Inspector;
				m_Count = Count;
                m_BoxNumber = BoxNumber;
				m_Netto = Netto;
				m_Brutto = Brutto;
                m_Accomplish = accomplish;
				m_Status = Status;
				m_StatusName = StatusName;
                m_MissingRemark = MissingRemark;
			}

			public Guid ItemID {get{ return m_ItemID;}}
			public Guid InvoiceID {get{ return m_InvoiceID;} set{ m_InvoiceID = value;}}
			public String InvoiceNumber {get{ return m_InvoiceNumber;} set{ m_InvoiceNumber = value;}}
			public Guid PartnerID {get{ return m_PartnerID;} set{ m_PartnerID = value;}}
			public String PartnerName {get{ return m_PartnerName;} set{ m_PartnerName = value;}}
			public String FullAddress {get{ return m_FullAddress;} set{ m_FullAddress = value;}}
			public String Inspector {get{ return m_Inspector;} set{ m_Inspector = value;}}
            public Int32 Count { get { return m_Count; } set { m_Count = value; } }
			public Int32 BoxNumber {get{ return m_BoxNumber;} set{ m_BoxNumber = value;}}
			public Double Netto {get{ return m_Netto;} set{ m_Netto = value;}}
			public Double Brutto {get{ return m_Brutto;} set{ m_Brutto = value;}}
			public DateTime Accomplish {get{ return m_Accomplish;} set{ m_Accomplish = value;}}
			public Int32 Status {get{ return m_Status;} set{ m_Status = value;}}
			public String StatusName {get{ return m_StatusName;} set{ m_StatusName = value;}}
            public String MissingRemark { get { return m_MissingRemark; } set { m_MissingRemark = value; } }
		}
        #endregion
    }
}
