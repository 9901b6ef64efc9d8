/*
 * Reads and writes action records (table Actions) and their item rows, action warnings, and an
 * action calendar by building SQL text and running it through SqlHelpers. SaveData and StornoItem
 * change several tables inside one SqlHelpers transaction. They commit at the end and roll back on
 * any exception, while the other writes run as single statements. Each item row points at its
 * action through uActionsID, and cancelled actions stay in the tables with cActive set to 'False',
 * which the queries then filter on. The remaining helpers add month rows to a DataSet or an
 * XPTable TableModel, and find rows in them, for a calendar grid.
 */
using System;
using System.Data;
using XPTable.Models;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Has no fields: every method builds its query only from its arguments, so one instance can
	/// serve any number of calls.
	/// </summary>
	public class Actions
	{
		public Actions()
		{
		}

		/// <summary>
		/// Returns every action type's id and name, sorted by name; these ids are what item rows
		/// store in uActionsType and what LoadData accepts as its ActionsType filter.
		/// </summary>
		public DataSet GetActionsType()
		{
			try
			{
				return SqlHelpers.RunSqlReturnDataSet("SELECT uID, cActionsName FROM ActionsType ORDER BY cActionsName");
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Creates one action or offer header plus one ActionsItem row per row of
		/// ActionsItems.Tables[0], all in one transaction, and returns the generated number. The
		/// item table must hold every column read below, and OfferNumber must not be null because
		/// ToString is called on it. Any failure rolls back every statement and rethrows.
		/// </summary>
		public string SaveData(DataSet ActionsItems, Guid PartnerID, DateTime ActionsDate, DateTime ActionsBegin, DateTime ActionsEnd, DateTime InvoiceStart, DateTime InvoiceEnd, string CreatorID, string Felelos, bool IsOffer, Guid OfferID, string OfferNumber, string Remark)
		{
			try
			{
				SqlHelpers.BeginTransaction();
				// The header id is created up front so the offer back-link and every item row can
				// reference it before commit.
				Guid ActionsId = Guid.NewGuid();
				// The counter key combines the offer/action choice with the current year, so
				// offers and actions draw numbers from separate keys for each year.
				string ActionsNumber = Helpers.NewID((IsOffer ? "ActionsOfferNumber_" : "ActionsNumber_") + DateTime.Now.Year.ToString()).ToString();
				// Left-pads the counter to at least five digits: 42 becomes "00042", while 123456
				// is left unchanged.
				for (int i = ActionsNumber.Length; i < 5; i++) ActionsNumber = "0" + ActionsNumber;
				// The final form is the year, then "/XW" for offers or "/XA" for actions, then the
				// padded counter; for example, counter 42 for an action gives "<year>/XA00042".
				ActionsNumber = DateTime.Now.Year.ToString() + (IsOffer ? "/XW" : "/XA") + ActionsNumber;

				// Dates are cut to the first ten characters of ToString() so only the date part is
				// stored, while dCreated keeps the full timestamp. cActive starts as 'True', and
				// uOfferRefID is written even when OfferID is Guid.Empty.
				string sSql = "INSERT INTO Actions ( uID" +
					", cActionsNumber" +
					", uPartnerID" +
					", dActionsDate" +
					", dActionsBegin" +
					", dActionsEnd" +
					", dInvoiceStart" +
					", dInvoiceEnd" +
					", cFelelos" +
					", uCreatorID" +
					", dCreated" +
					", cActive" +
					", cRemark" +
					", bIsOffer" +
					", uOfferRefID" +
					", uOfferNumber )" +
					" VALUES (" + Helpers.SQLstr(ActionsId.ToString()) +
					", " + Helpers.SQLstr(ActionsNumber) +
					", " + Helpers.SQLstr(PartnerID.ToString()) +
					", " + Helpers.dSQLstr(ActionsDate.ToString().Substring(0, 10)) +
					", " + Helpers.dSQLstr(ActionsBegin.ToString().Substring(0, 10)) +
					", " + Helpers.dSQLstr(ActionsEnd.ToString().Substring(0, 10)) +
					", " + Helpers.dSQLstr(InvoiceStart.ToString().Substring(0, 10)) +
					", " + Helpers.dSQLstr(InvoiceEnd.ToString().Substring(0, 10)) +
					", " + Helpers.SQLstr(Felelos) +
					", " + Helpers.SQLstr(CreatorID) +
					", " + Helpers.dSQLstr(DateTime.Now.ToString()) +
					", 'True'" +
					", " + Helpers.SQLstr(Remark) +
					", " + Helpers.SQLstr(IsOffer.ToString()) +
					", " + Helpers.SQLstr(OfferID.ToString()) +
					", " + Helpers.SQLstr(OfferNumber.ToString()) + ")";

				SqlHelpers.RunSql(sSql);

				// When the action is made from an offer, the offer's own row gets the new action's
				// id and number, which LoadAnalyze later shows as uActionsRefNumber.
				if (OfferID != Guid.Empty)
				{
					sSql = "UPDATE Actions SET" +
						"  uActionsRefID = " + Helpers.SQLstr(ActionsId.ToString()) +
						", uActionsRefNumber = " + Helpers.SQLstr(ActionsNumber) +
						" WHERE uID = " + Helpers.SQLstr(OfferID.ToString());


					SqlHelpers.RunSql(sSql);
				}

				for (int i = 0; i < ActionsItems.Tables[0].Rows.Count; i++)
				{
					DataRow DR = ActionsItems.Tables[0].Rows[i];

					// Each item gets a fresh id. cProductReturn and cShowImage become 'True' only
					// when the row text equals "Igen", and any other text gives 'False'.
					// nPaymentEnd is inserted unquoted after Convert.ToInt32, so a DBNull there
					// throws and rolls back the whole save.
					sSql = "INSERT INTO ActionsItem ( uID" +
						", uActionsID" +
						", uProductID" +
						", nQuantity" +
						", nNetto" +
						", nBrutto" +
						", nBruttoEnd" +
						", uActionsType" +
						", cProductReturn" +
						", cShowImage" +
						", nPaymentEnd" +
						", cActive" +
						", cTPN" +
						", nNormalBrutto" +
						", nPartnerDiscount" +
						", nUserDiscount )" +
						" VALUES (" + Helpers.SQLstr(Guid.NewGuid().ToString()) +
						", " + Helpers.SQLstr(ActionsId.ToString()) +
						", " + Helpers.SQLstr(DR["uProductID"].ToString()) +
						", " + Helpers.SQLstr(DR["nQuantity"].ToString()) +
						", " + Helpers.SQLstr(DR["nNetto"].ToString()) +
						", " + Helpers.SQLstr(DR["nBrutto"].ToString()) +
						", " + Helpers.SQLstr(DR["nBruttoEnd"].ToString()) +
						", " + Helpers.SQLstr(DR["uActionsType"].ToString()) +
						", " + Helpers.SQLstr((DR["cProductReturn"].ToString() == "Igen").ToString()) +
						", " + Helpers.SQLstr((DR["cShowImage"].ToString() == "Igen").ToString()) +
						", " + Convert.ToInt32(DR["nPaymentEnd"]).ToString() +
						", 'True' " +
						", " + Helpers.SQLstr(DR["cTPN"].ToString()) +
						", " + Helpers.SQLstr(DR["nNormalBrutto"].ToString()) +
						", " + Helpers.SQLstr(DR["nPartnerDiscount"].ToString()) +
						", " + Helpers.SQLstr(DR["nUserDiscount"].ToString()) +
						" )";

					SqlHelpers.RunSql(sSql);
				}

				// Commits only after the header, the offer link and all items succeeded; an empty
				// item table still commits a header with no items.
				SqlHelpers.CommitTransaction();

				return ActionsNumber;
			}
			catch(Exception ex)
			{
				// Undoes the header, the offer link and any items already inserted before
				// rethrowing.
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Returns one row per item of active, non-offer actions whose action date lies between
		/// dtFrom and dtTo inclusive, comparing date parts only. Guid.Empty and an empty Felelos
		/// mean no filter, and Felelos must not be null. The product-return filter applies only
		/// when VisszaruFiltered is true, and then it matches Visszaru as 'True' or 'False'. The
		/// inner joins drop items whose partner, product or type row is missing.
		/// </summary>
		public DataSet LoadData(DateTime dtFrom, DateTime dtTo, Guid PartnerID, Guid ProductID, Guid ActionsType, bool VisszaruFiltered, bool Visszaru, string Felelos)
		{
			try
			{
				string sSql = string.Empty;

				sSql = "SELECT A.cActionsNumber," +
					" P2.cName as PartnerName," +
					" P.cProductCode," +
					" P.cName as ProductName," +
					" A.dActionsDate," +
					" A.dActionsBegin," +
					" A.dActionsEnd," +
					" A.dInvoiceStart," +
					" A.dInvoiceEnd," +
					" A.cFelelos," +
					" I.uID," +
					" T.cActionsName," +
					" I.nQuantity," +
					" I.nNetto," +
					" I.nBrutto," +
					" I.nBruttoEnd," +
					" I.cProductReturn," +
					" I.nPaymentEnd" +
					" FROM (((Actions A" +
					" INNER JOIN ActionsItem I ON I.uActionsID = A.uID)" +
					" INNER JOIN Partner P2 ON P2.uID = A.uPartnerID)" +
					" INNER JOIN Product P ON P.uID = I.uProductID)" +
					" INNER JOIN ActionsType T ON T.uID = I.uActionsType" +
					" WHERE A.dActionsDate >= " + Helpers.dSQLstr(dtFrom.ToString().Substring(0, 10)) +
					" AND A.dActionsDate <= " + Helpers.dSQLstr(dtTo.ToString().Substring(0, 10)) +
					" AND A.cActive = 'True'" +
					" AND I.cActive = 'True'" +
					" AND A.bIsOffer = 'False'";

				if (PartnerID != Guid.Empty) sSql = sSql + " AND A.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
				if (Felelos != "") sSql = sSql + " AND A.cFelelos = " + Helpers.SQLstr(Felelos.ToString());
				if (ProductID != Guid.Empty) sSql = sSql + " AND I.uProductID = " + Helpers.SQLstr(ProductID.ToString());
				if (ActionsType != Guid.Empty) sSql = sSql + " AND I.uActionsType = " + Helpers.SQLstr(ActionsType.ToString());
				if (VisszaruFiltered) sSql = sSql + " AND I.cProductReturn = " + Helpers.SQLstr(Visszaru.ToString());

				// Sorting by action number first keeps all items of one action together.
				sSql = sSql + " ORDER BY A.cActionsNumber, P2.cName, P.cName";

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns action headers without items for the date range. StornoItems selects cancelled
		/// rows (cActive 'False') instead of active ones, and IsOffer selects offers instead of
		/// actions. The left join keeps rows whose creator has no User record, giving them a null
		/// CreatorName.
		/// </summary>
		public DataSet LoadAnalyze(DateTime dtFrom, DateTime dtTo, Guid PartnerID, string Felelos, bool AllItems, bool LiveItems, bool OldItems, bool StornoItems, bool IsOffer)
		{
			try
			{
				string sSql = string.Empty;

				sSql = "SELECT" +
					" A.uID," + 
					" A.cActionsNumber," +
					" P2.cName as PartnerName," +
					" A.dActionsDate," +
					" A.dActionsBegin," +
					" A.dActionsEnd," +
					" A.dInvoiceStart," +
					" A.dInvoiceEnd," +
					" A.cFelelos," +
					" U.cName as CreatorName," +
					" A.uOfferNumber," + 
					" A.uActionsRefNumber" + 
					" FROM (Actions A" +
					" INNER JOIN Partner P2 ON P2.uID = A.uPartnerID)" +
					" LEFT JOIN [User] U ON U.uID = A.uCreatorID" +
					" WHERE A.dActionsDate >= " + Helpers.dSQLstr(dtFrom.ToString().Substring(0, 10)) +
					" AND A.dActionsDate <= " + Helpers.dSQLstr(dtTo.ToString().Substring(0, 10)) +
					" AND A.cActive = " + Helpers.SQLstr((!StornoItems).ToString()) +
					" AND A.bIsOffer = " + Helpers.SQLstr(IsOffer.ToString());

				if (PartnerID != Guid.Empty) sSql = sSql + " AND A.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
				if (Felelos != "") sSql = sSql + " AND A.cFelelos = " + Helpers.SQLstr(Felelos.ToString());
				// With AllItems false, LiveItems keeps actions that begin or end today or later,
				// and OldItems keeps those that ended before today. If both are set, both
				// conditions are added with AND.
				if (! AllItems)
				{
					if (LiveItems) sSql = sSql + " AND ( A.dActionsBegin >= " + Helpers.dSQLstr(DateTime.Now.ToString().Substring(0, 10)) + " OR A.dActionsEnd >= " + Helpers.dSQLstr(DateTime.Now.ToString().Substring(0, 10)) + ")";
					if (OldItems) sSql = sSql + " AND A.dActionsEnd < " + Helpers.dSQLstr(DateTime.Now.ToString().Substring(0, 10));
				}

				sSql = sSql + " ORDER BY A.cActionsNumber";

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Marks one action and all its items inactive in one transaction without deleting them.
		/// LoadData then skips them, and LoadAnalyze shows them only when StornoItems is true.
		/// </summary>
		public void StornoItem(Guid ID)
		{
			try
			{
				SqlHelpers.BeginTransaction();

				string sSql = "UPDATE Actions SET cActive = 'False'" +
					" WHERE uID = " + Helpers.SQLstr(ID.ToString());
			
				SqlHelpers.RunSql(sSql);

				sSql = "UPDATE ActionsItem SET cActive = 'False'" +
					" WHERE uActionsID = " + Helpers.SQLstr(ID.ToString());
			
				SqlHelpers.RunSql(sSql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Returns the header of one action joined with its partner's name, address and tax number.
		/// The result is empty if the id or its partner row is not found. LoadActions builds the
		/// same column set.
		/// </summary>
		public DataSet LoadHeadData(Guid ID)
		{
			try
			{
				string sSql = string.Empty;

				sSql = "SELECT A.cActionsNumber," +
					" A.dActionsDate," +
					" A.dActionsBegin," +
					" A.dActionsEnd," +
					" A.dInvoiceStart," +
					" A.dInvoiceEnd," +
					" A.cFelelos," +
					" A.uPartnerID," +
					" A.cRemark," +
					" P.cName," +
					" P.cZip," +
					" P.cCity," +
					" P.cAddress," +
					" P.cTaxNumber" +
					" FROM Actions A" +
					" INNER JOIN Partner P ON P.uID = A.uPartnerID" +
					" WHERE A.uID = " + Helpers.SQLstr(ID.ToString());

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns all items of one action whatever their cActive value, with display and report
		/// columns added. cProductReturn comes back as "Igen"/"Nem", the same strings SaveData maps
		/// back to 'True'/'False', while cShowImage is returned as stored.
		/// </summary>
		public DataSet LoadItemsData(Guid ID, Guid PartnerID)
		{
			try
			{
				string sSql = string.Empty;

				// nProfit is (1 - nBrutto/nBruttoEnd)*100, so nBrutto 80 with nBruttoEnd 100 gives
				// 20; when nBruttoEnd is 0 the divisor falls back to nBrutto, giving 0. The NULL
				// and empty Image columns and PageRecNo only reserve space in the result schema
				// for the caller to fill.
				sSql = "SELECT I.uProductID," +
					" I.nQuantity," +
					" I.nNetto," +
					" I.nBrutto," +
					" I.nBruttoEnd," +
					" I.uActionsType," +
					" SWITCH(I.cProductReturn = 'True', 'Igen', I.cProductReturn = 'False', 'Nem') as cProductReturn," +
					" I.nPaymentEnd," +
					" T.cActionsName as ActionsTypeName," +
					" P.cName as ProductName," +
					" P.cProductCode as Imdm," +
					" P.cBarCode as BarCode," +
					" I.nQuantity * I.nBrutto as nBruttoSum," +
					" (1 - (I.nBrutto / SWITCH( I.nBruttoEnd = 0, I.nBrutto, true, I.nBruttoEnd)))*100 as nProfit," +
					" I.cTPN," +
					" I.nNormalBrutto," +
					" I.nPartnerDiscount," +
					" I.nUserDiscount," +
					" I.cShowImage," +
					" P.cPicturePath," +
					" NULL as Image1," +
					" NULL as Image2," +
					" NULL as Image3," +
					" NULL as Image4," +
					" NULL as Image5," +
					" NULL as Image6," +
					" NULL as Image7," +
					" NULL as Image8," +
					" NULL as Image9," +
					" 0 as PageRecNo," +
					" '' as Image1Nr," +
					" '' as Image2Nr," +
					" '' as Image3Nr," +
					" '' as Image4Nr," +
					" '' as Image5Nr," +
					" '' as Image6Nr," +
					" '' as Image7Nr," +
					" '' as Image8Nr," +
					" '' as Image9Nr" +
					" FROM (ActionsItem I" +
					" INNER JOIN Product P ON P.uID = I.uProductID)" +
					" INNER JOIN ActionsType T ON T.uID = I.uActionsType" +
					" WHERE I.uActionsID = " + Helpers.SQLstr(ID.ToString());

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the 'ActionsFooter' setting as EndRemark, plus an empty InvoiceImage column for
		/// the caller to fill. There is no try block here, so errors pass straight up.
		/// </summary>
		public DataSet LoadFooter()
		{
			return SqlHelpers.RunSqlReturnDataSet("SELECT cValue as EndRemark, NULL as InvoiceImage FROM Settings WHERE cName = 'ActionsFooter'");
		}

		/// <summary>
		/// In-memory item for one line of an action. The full constructor derives BruttoSum and
		/// Profit once, and the setters do not recompute them when Quantity, Brutto or BruttoEnd
		/// change later.
		/// </summary>
		[Serializable]
		public class ActionsItem
		{
			/// <summary>
			/// Stays Guid.Empty with the parameterless constructor; only the full constructor
			/// assigns a new id, and ItemID has no setter.
			/// </summary>
			private Guid m_ItemID = Guid.Empty;
			private Guid m_ProductID = Guid.Empty;
			private string m_ProductName = string.Empty;
			private double m_Quantity = 0;
			private double m_Netto = 0;
			private double m_Brutto = 0;
			private double m_BruttoEnd = 0;
			private double m_BruttoSum = 0;
			private double m_Profit = 0;
			private Guid m_ActionsType = Guid.Empty;
			private string m_ActionsTypeName = string.Empty;
			private int m_PaymentEnd = 0;
			/// <summary>
			/// The "Nem" default is the same string that LoadItemsData maps a stored 'False'
			/// product-return value to.
			/// </summary>
			private string m_ProductReturn = "Nem";
			private string m_Imdm = string.Empty;
			private string m_BarCode = string.Empty;
			private string m_ShowImage = "Nem";
			
			public ActionsItem()
			{
			}
			
			public ActionsItem(	Guid ProductID,
				string ProductName,
				double Quantity,
				double Netto,
				double Brutto,
				double BruttoEnd,
				Guid ActionsType,
				string ActionsTypeName,
				int PaymentEnd,
				string ProductReturn,
				string Imdm,
				string BarCode,
				string ShowImage)
			{
				m_ItemID = Guid.NewGuid();
				m_ProductID = ProductID;
				m_ProductName = ProductName;
				m_Quantity = Quantity;
				m_Netto = Netto;
				m_Brutto = Brutto;
				m_BruttoEnd = BruttoEnd;
				m_ActionsType = ActionsType;
				m_ActionsTypeName = ActionsTypeName;
				m_ProductReturn = ProductReturn;
				m_PaymentEnd = PaymentEnd;
				m_Imdm = Imdm;
				m_BarCode = BarCode;
				// Quantity 3 at Brutto 250 gives a BruttoSum of 750.
				m_BruttoSum = Quantity * Brutto;
				// Empty or "False" becomes "Nem"; any other value, including "True", is kept
				// unchanged.
				if (ShowImage == "" || ShowImage == "False") m_ShowImage = "Nem";
				else m_ShowImage = ShowImage;
				// Uses the same formula as LoadItemsData's nProfit: Brutto 90 against BruttoEnd
				// 120 gives 25, and a BruttoEnd of 0 yields 0 instead of dividing.
				if (BruttoEnd != 0) m_Profit = (1 - (Brutto / BruttoEnd)) * 100;
				else m_Profit = 0;
			}

			public Guid ItemID
			{
				get { return m_ItemID; }
			}

			public Guid ProductID
			{
				get { return m_ProductID; }
				set { m_ProductID = value; }
			}

			public string ProductName
			{
				get { return m_ProductName; }
				set { m_ProductName = value; }
			}

			public double Quantity
			{
				get { return m_Quantity; }
				set { m_Quantity = value; }
			}
			
			public double Netto
			{
				get { return m_Netto; }
				set { m_Netto = value; }
			}

			public double Brutto
			{
				get { return m_Brutto; }
				set { m_Brutto = value; }
			}

			public double BruttoEnd
			{
				get { return m_BruttoEnd; }
				set { m_BruttoEnd = value; }
			}

			public double BruttoSum
			{
				get { return m_BruttoSum; }
				set { m_BruttoSum = value; }
			}

			public double Profit
			{
				get { return m_Profit; }
				set { m_Profit = value; }
			}

			public Guid ActionsType
			{
				get { return m_ActionsType; }
				set { m_ActionsType = value; }
			}

			public string ActionsTypeName
			{
				get { return m_ActionsTypeName; }
				set { m_ActionsTypeName = value; }
			}

			public string ProductReturn
			{
				get { return m_ProductReturn; }
				set { m_ProductReturn = value; }
			}

			public int PaymentEnd
			{
				get { return m_PaymentEnd; }
				set { m_PaymentEnd = value; }
			}

			public string Imdm
			{
				get { return m_Imdm; }
				set { m_Imdm = value; }
			}

			public string BarCode
			{
				get { return m_BarCode; }
				set { m_BarCode = value; }
			}

			public string ShowImage
			{
				get { return m_ShowImage; }
				set { m_ShowImage = value; }
			}
		}

		/// <summary>
		/// Returns the same columns as LoadHeadData for one action, with the same empty result when
		/// the action or its partner is missing.
		/// </summary>
		public DataSet LoadActions(Guid ID)
		{
			try
			{
				string sSql = " SELECT" +
					" A.cActionsNumber," +
					" A.uPartnerID," +
					" A.dActionsDate," +
					" A.dActionsBegin," +
					" A.dActionsEnd," +
					" A.dInvoiceStart," +
					" A.dInvoiceEnd," +
					" A.cFelelos," +
					" A.cRemark," +
					" P.cName," +
					" P.cZip," +
					" P.cCity," +
					" P.cAddress," +
					" P.cTaxNumber" +
					" FROM Actions as A" +
					" INNER JOIN Partner as P ON P.uID = A.uPartnerID" +
					" WHERE A.uID = " + Helpers.SQLstr(ID.ToString());

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Works like LoadItemsData without the profit, image and page columns, and again lists
		/// items regardless of cActive.
		/// </summary>
		public DataSet LoadActionsItem(Guid ID)
		{
			try
			{
				string sSql = "SELECT" +
					" I.uProductID," +
					" I.nQuantity," +
					" I.nNetto," +
					" I.nBrutto," +
					" I.nBruttoEnd," +
					" I.uActionsType," +
					" SWITCH(I.cProductReturn = 'True', 'Igen', I.cProductReturn = 'False', 'Nem') as cProductReturn," +
					" I.nPaymentEnd," +
					" T.cActionsName as ActionsTypeName," +
					" P.cName as ProductName," +
					" P.cProductCode as Imdm," +
					" P.cBarCode as BarCode," +
					" I.nQuantity * I.nBrutto as nBruttoSum," +
					" I.cShowImage" +
					" FROM ((ActionsItem I" +
					" INNER JOIN Product P ON P.uID = I.uProductID)" +
					" INNER JOIN ActionsType T ON T.uID = I.uActionsType)" +
					" WHERE I.uActionsID = " + Helpers.SQLstr(ID.ToString());

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Lists each warning number with its action, partner and Felelos, for warnings of the
		/// given type created between dtFrom and dtTo. Unlike LoadData, these bounds compare full
		/// timestamps rather than date parts. DISTINCT collapses the several item rows that share
		/// one warning number. With AllItems false, LiveItems and OldItems add the same kind of
		/// conditions as in LoadAnalyze.
		/// </summary>
		public DataSet LoadWarningsData(DateTime dtFrom, DateTime dtTo, Guid PartnerID, string type, bool AllItems, bool LiveItems, bool OldItems)
		{
			try
			{
				string sSql = string.Empty;

				sSql = "SELECT DISTINCT" +
					" A.uID," +
					" W.cWarningsNumber," +
					" A.cActionsNumber," +
					" A.dActionsDate," +
					" P.cName," +
					" A.cFelelos" +
					" FROM (ActionsWarnings W" +
					" INNER JOIN Actions A ON A.uID = W.uActionsID)" +
					" INNER JOIN Partner P ON P.uID = A.uPartnerID" +
					" WHERE W.dCreated >= " + Helpers.dSQLstr(dtFrom.ToString()) +
					" AND W.dCreated <= " + Helpers.dSQLstr(dtTo.ToString()) +
					" AND W.cWarningType = " + Helpers.SQLstr(type);

				if (PartnerID != Guid.Empty) sSql = sSql + " AND A.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
				if (!AllItems)
				{
					if (LiveItems) sSql = sSql + " AND ( A.dActionsBegin >= " + Helpers.dSQLstr(DateTime.Now.ToString()) + " OR A.dActionsEnd >= " + Helpers.dSQLstr(DateTime.Now.ToString()) + ")";
					if (OldItems) sSql = sSql + " AND A.dActionsEnd < " + Helpers.dSQLstr(DateTime.Now.ToString().Substring(0, 10));
				}

				sSql = sSql + " ORDER BY W.cWarningsNumber";

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the header for one warning number. DISTINCT reduces its item rows to one row per
		/// distinct combination of values, and because W.dCreated is selected, rows with different
		/// creation times stay separate.
		/// </summary>
		public DataSet LoadWarningsHeaderData(string WarningsNumber)
		{
			try
			{
				string sSql = string.Empty;

				sSql = "SELECT DISTINCT" +
					" A.uID," +
					" W.cWarningsNumber," +
					" A.cActionsNumber," +
					" W.dCreated," +
					" A.dActionsBegin," +
					" A.dActionsEnd," +
					" A.dInvoiceStart," +
					" A.dInvoiceEnd," +
					" A.uPartnerID," +
					" A.cFelelos," +
					" P.cName," +
					" P.cZip," +
					" P.cCity," +
					" P.cAddress," +
					" P.cTaxNumber" +
					" FROM (ActionsWarnings W" +
					" INNER JOIN Actions A ON A.uID = W.uActionsID)" +
					" INNER JOIN Partner P ON P.uID = A.uPartnerID" +
					" WHERE W.cWarningsNumber = " + Helpers.SQLstr(WarningsNumber);

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the item lines of one warning with the ordered, held and missing quantities.
		/// They are sorted by W.cBarCode and then with the largest shortage first.
		/// </summary>
		public DataSet LoadWarningsItemsData(string WarningsNumber)
		{
			try
			{
				string sSql = string.Empty;

				sSql = "SELECT" +
					" P.cProductCode as Imdm," +
					" P.cBarCode as BarCode," +
					" P.cName as ProductName," +
					" W.nQuantity," +
					" W.nQuantityHave," +
					" W.nQuantityMissing" +
					" FROM ActionsWarnings W" +
					" INNER JOIN Product P ON P.uID = W.uProductID" +
					" WHERE W.cWarningsNumber = " + Helpers.SQLstr(WarningsNumber) +
					" ORDER BY W.cBarCode, nQuantityMissing DESC";

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the calendar entries whose start and end dates enclose cDate, both ends
		/// inclusive, with their period and classing names sorted by name.
		/// </summary>
		public DataSet LoadActionsCalendar(DateTime cDate)
		{
			try
			{
				string sSql = "SELECT AC.uID, AP.cName as ActionsPeriod, C.cName as Classing" +
					" FROM (ActionsCalendar AC" +
					" INNER JOIN ActionsPeriod AP ON AP.uID = AC.uActionsPeriod)" +
					" INNER JOIN Classing C ON C.uID = AC.uClassingID" +
					" WHERE AC.dStartDate <= " + Helpers.dSQLstr(cDate.ToString()) +
					" AND AC.dEndDate >= " + Helpers.dSQLstr(cDate.ToString())+
					" ORDER BY AP.cName, C.cName";

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Inserts one calendar entry as a single statement, not inside a transaction. It returns
		/// true whenever the insert runs and throws otherwise, so callers never receive false.
		/// dRecordingDate stores only today's date part.
		/// </summary>
		public bool SaveActionsCalendar(Guid ClassingID, Guid ActionsPeriod, DateTime StartDate, DateTime EndDate, DateTime EventDate, int Year, int Month, int MonthNumber, string UserName)
		{
			try
			{
				bool Result = true;

				string sSql = "INSERT INTO ActionsCalendar ( uID"+
					", dEventDate"+
					", dStartDate"+
					", dEndDate"+
					", nYear"+
					", nMonth"+
					", nMonthNumber"+
					", uClassingID"+
					", uActionsPeriod"+
					", dRecordingDate"+
					", cUserName )" +
					" VALUES (" + Helpers.SQLstr(Guid.NewGuid().ToString()) +
					", " + Helpers.dSQLstr(EventDate.ToString()) +
					", " + Helpers.dSQLstr(StartDate.ToString()) +
					", " + Helpers.dSQLstr(EndDate.ToString()) +
					", " + Year.ToString() +
					", " + Month.ToString() +
					", " + MonthNumber.ToString() +
					", " + Helpers.SQLstr(ClassingID.ToString()) +
					", " + Helpers.SQLstr(ActionsPeriod.ToString()) +
					", " + Helpers.dSQLstr(DateTime.Now.ToString().Substring(0, 10)) +
					", " + Helpers.SQLstr(UserName) +
					" )";

				SqlHelpers.RunSql(sSql);

				return Result;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Removes the calendar row itself rather than marking it inactive.
		/// </summary>
		public void DeleteActionsCalendar(Guid ID)
		{
			try
			{
				string sSql = "DELETE FROM ActionsCalendar" + 
					" WHERE uID = " + Helpers.SQLstr(ID.ToString());

				SqlHelpers.RunSql(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// ClassingID is compared with ActionsCalendar.uID, so it selects a calendar entry. The
		/// result is every product in that entry's classing, ordered by product code.
		/// </summary>
		public DataSet LoadProductClassingByClassing(Guid ClassingID)
		{
			try
			{
				string sSql = "SELECT P.uID, P.cProductCode, P.cName, P.cBarCode" +
					" FROM (ProductClassing C" +
					" INNER JOIN Product P ON P.uID = C.uProductID)" +
					" INNER JOIN ActionsCalendar A ON A.uClassingID = C.uClassingID" +
					" WHERE A.uID = " + Helpers.SQLstr(ClassingID.ToString()) +
					" ORDER BY P.cProductCode";

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the periods of calendar entries that contain ActionsStart or contain ActionsEnd.
		/// GROUP BY removes duplicates when both dates, or several entries, hit the same period.
		/// </summary>
		public DataSet LoadClassingForProductSelect(DateTime ActionsStart, DateTime ActionsEnd)
		{
			try
			{
				string sSql = "SELECT AP.uID, AP.cName" +
					" FROM ActionsCalendar AC" +
					" INNER JOIN ActionsPeriod AP ON AP.uID = AC.uActionsPeriod" +
					" WHERE ( AC.dStartDate <= " + Helpers.dSQLstr(ActionsStart.ToString()) +
					"     AND AC.dEndDate >= " + Helpers.dSQLstr(ActionsStart.ToString()) +
					" ) " +
					"  OR ( AC.dStartDate <= " + Helpers.dSQLstr(ActionsEnd.ToString()) +
					"   AND AC.dEndDate >= " + Helpers.dSQLstr(ActionsEnd.ToString()) +
					" )" +
					" GROUP BY AP.uID, AP.cName";

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Appends three rows, with nMonthNumber 1 to 3, for the given month to the table named
		/// "Table". That table must already have nYear, nMonth, nMonthNumber and cDatePeriod
		/// columns, and the same DataSet is returned.
		/// </summary>
		public DataSet add_month_data(DataSet ds, int month, int year)
		{
			try
			{
				for (int i = 1; i < 4; i++)
				{
					DataRow dr = ds.Tables["Table"].NewRow();
					dr["nYear"] = year;
					dr["nMonth"] = month;
					dr["nMonthNumber"] = i;
					// A month outside 1 to 12 matches no case and leaves cDatePeriod unset.
					switch(month.ToString())
					{
						case "1":	dr["cDatePeriod"] = "Január";
							break;
						case "2": dr["cDatePeriod"] = "Február";
							break;
						case "3":	dr["cDatePeriod"] = "Március";
							break;
						case "4": dr["cDatePeriod"] = "Április";
							break;
						case "5":	dr["cDatePeriod"] = "Május";
							break;
						case "6": dr["cDatePeriod"] = "Június";
							break;
						case "7":	dr["cDatePeriod"] = "Július";
							break;
						case "8": dr["cDatePeriod"] = "Augusztus";
							break;
						case "9": dr["cDatePeriod"] = "Szeptember";
							break;
						case "10": dr["cDatePeriod"] = "Október";
							break;
						case "11": dr["cDatePeriod"] = "November";
							break;
						case "12": dr["cDatePeriod"] = "December";
							break;
					}
					ds.Tables["Table"].Rows.Add(dr);
				}
				return ds;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns the index of the first row in the first table whose nMonth and nMonthNumber text
		/// equal the arguments, or -1 when none match or the table is missing or empty. The match
		/// is by string, so month 3 matches "3" but not "03".
		/// </summary>
		public int get_dataset_row(DataSet ds, string month, string monthnumber)
		{
			try
			{
				int row_Index = -1;
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						if (ds.Tables[0].Rows[i]["nMonth"].ToString() == month && ds.Tables[0].Rows[i]["nMonthNumber"].ToString() == monthnumber) return i;
					}
				}
				return row_Index;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Adds three rows for the month to the XPTable model: the month, a sub-number from 1 to 3,
		/// the month name, then blank cells.
		/// </summary>
		public TableModel add_table_month_data(TableModel tablemodel, string month, int partner_count)
		{
			try
			{
				for (int i = 1; i < 4; i++)
				{
					Row nr = new Row();
					nr.Cells.Add(new Cell(month));
					nr.Cells.Add(new Cell(i.ToString()));
					switch(month.ToString())
					{
						case "1":	nr.Cells.Add(new Cell("Január"));
							break;
						case "2": nr.Cells.Add(new Cell("Február"));
							break;
						case "3":	nr.Cells.Add(new Cell("Március"));
							break;
						case "4": nr.Cells.Add(new Cell("Április"));
							break;
						case "5":	nr.Cells.Add(new Cell("Május"));
							break;
						case "6": nr.Cells.Add(new Cell("Június"));
							break;
						case "7":	nr.Cells.Add(new Cell("Július"));
							break;
						case "8": nr.Cells.Add(new Cell("Augusztus"));
							break;
						case "9": nr.Cells.Add(new Cell("Szeptember"));
							break;
						case "10": nr.Cells.Add(new Cell("Október"));
							break;
						case "11": nr.Cells.Add(new Cell("November"));
							break;
						case "12": nr.Cells.Add(new Cell("December"));
							break;
					}
					// Adds partner_count*2+2 blank cells. With partner_count 3, x runs from 2 to
					// 9, which gives eight blanks and 11 cells per row. An unmatched month has one
					// cell fewer, since no name cell was added.
					for (int x = 2; x < partner_count * 2 + 4; x++) nr.Cells.Add(new Cell(""));
					tablemodel.Rows.Add(nr);
				}
				return tablemodel;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns each distinct non-null event date in the given year and month once, oldest
		/// first.
		/// </summary>
		public DataSet get_month_event(int year, int month)
		{
			try
			{
				string sSql = "SELECT dEventDate FROM ActionsCalendar" +
					" WHERE dEventDate IS NOT NULL" +
					" AND YEAR(dEventDate) = " + year.ToString() +
					" AND MONTH(dEventDate) = " + month.ToString() + 
					" GROUP BY dEventDate" +
					" ORDER BY dEventDate";

				return SqlHelpers.RunSqlReturnDataSet(sSql);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
