/*
 * Lists warnings for sales promotion plans in a grid, filtered by a date range, an optional
 * partner, one of two warning types and a status choice of all, live or expired. The Load handler
 * sets default filters while m_Updating is raised, then loads once. After that, every date, status
 * and type change goes through dtpFrom_ValueChanged into load_data. load_data rebuilds the columns
 * and rows from Actions.LoadWarningsData. The partner button and the clear link change the shared
 * m_PartnerID and reload. A double-click passes the selected row's hidden ID and notice number to
 * frmReportViewerActions.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;
using XPTable.Models;
using CashFlow.BusinessLogic;
using CashFlow.Windows.Controls;
using System.Windows.Forms;
using System.Resources;

namespace CashFlow 
{
	/// <summary>
	/// Filter state lives in the picker, combo and radio controls plus m_PartnerID, and load_data
	/// reads all of them directly on each call.
	/// </summary>
	public class frmActionsWarnings : System.Windows.Forms.Form
	{	
		// <summary> 
		// Required designer variable.
		// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Guid.Empty means no partner filter. It is passed unchanged to LoadWarningsData, set by
		/// btnPartner_Click and reset by lnkPartnerFilterEnd_LinkClicked.
		/// </summary>
		private Guid m_PartnerID = Guid.Empty;

        private XPTable.Models.Table table;
        private TextComboBox cmbType;
        private Panel panel2;
        private Label label8;
        private TextBox txtPartner;
        private Label label3;
        private PinkieControls.ButtonXP btnPartner;
        private LinkLabel lnkPartnerFilterEnd;
        private Label label4;
        private Label label2;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private Label label1;
        private RadioButton radOld;
        private RadioButton radLive;
        private RadioButton radAll;

        /// <summary>
        /// Raised only inside frmActionsWarnings_Load. While it is true, dtpFrom_ValueChanged
        /// returns without reloading.
        /// </summary>
        bool m_Updating = false;
        private CashFlow.Windows.Controls.InfoBarLite pHeader;
		
		/// <summary>
		/// Builds the controls only; the grid stays empty until the Load event runs load_data.
		/// </summary>
		public frmActionsWarnings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		
		// <summary>
		// Clean up any resources being used.
		// </summary>
		protected override void Dispose( bool disposing )
		{
			// components may still be null here, so it is disposed only when it was created.
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		// <summary>
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmActionsWarnings));
            this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radOld = new System.Windows.Forms.RadioButton();
            this.radLive = new System.Windows.Forms.RadioButton();
            this.radAll = new System.Windows.Forms.RadioButton();
            this.cmbType = new CashFlow.Windows.Controls.TextComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPartner = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnPartner = new PinkieControls.ButtonXP();
            this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.table = new XPTable.Models.Table();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.SuspendLayout();
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(228)))), ((int)(((byte)(248)))));
            this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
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
            this.pHeader.Size = new System.Drawing.Size(787, 48);
            this.pHeader.TabIndex = 5;
            this.pHeader.TabStop = false;
            this.pHeader.Text1 = "Készletfigyelési lista";
            this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text1OffsetX = 0;
            this.pHeader.Text1OffsetY = 0;
            this.pHeader.Text2 = "A listába megtekintheti az akciós gyártási és szállítási figyelmeztetoket";
            this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text2OffsetX = 20;
            this.pHeader.Text2OffsetY = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.radOld);
            this.panel2.Controls.Add(this.radLive);
            this.panel2.Controls.Add(this.radAll);
            this.panel2.Controls.Add(this.cmbType);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.txtPartner);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.btnPartner);
            this.panel2.Controls.Add(this.lnkPartnerFilterEnd);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.dtpTo);
            this.panel2.Controls.Add(this.dtpFrom);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(787, 88);
            this.panel2.TabIndex = 6;
            // 
            // radOld
            // 
            this.radOld.ForeColor = System.Drawing.Color.Black;
            this.radOld.Location = new System.Drawing.Point(437, 48);
            this.radOld.Name = "radOld";
            this.radOld.Size = new System.Drawing.Size(120, 19);
            this.radOld.TabIndex = 8;
            this.radOld.TabStop = true;
            this.radOld.Text = "Lejárt akciós tervek";
            this.radOld.CheckedChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // radLive
            // 
            this.radLive.ForeColor = System.Drawing.Color.Black;
            this.radLive.Location = new System.Drawing.Point(437, 30);
            this.radLive.Name = "radLive";
            this.radLive.Size = new System.Drawing.Size(120, 19);
            this.radLive.TabIndex = 7;
            this.radLive.TabStop = true;
            this.radLive.Text = "Élő akciós tervek";
            this.radLive.CheckedChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // radAll
            // 
            this.radAll.Checked = true;
            this.radAll.ForeColor = System.Drawing.Color.Black;
            this.radAll.Location = new System.Drawing.Point(437, 10);
            this.radAll.Name = "radAll";
            this.radAll.Size = new System.Drawing.Size(160, 19);
            this.radAll.TabIndex = 6;
            this.radAll.TabStop = true;
            this.radAll.Text = "Minden tétel";
            this.radAll.CheckedChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // cmbType
            // 
            this.cmbType.AllowNull = true;
            this.cmbType.BreakSort = false;
            this.cmbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] {
            "Akciós gyártás figyelmeztetők",
            "Akciós szállítási figyelmeztetők"});
            this.cmbType.Location = new System.Drawing.Point(74, 56);
            this.cmbType.MaxLength = 50;
            this.cmbType.Name = "cmbType";
            this.cmbType.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.cmbType.Size = new System.Drawing.Size(232, 21);
            this.cmbType.TabIndex = 5;
            this.cmbType.ToolBarUse = false;
            this.cmbType.ValidationErrorMessage = "Érvénytelen karakter!";
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(12, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "Típus :";
            // 
            // txtPartner
            // 
            this.txtPartner.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPartner.Enabled = false;
            this.txtPartner.Location = new System.Drawing.Point(74, 32);
            this.txtPartner.Name = "txtPartner";
            this.txtPartner.ReadOnly = true;
            this.txtPartner.Size = new System.Drawing.Size(232, 20);
            this.txtPartner.TabIndex = 0;
            this.txtPartner.Text = "";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(12, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Megrendelő :";
            // 
            // btnPartner
            // 
            this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.btnPartner.DefaultScheme = true;
            this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPartner.Hint = "";
            this.btnPartner.Location = new System.Drawing.Point(314, 31);
            this.btnPartner.Name = "btnPartner";
            this.btnPartner.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnPartner.Size = new System.Drawing.Size(24, 24);
            this.btnPartner.TabIndex = 4;
            this.btnPartner.Text = "...";
            this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
            // 
            // lnkPartnerFilterEnd
            // 
            this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(346, 33);
            this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
            this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(88, 16);
            this.lnkPartnerFilterEnd.TabIndex = 0;
            this.lnkPartnerFilterEnd.TabStop = true;
            this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
            this.lnkPartnerFilterEnd.Visible = false;
            this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(314, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "- ig";
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(172, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "- tól";
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(218, 8);
            this.dtpTo.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(88, 20);
            this.dtpTo.TabIndex = 2;
            this.dtpTo.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Checked = false;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(74, 8);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(96, 20);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Időszak :";
            // 
            // table
            // 
            this.table.BackColor = System.Drawing.Color.Lavender;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(121)))));
            this.table.FullRowSelect = true;
            this.table.Location = new System.Drawing.Point(0, 136);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(787, 374);
            this.table.TabIndex = 8;
            this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
            // 
            // frmActionsWarnings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(787, 510);
            this.Controls.Add(this.table);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActionsWarnings";
            this.ShowInTaskbar = false;
            this.Text = "Készletfigyelés";
            this.Load += new System.EventHandler(this.frmActionsWarnings_Load);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		
		#region window events

        /// <summary>
        /// Runs once when the form first loads and fills the grid with the default filter applied.
        /// </summary>
        private void frmActionsWarnings_Load(object sender, System.EventArgs e)
        {
            try 
            {
                // Every filter control's change event is wired to dtpFrom_ValueChanged, so this
                // flag keeps the defaults below from starting three separate reloads; load_data
                // then runs once after them.
                m_Updating = true;
                try
                {
                    // Default range runs from the first day of the current month to now.
                    dtpFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    // The end bound keeps the current time of day, not midnight.
                    dtpTo.Value = DateTime.Now;
                    // Index 0 makes load_data send "G" as the type code.
                    cmbType.SelectedIndex = 0;

                }
                finally
                {
                    // Reset in finally so a failure while setting the defaults cannot leave later
                    // filter changes ignored.
                    m_Updating = false;
                }

                load_data();
            }
            catch (Exception ex) 
            {
                // A failure is shown to the user and not rethrown, so the form stays open with
                // whatever the grid already held.
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

		#endregion
  
		#region private methods

        /// <summary>
        /// Queries with the current filter values and replaces the grid's columns and model in
        /// full; exceptions go back to the caller, whose catch displays them.
        /// </summary>
        private void load_data()
        {
            try 
            {				
                table.BeginUpdate();
                try
                {
                    XPTable.Models.TextColumn textColumn0 = new XPTable.Models.TextColumn();
                    textColumn0.Text = "ID";
                    textColumn0.Editable = false;
                    textColumn0.Visible = false;

                    XPTable.Models.TextColumn textColumn1 = new XPTable.Models.TextColumn();
                    textColumn1.Text = "Értesítő sorszáma";
                    textColumn1.Editable = false;
                    textColumn1.Width = 120;

                    XPTable.Models.TextColumn textColumn2 = new XPTable.Models.TextColumn();
                    textColumn2.Text = "Akciós biz. sorszáma";
                    textColumn2.Editable = false;
                    textColumn2.Width = 120;

                    XPTable.Models.TextColumn textColumn3 = new XPTable.Models.TextColumn();
                    textColumn3.Text = "Partner";
                    textColumn3.Editable = false;
                    textColumn3.Width = 200;

                    XPTable.Models.TextColumn textColumn4 = new XPTable.Models.TextColumn();
                    textColumn4.Text = "Megállapodás";
                    textColumn4.Editable = false;
                    textColumn4.Width = 90;

                    XPTable.Models.TextColumn textColumn5 = new XPTable.Models.TextColumn();
                    textColumn5.Text = "Felelős";
                    textColumn5.Editable = false;
                    textColumn5.Width = 120;

                    // Columns are rebuilt on every load. Cell positions below must match this
                    // order; column 0 holds the hidden uID and column 1 the notice number read on
                    // double-click.
                    table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] {
                                                                          textColumn0,
                                                                          textColumn1,
                                                                          textColumn2,
                                                                          textColumn3,
                                                                          textColumn4,
                                                                          textColumn5});
                    CashFlow.BusinessLogic.Actions actions = new CashFlow.BusinessLogic.Actions();
                    // The type code is "G" only for index 0; any other index, including -1 when
                    // nothing is selected, sends "S". The three status flags are passed
                    // separately, and the radio buttons share panel2, so normally just one is
                    // true.
                    DataSet ds = actions.LoadWarningsData(
                                                            dtpFrom.Value, 
                                                            dtpTo.Value, 
                                                            m_PartnerID, 
                                                            cmbType.SelectedIndex == 0 ? "G" : "S", 
                                                            radAll.Checked,
                                                            radLive.Checked,
                                                            radOld.Checked
                                                            );

                    // create a new TableModel
                    XPTable.Models.TableModel tableModel = new XPTable.Models.TableModel();

                    // create a row
                    XPTable.Models.Row row = new XPTable.Models.Row();	

                    // és az adatokat hozzáadjuk a táblázathoz
                    int rc =  ds.Tables.Count;
                    // A result with no tables leaves the model empty, so the table shows its "Üres
                    // lista" text.
                    if (rc > 0)
                    {
                        // Only the first table of the result is read; any further tables are
                        // ignored.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            // Six cells, one per column in the ColumnModel above, in the same
                            // order.
                            XPTable.Models.Cell[] cells = new XPTable.Models.Cell[6];

                            // The uID goes into the hidden column 0 as text, where the
                            // double-click handler later reads the selected ID back through
                            // Helpers.GetSelectedID.
                            cells[0] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["uID"].ToString());

                            // Column 1 holds the notice number that table_DoubleClick passes to
                            // the report as WarningsNumber.
                            cells[1] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cWarningsNumber"].ToString());

                            cells[2] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cActionsNumber"].ToString());

                            cells[3] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cName"].ToString());

                            // Keeps the first ten characters of the date's string form, e.g. a
                            // value printed as "yyyy.MM.dd H:mm:ss" becomes "yyyy.MM.dd". A null
                            // date converts to an empty string, which makes Substring throw and
                            // aborts the load.
                            cells[4] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["dActionsDate"].ToString().Substring(0,10));

                            // A DBNull in a string column converts to an empty string rather than
                            // throwing, unlike the date column above.
                            cells[5] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cFelelos"].ToString());

                            row = new XPTable.Models.Row(cells);
								
                            tableModel.Rows.Add(row);				
                        }
                    }

                    // Assigning a new model discards the previous rows, so each reload shows only
                    // the latest query.
                    this.table.TableModel = tableModel;
                    this.table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
                    // Applied to the freshly created model, so the extra three pixels do not add
                    // up across reloads.
                    table.TableModel.RowHeight += 3;
                    table.FullRowSelect = true;
                }
                finally
                {
                    // In finally so the table leaves update mode even when the query or row
                    // building throws.
                    table.EndUpdate();
                }
            }
            catch (Exception ex) 
            {													
                // Passes the failure to the event handler that called load_data.
                throw ex;
            }
        }

		#endregion

        private void dtpFrom_ValueChanged(object sender, System.EventArgs e)
        {
            // Shared handler for both date pickers, the three status radio buttons and the type
            // combo; any change rebuilds the whole list.
            if (m_Updating) return;

            // An exception from the reload is shown in a message, and the grid keeps its previous
            // contents.
            try
            {
                load_data();
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Opens the partner picker and, when a partner is chosen, shows its name, reveals the
        /// clear link and reloads filtered by that partner.
        /// </summary>
        private void btnPartner_Click(object sender, System.EventArgs e)
        {
            try 
            {
                CashFlow.BusinessLogic.Partner partner = new CashFlow.BusinessLogic.Partner();

                frmPartnerSelect f = new frmPartnerSelect();
                f.SelectMode = true;
                // The dialog's return value is not checked; only SelectedItemID decides what
                // happens next.
                f.ShowDialog();
                // An empty ID returns before any lookup or reload.
                if (f.SelectedItemID == Guid.Empty) return;
                // The ID is stored before the lookup. If the lookup finds no row, the new ID stays
                // in m_PartnerID, while the name, the link and the list stay as they were until
                // the next reload.
                m_PartnerID = f.SelectedItemID;
                    
                DataSet ds = partner.SelectByID(m_PartnerID);


                // The name, clear link and reload are applied only when the lookup returns a row.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Only the name column is used; txtPartner is read-only and disabled, so this
                    // button is the only way to set it.
                    txtPartner.Text = ds.Tables[0].Rows[0]["cName"].ToString();
                    lnkPartnerFilterEnd.Visible = true;
                    load_data();
                }

            }
            catch (Exception ex) 
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Removes the partner filter and reloads, keeping the dates, type and status filters as
        /// they are.
        /// </summary>
        private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try 
            {
                // Puts the partner filter back to the form's starting state: empty ID, empty name,
                // link hidden.
                lnkPartnerFilterEnd.Visible = false;
                m_PartnerID = Guid.Empty;
                txtPartner.Text = "";

                // Reloads even when no partner filter was set, although the link is hidden in that
                // state.
                load_data();
            }
            catch (Exception ex) 
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Opens the report for the double-clicked row in a modal viewer.
        /// </summary>
        private void table_DoubleClick(object sender, System.EventArgs e)
        {
            try 
            {
                Guid id = Helpers.GetSelectedID(table);
                // Column 1 is read before the ID check, so it is fetched even when the click lands
                // on no row.
                string number = Helpers.GetTableData(table, 1);

                // An empty ID means no row is selected, so no report opens.
                if (id == Guid.Empty) 
                {
                    MessageBox.Show("Nincs kiválasztva tétel!", "",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                frmReportViewerActions r = new frmReportViewerActions();
                // Tells the viewer it is showing a warning notice.
                r.IsWarnings = true;
                // Read from the combo at click time; since every combo change reloads, it matches
                // the type the listed rows were loaded with.
                r.IsCreateWarning = cmbType.SelectedIndex == 0;
                // The ID passed is the row's uID from hidden column 0.
                r.ActionsID = id;
                r.WarningsNumber = number;
                // Modal, so the list cannot be reloaded while the report is open.
                r.ShowDialog();
            }
            catch (Exception ex) 
            {
                ErrorHandler.DisplayError("Kivétel keletkezett az adatok listázása közben.", ex);
            }
        }
    }		
}
