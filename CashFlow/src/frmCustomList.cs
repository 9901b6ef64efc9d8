/*
 * Shows partners' custom prices and custom product codes in an XPTable grid, in one of two layouts
 * picked by IsPartnerList before the form loads. In the flat layout load_data runs one query and
 * lists one row per custom price, optionally narrowed to a partner chosen in the filter panel;
 * btnPartner_Click and the clear link set or reset m_PartnerID and reload the list. In the pivot
 * layout load_partner_data first builds a price and code column pair for each partner and records
 * each partner's price column in m_ItemsHash. It then fills one row per product by placing each
 * price into its partner's pair. The context menu exports whichever grid is showing to an Excel
 * file, shaping the columns to match the current layout.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using ControlVault.MenuSuite;
using CashFlow.BusinessLogic;

using System.Data.SqlClient;
using System.Data;

using XPTable;
using XPTable.Models;
using XPTable.Renderers;

namespace CashFlow
{
	/// <summary>
	/// List of custom prices and custom codes of partners.
	/// </summary>
	public class frmCustomList : System.Windows.Forms.Form
	{

		private CashFlow.Windows.Controls.InfoBarLite pHeader;
		private System.Windows.Forms.TextBox txtPartner;
		private System.Windows.Forms.Label label3;
		private PinkieControls.ButtonXP btnPartner;
		private System.Windows.Forms.Panel pnlFilter;
		private Table table;
		private System.Windows.Forms.LinkLabel lnkPartnerFilterEnd;
		private System.Windows.Forms.ImageList imageList1;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private System.Windows.Forms.MenuItem mnuExcelSave;
		private System.Windows.Forms.ContextMenu cMenu;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.ComponentModel.IContainer components;



		/// <summary>
		/// Chooses the layout; it is read in the Load handler and again on export, so it must be
		/// set before the form is shown and left unchanged afterwards.
		/// </summary>
		private bool		m_IsPartnerList	= false;
		/// <summary>
		/// Partner filter for the flat layout; Guid.Empty means no filter, and the query then gets
		/// no WHERE clause.
		/// </summary>
		private Guid	m_PartnerID	= System.Guid.Empty;

		/// <summary>
		/// Maps each partner's Guid to the index of its price column in the pivot grid, with the
		/// code column right after it; load_partner_data fills it and get_partner_index reads it.
		/// </summary>
		private Hashtable m_ItemsHash = new Hashtable();

		// --------------------------------------------------------------------------
		public frmCustomList()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Wires the table's context menu to the Excel export item and the filter button and link
		/// to their handlers; the clear-filter link starts hidden until a partner filter is set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCustomList));
			this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
			this.pnlFilter = new System.Windows.Forms.Panel();
			this.txtPartner = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnPartner = new PinkieControls.ButtonXP();
			this.table = new XPTable.Models.Table();
			this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
			this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
			this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.mnuExcelSave = new System.Windows.Forms.MenuItem();
			this.cMenu = new System.Windows.Forms.ContextMenu();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.pnlFilter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.SuspendLayout();
			// 
			// pHeader
			// 
			this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.GradientBackground;
			this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pHeader.GradientEndColor = System.Drawing.Color.White;
			this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
			this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.BottomRight;
			this.pHeader.ImageOffsetX = 2;
			this.pHeader.ImageOffsetY = 0;
			this.pHeader.Location = new System.Drawing.Point(0, 0);
			this.pHeader.Name = "pHeader";
			this.pHeader.Size = new System.Drawing.Size(896, 48);
			this.pHeader.TabIndex = 4;
			this.pHeader.TabStop = false;
			this.pHeader.Text1 = "Egyedi áras és kódos partnerek";
			this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text1OffsetX = 0;
			this.pHeader.Text1OffsetY = 0;
			this.pHeader.Text2 = "";
			this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text2OffsetX = 20;
			this.pHeader.Text2OffsetY = 0;
			// 
			// pnlFilter
			// 
			this.pnlFilter.BackColor = System.Drawing.SystemColors.Control;
			this.pnlFilter.Controls.Add(this.lnkPartnerFilterEnd);
			this.pnlFilter.Controls.Add(this.txtPartner);
			this.pnlFilter.Controls.Add(this.label3);
			this.pnlFilter.Controls.Add(this.btnPartner);
			this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFilter.Location = new System.Drawing.Point(0, 48);
			this.pnlFilter.Name = "pnlFilter";
			this.pnlFilter.Size = new System.Drawing.Size(896, 40);
			this.pnlFilter.TabIndex = 5;
			// 
			// txtPartner
			// 
			this.txtPartner.BackColor = System.Drawing.SystemColors.ControlLight;
			this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartner.Enabled = false;
			this.txtPartner.Location = new System.Drawing.Point(74, 11);
			this.txtPartner.Name = "txtPartner";
			this.txtPartner.ReadOnly = true;
			this.txtPartner.Size = new System.Drawing.Size(232, 20);
			this.txtPartner.TabIndex = 8;
			this.txtPartner.Text = "";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(12, 12);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Partner :";
			// 
			// btnPartner
			// 
			this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPartner.DefaultScheme = true;
			this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPartner.Hint = "";
			this.btnPartner.Location = new System.Drawing.Point(314, 10);
			this.btnPartner.Name = "btnPartner";
			this.btnPartner.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnPartner.Size = new System.Drawing.Size(24, 24);
			this.btnPartner.TabIndex = 3;
			this.btnPartner.Text = "...";
			this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.Honeydew;
			this.table.ContextMenu = this.cMenu;
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.FullRowSelect = true;
			this.table.Location = new System.Drawing.Point(0, 88);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(896, 470);
			this.table.TabIndex = 7;
			// 
			// lnkPartnerFilterEnd
			// 
			this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(344, 16);
			this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
			this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(88, 16);
			this.lnkPartnerFilterEnd.TabIndex = 9;
			this.lnkPartnerFilterEnd.TabStop = true;
			this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
			this.lnkPartnerFilterEnd.Visible = false;
			this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
			// 
			// menuEx1
			// 
			this.menuEx1.ImageList = this.imageList1;
			this.menuEx1.MenuPainter = this.visualStudioMenuPainter1;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mnuExcelSave
			// 
			this.menuEx1.SetImageIndex(this.mnuExcelSave, 1);
			this.mnuExcelSave.Index = 0;
			this.mnuExcelSave.OwnerDraw = true;
			this.mnuExcelSave.Text = "Kimentés Excelben";
			this.mnuExcelSave.Click += new System.EventHandler(this.mnuExcelSave_Click);
			// 
			// cMenu
			// 
			this.cMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mnuExcelSave});
			// 
			// frmCustomList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(896, 558);
			this.Controls.Add(this.table);
			this.Controls.Add(this.pnlFilter);
			this.Controls.Add(this.pHeader);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCustomList";
			this.ShowInTaskbar = false;
			this.Text = "frmCustomList";
			this.Load += new System.EventHandler(this.frmCustomList_Load);
			this.pnlFilter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		// --------------------------------------------------------------------------
		#region Properties

		// --------------------------------------------------------------------------
		public bool IsPartnerList
		{
			set { m_IsPartnerList = value; }
		}

		#endregion


		
		// --------------------------------------------------------------------------
		private void frmCustomList_Load(object sender, System.EventArgs e)
		{
			// The pivot layout hides the filter panel, so the partner filter and its reloads apply
			// only to the flat layout.
			if(m_IsPartnerList)
			{
				this.Text = "Egyedi áras és kódos partnerek";
				this.pHeader.Text1 = "Egyedi áras és kódos partnerek";
				this.pnlFilter.Visible = false;

				load_partner_data();
			}
			else
			{
				this.Text = "Egyedi ár és kód elemzés";
				this.pHeader.Text1 = "Egyedi ár és kód elemzés";

				load_data();
			}
		}

		// --------------------------------------------------------------------------
		private void load_data()
		{
			try
			{
				// BeginUpdate pairs with EndUpdate in the inner finally, so redrawing resumes even
				// when the query or row building throws; the outer catch then shows the error.
				this.table.BeginUpdate();
				try 
				{
					// define columns of a standard TextColumn
					TextColumn col0 = new TextColumn();
					col0.Text = "Partner";
					col0.Editable = false;
					col0.Width = 140;

					TextColumn col1 = new TextColumn();
					col1.Text = "Termékkód";
					col1.Editable = false;
					col1.Width = 90;

					TextColumn col2 = new TextColumn();
					col2.Text = "Vonalkód";
					col2.Editable = false;
					col2.Width = 90;

					TextColumn col3 = new TextColumn();
					col3.Text = "Terméknév";
					col3.Editable = false;
					col3.Width = 140;

					TextColumn col4 = new TextColumn();
					col4.Text = "Egyedi kód";
					col4.Editable = false;
					col4.Width = 110;

					TextColumn col5 = new TextColumn();
					col5.Text = "Egyedi net.átad.";
					col5.Editable = false;
					col5.Alignment = ColumnAlignment.Right;
					col5.Width = 85;

					TextColumn col6 = new TextColumn();
					col6.Text = "Egyedi br.fogy.";
					col6.Editable = false;
					col6.Alignment = ColumnAlignment.Right;
					col6.Width = 85;

					TextColumn col7 = new TextColumn();
					col7.Text = "Készlet";
					col7.Editable = false;
					col7.Alignment = ColumnAlignment.Right;
					col7.Width = 65;

					TextColumn col8 = new TextColumn();
					col8.Text = "Rögzítés";
					col8.Editable = false;
					col8.Width = 70;

					TextColumn col9 = new TextColumn();
					col9.Text = "Rögzítő";
					col9.Editable = false;
					col9.Width = 120;


					// These ten columns match, in order, the ten cells built per row below and the
					// ten DataTable columns in the export, so changing one needs the others
					// changed too.
					table.ColumnModel = new ColumnModel(new Column[] {col0, col1, col2, col3, col4, col5, col6, col7, col8, col9});

					string cmdText = "";

					// SWITCH takes the code stored for the row's own partner (T1) and falls back
					// to the code stored for the partner in uPartnerExpenseID (T2); when both are
					// missing TPN is null and shows as an empty cell.
					cmdText = "SELECT"
						+ " CP.PartnerName,"
						+ " PR.cProductCode,"
						+ " PR.cBarCode,"
						+ " PR.cName as ProductName,"
						+ " SWITCH(T1.cTPN IS NOT NULL, T1.cTPN, T1.cTPN IS NULL, T2.cTPN) as TPN,"
						+ " CP.nCustomNetto as Netto,"
						+ " CP.nNormalBrutto as Brutto,"
						+ " PR.nTotalNumber,"
						+ " CP.dCreated,"
						+ " U.cUserName"
						+ " FROM (((V_CustomPrice CP"
                        + " INNER JOIN Product PR ON PR.uID = CP.uProductID)"
						+ " LEFT JOIN ProductTPN as T1 ON T1.uProductID = CP.uProductID AND T1.uPartnerID = CP.uPartnerID)"
						+ " LEFT JOIN ProductTPN as T2 ON T2.uProductID = CP.uProductID AND T2.uPartnerID = CP.uPartnerExpenseID)"
						+ " LEFT JOIN [User] as U ON U.uID = CP.uCreatorID";

					// The Guid is passed through Helpers.SQLstr and concatenated into the command
					// text.
					if(m_PartnerID != System.Guid.Empty)
						cmdText += " WHERE CP.uPartnerID = " + Helpers.SQLstr(m_PartnerID.ToString());
		
					cmdText += " ORDER BY CP.PartnerName, PR.cName";

					DataSet ds = SqlHelpers.RunSqlReturnDataSet(cmdText);
					TableModel tm = new TableModel();
					Row rw = new Row();
					string strDate = "";
					
					if(ds.Tables.Count > 0)
					{
						for(int i=0;i<ds.Tables[0].Rows.Count;i++)
						{
							// Keeps only the first 10 characters of the date's text; a null
							// dCreated converts to an empty string and is left empty instead of
							// being cut.
							strDate = ds.Tables[0].Rows[i]["dCreated"].ToString();
							if(strDate != "") strDate = strDate.ToString().Substring(0, 10);

							// Every value is shown as its ToString text, so prices and stock are
							// stored as strings in the grid; the export parses them back into
							// numbers.
							rw = new Row(new Cell[] {
														new Cell(ds.Tables[0].Rows[i]["PartnerName"].ToString()), 
														new Cell(ds.Tables[0].Rows[i]["cProductCode"].ToString()), 
														new Cell(ds.Tables[0].Rows[i]["cBarCode"].ToString()), 
														new Cell(ds.Tables[0].Rows[i]["ProductName"].ToString()), 
														new Cell(ds.Tables[0].Rows[i]["TPN"].ToString()), 
														new Cell(ds.Tables[0].Rows[i]["Netto"].ToString()), 
														new Cell(ds.Tables[0].Rows[i]["Brutto"].ToString()), 
														new Cell(ds.Tables[0].Rows[i]["nTotalNumber"].ToString()), 
														new Cell(strDate), 
														new Cell(ds.Tables[0].Rows[i]["cUserName"].ToString())
													});
						
							tm.Rows.Add(rw);
						}
					}

					this.table.TableModel = tm;
					this.table.HeaderRenderer = new GradientHeaderRenderer();
			
					// Each load assigns a fresh TableModel, so the row height grows by 3 once per
					// load and does not accumulate.
					this.table.TableModel.RowHeight += 3;
					this.table.FullRowSelect = true;
				}
				finally
				{
					this.table.EndUpdate();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok betöltése közben.", ex);
			}
		}

		// --------------------------------------------------------------------------
		private string get_short_name(string pname)
		{
			// Returns the text before the first space, used as a short partner label in the pivot
			// headers; a name with no space, or one starting with a space, comes back whole.
			// Example: "North Depot" gives "North".
			try
			{
				int i = pname.IndexOf(" ", 0);

				if(i > 0)
					return pname.Substring(0, i);

				return pname;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		// --------------------------------------------------------------------------
		private int get_product_index(TableModel tbl, string ProductID)
		{
			// Linear search of the rows built so far, comparing cell 0 (the hidden product ID)
			// with ProductID; it returns the row index or -1 when none matches, so each lookup
			// grows with the number of products.
			try
			{
				int idx = -1;

				if(tbl.Rows.Count > 0)
				{
					Row rw = new Row();

					for(int i=0;i<tbl.Rows.Count;i++)
					{
						rw = tbl.Rows[i];

						if(ProductID == rw.Cells[0].Text.ToString())
							return i;
					}
				}
		
				return idx;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		// --------------------------------------------------------------------------
		private int get_partner_index(Guid PartnerID)
		{
			try
			{
				// Returns the price-column index stored by load_partner_data, or -1 for a Guid
				// that was never registered; the boxed value goes through its string form and
				// Helpers.ConvertToInt.
				if(m_ItemsHash.ContainsKey(PartnerID))
				{
					string str =  m_ItemsHash[PartnerID].ToString();
					return Helpers.ConvertToInt(str);
				}

				return -1;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		// --------------------------------------------------------------------------
		private void load_partner_data()
		{
			// Builds the pivot grid with two queries: the first fixes the partner columns and the
			// second fills the product rows, so the column layout and m_ItemsHash must be complete
			// before any row is built.
			try
			{
				string cmdText = "";
				int i = 0;

				this.table.BeginUpdate();
				try 
				{
					// define columns of a standard TextColumn
					TextColumn col0 = new TextColumn();
					col0.Text = "ID";
					col0.Editable = false;
					col0.Visible = false;

					TextColumn col1 = new TextColumn();
					col1.Text = "Termékkód";
					col1.Editable = false;
					col1.Width = 90;

					TextColumn col2 = new TextColumn();
					col2.Text = "Terméknév";
					col2.Editable = false;
					col2.Width = 180;

					// Columns 0 to 2 hold the hidden product ID, the code and the name; the
					// partner columns are appended after them.
					table.ColumnModel = new ColumnModel(new Column[] {col0, col1, col2});

					// Groups CustomPrice by partner so each partner appears once, ordered by name;
					// this order decides the order of the partner columns.
					cmdText = "SELECT P.uID, P.cName"
							+ " FROM CustomPrice CP"
							+ " INNER JOIN Partner P ON P.uID = CP.uPartnerID"
							+ " GROUP BY P.uID, P.cName"
							+ " ORDER BY P.cName";
		
					DataSet dsCustomPartner = SqlHelpers.RunSqlReturnDataSet(cmdText);
					// With no partners there are no partner columns to fill, so an empty model is
					// shown and the second query is skipped; the finally block still calls
					// EndUpdate.
					if(dsCustomPartner.Tables.Count == 0 || dsCustomPartner.Tables[0].Rows.Count == 0)
					{
						this.table.TableModel = new TableModel();
						return;
					}

					//Dynamic Columns
					int iPartners = dsCustomPartner.Tables[0].Rows.Count;
					TextColumn[] cols = new TextColumn[iPartners];
					TextColumn[] colsTpn = new TextColumn[iPartners];

					for(i=0;i<iPartners;i++)
					{	
						//Net price
						cols[i] = new TextColumn();
						cols[i].Text = get_short_name(dsCustomPartner.Tables[0].Rows[i]["cName"].ToString()) + " e.ár";
						cols[i].Editable = false;
						cols[i].Width = 80;
						cols[i].Alignment = ColumnAlignment.Right;

						table.ColumnModel.Columns.Add(cols[i]);

						//Tpn
						colsTpn[i] = new TextColumn();
						colsTpn[i].Text = get_short_name(dsCustomPartner.Tables[0].Rows[i]["cName"].ToString()) + " e.kód";
						colsTpn[i].Editable = false;
						colsTpn[i].Width = 110;

						table.ColumnModel.Columns.Add(colsTpn[i]);

						// Partner i gets price column 2i+3 and code column 2i+4; for example the
						// second partner (i = 1) lands in columns 5 and 6.
						m_ItemsHash.Add(new Guid(dsCustomPartner.Tables[0].Rows[i]["uID"].ToString()), (i*2) + 3);
					}

					
					// Ordered by product, so the grid rows appear in product-name order; later
					// rows for a product find its existing grid row through get_product_index.
					cmdText = "SELECT" 
						+ " CP.uProductID,"
						+ " CP.uPartnerID,"
						+ " PR.cProductCode,"
						+ " PR.cName as ProductName,"
						+ " CP.nCustomNetto,"
						+ " SWITCH(T1.cTPN IS NOT NULL, T1.cTPN, T1.cTPN IS NULL, T2.cTPN) as TPN"
						+ " FROM ((V_CustomPrice CP"
                        + " INNER JOIN Product PR ON PR.uID = CP.uProductID)"
						+ " LEFT JOIN ProductTPN as T1 ON T1.uProductID = CP.uProductID AND T1.uPartnerID = CP.uPartnerID)"
						+ " LEFT JOIN ProductTPN as T2 ON T2.uProductID = CP.uProductID AND T2.uPartnerID = CP.uPartnerExpenseID"
						+ " ORDER BY PR.cName, CP.PartnerName";

					DataSet dsPartnerPrice = SqlHelpers.RunSqlReturnDataSet(cmdText);

					TableModel tmPartnerPrice	 = new TableModel();
		
					int pRow = 0;
					int pCol0 = 0;
					int pCols = 0;

					if(dsPartnerPrice.Tables.Count > 0)
					{
						for(i = 0; i < dsPartnerPrice.Tables[0].Rows.Count; i++)
						{
							Row row = new Row();
							// The product ID is matched as text against cell 0, so the first row
							// for a product creates its grid row and later ones update it.
							pRow = get_product_index(tmPartnerPrice, dsPartnerPrice.Tables[0].Rows[i]["uProductID"].ToString());
							pCol0 = get_partner_index(new Guid(dsPartnerPrice.Tables[0].Rows[i]["uPartnerID"].ToString()));

							// A new row must hold exactly 2 × partners + 3 cells: the three
							// product cells, blanks up to the partner's price column, the price
							// and code, then blanks to the end. Example with 3 partners (9 cells)
							// and pCol0 = 5: cells 3 and 4 are blank, 5 and 6 are filled, 7 and 8
							// are blank.
							if(pRow == -1)
							{
								//ProductNumber, Name
								row.Cells.Add(new Cell(dsPartnerPrice.Tables[0].Rows[i]["uProductID"].ToString()));
								row.Cells.Add(new Cell(dsPartnerPrice.Tables[0].Rows[i]["cProductCode"].ToString()));
								row.Cells.Add(new Cell(dsPartnerPrice.Tables[0].Rows[i]["ProductName"].ToString()));
								
								// Empty cell
								for(pCols=3;pCols<(pCol0);pCols++)
									row.Cells.Add(new Cell(""));

								//Partner index
								row.Cells.Add(new Cell(dsPartnerPrice.Tables[0].Rows[i]["nCustomNetto"].ToString()));
								row.Cells.Add(new Cell(dsPartnerPrice.Tables[0].Rows[i]["TPN"].ToString()));

								for(pCols=(pCol0 + 2);pCols<((iPartners*2)+3);pCols++)
									row.Cells.Add(new Cell(""));

								tmPartnerPrice.Rows.Add(row);
							}
							else
							{
								// An existing row already has all its cells, so only this
								// partner's price and code cells are overwritten in place.
								row = tmPartnerPrice.Rows[pRow];
								row.Cells[pCol0].Text = dsPartnerPrice.Tables[0].Rows[i]["nCustomNetto"].ToString(); 
								row.Cells[pCol0+1].Text = dsPartnerPrice.Tables[0].Rows[i]["TPN"].ToString();
							}
						}
					}

					this.table.TableModel = tmPartnerPrice;
					this.table.HeaderRenderer = new GradientHeaderRenderer();
			
					this.table.TableModel.RowHeight += 3;
					this.table.FullRowSelect = true;
				}
				finally
				{
					this.table.EndUpdate();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok betöltése közben.", ex);
			}
		}

		// --------------------------------------------------------------------------
		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Used only to read the chosen partner's name after selection.
				Partner partner = new Partner();

				frmPartnerSelect f = new frmPartnerSelect();
				f.SelectMode = true;
				// ShowDialog blocks until the picker closes, and only then is SelectedItemID read.
				f.ShowDialog();

				// With no selection the filter and the list stay as they were.
				if(f.SelectedItemID == System.Guid.Empty)
					return;

				// m_PartnerID is stored before the name lookup, so if the lookup finds no row the
				// filter stays set for later loads while the text box and the grid are left
				// unchanged.
				m_PartnerID = f.SelectedItemID;

				DataSet ds = partner.SelectByID(m_PartnerID);

				if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					this.txtPartner.Text = ds.Tables[0].Rows[0]["cName"].ToString();
					this.lnkPartnerFilterEnd.Visible = true;

					load_data();
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		// --------------------------------------------------------------------------
		private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Hiding the link, clearing m_PartnerID and emptying the text box return the filter to
			// its starting state before the full list is reloaded.
			this.lnkPartnerFilterEnd.Visible = false;
			m_PartnerID = System.Guid.Empty;
			this.txtPartner.Text = "";

			load_data();
		}

		// --------------------------------------------------------------------------
		private void mnuExcelSave_Click(object sender, System.EventArgs e)
		{
			// Exports the grid currently shown; the column shape depends on m_IsPartnerList, so it
			// has to match the layout that was loaded.
			try
			{
				TableModel tm = new TableModel();
				tm = this.table.TableModel;

				// An empty grid stops here with a warning, before any file dialog opens.
				if(tm.Rows.Count == 0)
				{
					MessageBox.Show("Nincs menthető adat!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				DataRow dRow = null;
				DataTable dt = new DataTable();
				DataColumn dcol;
		
				if(!m_IsPartnerList)
				{
					dcol = new DataColumn("Partner");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Termékkód");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Vonalkód");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Terméknév");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Egyedi kód");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Egyedi net.átad.");
					// The three numeric columns are typed as Double so the exported values are
					// numbers rather than text.
					dcol.DataType = System.Type.GetType("System.Double");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Egyedi br.fogy.");
					dcol.DataType = System.Type.GetType("System.Double");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Készlet");
					dcol.DataType = System.Type.GetType("System.Double");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Rögzítés");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Rögzítő");
					dt.Columns.Add(dcol);

					foreach (Row rw in tm.Rows)
					{
						dRow = dt.NewRow(); 

						dRow[0] = rw.Cells[0].Text;
						dRow[1] = rw.Cells[1].Text;
						dRow[2] = rw.Cells[2].Text;
						dRow[3] = rw.Cells[3].Text;
						dRow[4] = rw.Cells[4].Text;
						// Spaces are stripped from the cell text before Helpers.ConvertToDouble
						// parses it.
						dRow[5] = Helpers.ConvertToDouble(rw.Cells[5].Text.Replace(" ", ""));
						dRow[6] = Helpers.ConvertToDouble(rw.Cells[6].Text.Replace(" ", ""));
						dRow[7] = Helpers.ConvertToDouble(rw.Cells[7].Text.Replace(" ", ""));
						dRow[8] = rw.Cells[8].Text;
						dRow[9] = rw.Cells[9].Text;

						dt.Rows.Add(dRow);
					}
				}
				else
				{

					// The hidden product ID column is left out of the export.
					dcol = new DataColumn("Termékkód");
					dt.Columns.Add(dcol);

					dcol = new DataColumn("Terméknév");
					dt.Columns.Add(dcol);

					// Table columns from index 3 on are the partner price and code pairs; each one
					// goes to DataTable column i - 1 because the ID column is dropped.
					for(int i = 3; i < tm.Table.ColumnCount; i++)
					{
						dcol = new DataColumn(tm.Table.ColumnModel.Columns[i].Text);
						// Partners sharing a first word share a header text, so a taken name gets
						// the partner's place in the list.
						if(dt.Columns.Contains(dcol.ColumnName))
							dcol.ColumnName += " (" + ((i - 3) / 2 + 1) + ")";
						// For example, columns 5 and 6 both give (5 - 3) / 2 + 1 = 2 and (6 - 3) /
						// 2 + 1 = 2, so a repeated header for the second partner gets " (2)".
						dt.Columns.Add(dcol);
					}

					foreach (Row rw in tm.Rows)
					{
						dRow = dt.NewRow(); 

						dRow[0] = rw.Cells[1].Text;
						dRow[1] = rw.Cells[2].Text;

						for(int i = 3; i < tm.Table.ColumnCount; i++)
							dRow[i - 1] = rw.Cells[i].Text;

						dt.Rows.Add(dRow);
					}
				}

				// Helpers.ExportToExcel receives the table wrapped in a DataSet.
				DataSet ds = new DataSet();
				ds.Tables.Add(dt);
						
				string strFileLocation = string.Empty;
				// Combining "Excel" with an empty string leaves "Excel", which is then placed
				// under the application's base directory and used as the dialog's starting folder.
				strFileLocation = System.IO.Path.Combine("Excel", strFileLocation);
				strFileLocation = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(), strFileLocation);
				if(!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strFileLocation)))
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strFileLocation));

				saveFileDialog.InitialDirectory = strFileLocation;
				saveFileDialog.Title = "Adja meg a mentendo file nevét";
				saveFileDialog.Filter = "Excel file (*.xls)|*.xls";
		
				if(saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					strFileLocation = this.saveFileDialog.FileName.ToString();

					// Creates the chosen file's folder if it does not exist, before the export
					// writes into it.
					if(!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strFileLocation)))
						System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strFileLocation));

					Helpers.ExportToExcel(ds, strFileLocation);

					// The success message appears only after ExportToExcel returns; a thrown
					// exception goes to the catch instead.
					MessageBox.Show("Az adatok sikeresen mentésre kerültek!", "");
				}


			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok excelbe mentése közben.", ex);
			}
		}
	}
}
