/*
 * Lists one kind of master record, chosen by four flags checked in a fixed order: Classing, then
 * ActionsPeriod, Sections and AgentLevel, and the action types when none is set. Load titles the
 * form and fills the grid. Insert and modify open a frmActionsTypeEdit set up by CreateEditor; on
 * OK they refill the grid and reselect the row whose ID the editor reports. The uID travels in a
 * hidden first grid cell, which Helpers.GetSelectedID reads back. Load reads the flags once for
 * the titles, while FillDatagrid rereads them on every refill.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using XPTable.Models;
using XPTable.Renderers;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Az akció típusok (ActionsType) listája, vagy a jelzők szerint a termékbesorolások
	/// (Classing), akciós időszakok (ActionsPeriod), szegmensek (Sections) vagy ügynöki szintek
	/// (AgentLevel) listája. Felvitel és módosítás a frmActionsTypeEdit-tel, ugyanazzal a jelzővel.
	/// Választó módban a kiválasztott sor uID-jét OK-val adja vissza; különben SelectedItem üres.
	/// </summary>
	public class frmActionsTypeSelect : System.Windows.Forms.Form
	{
		#region Változók deklarálása
		private CashFlow.Windows.Controls.InfoBarLite infoBar;
		private XPTable.Models.Table table;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSelect;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnModify;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Read in Load and on every double-click; outside select mode a double-click opens the
		/// editor instead.
		/// </summary>
		private bool m_IsSelectedMode	= false;
		/// <summary>
		/// When several flags are true, the earliest in the checking order decides both title and
		/// data, yet CreateEditor still passes all four on.
		/// </summary>
		private bool m_Classing			= false;
		private bool m_ActionsPeriod	= false;
		private bool m_Sections			= false;
		private bool m_AgentLevel		= false;
		/// <summary>
		/// Only btnSelect_Click assigns it, right before setting DialogResult OK.
		/// </summary>
		private Guid m_SelectedItem		= Guid.Empty;
		#endregion

		#region Public Properties
		/// <summary>
		/// Választó mód: a Kiválasztás gomb és a dupla kattintás OK-val zár.
		/// </summary>
		public bool IsSelectedMode
		{
			set { m_IsSelectedMode = value; }
		}
		/// <summary>
		/// Termékbesorolás az akción belül
		/// </summary>
		public bool Classing
		{
			set { m_Classing = value; }
		}
		/// <summary>
		/// Akciós időszak
		/// </summary>
		public bool ActionsPeriod
		{
			set { m_ActionsPeriod = value; }
		}
		/// <summary>
		/// Szegmensek
		/// </summary>
		public bool Sections
		{
			set { m_Sections = value; }
		}
		/// <summary>
		/// Ügynöki szintek
		/// </summary>
		public bool AgentLevel
		{
			set { m_AgentLevel = value; }
		}
		/// <summary>
		/// A kiválasztott sor uID-je; csak OK után érvényes, egyébként Guid.Empty.
		/// </summary>
		public Guid SelectedItem
		{
			get { return m_SelectedItem; }
		}
		#endregion

		public frmActionsTypeSelect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.infoBar = new CashFlow.Windows.Controls.InfoBarLite();
			this.table = new XPTable.Models.Table();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSelect = new PinkieControls.ButtonXP();
			this.btnInsert = new PinkieControls.ButtonXP();
			this.btnModify = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBar
			// 
			this.infoBar.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.infoBar.BackStyle = CashFlow.Windows.Controls.BackStyle.SolidColor;
			this.infoBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBar.Name = "infoBar";
			this.infoBar.Size = new System.Drawing.Size(400, 48);
			this.infoBar.TabIndex = 0;
			this.infoBar.TabStop = false;
			this.infoBar.Text1 = "Akció típus törzs";
			this.infoBar.Text2 = "Akció típusok karbantartása";
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(237, 242, 249);
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(14, 66, 121);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.TabIndex = 1;
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSelect);
			this.panel1.Controls.Add(this.btnInsert);
			this.panel1.Controls.Add(this.btnModify);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(400, 48);
			this.panel1.TabIndex = 2;
			// 
			// btnSelect
			// 
			this.btnSelect.DefaultScheme = true;
			this.btnSelect.Location = new System.Drawing.Point(176, 12);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(72, 24);
			this.btnSelect.TabIndex = 0;
			this.btnSelect.Text = "Kiválasztás";
			this.btnSelect.Visible = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.DefaultScheme = true;
			this.btnInsert.Location = new System.Drawing.Point(16, 12);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(72, 24);
			this.btnInsert.TabIndex = 1;
			this.btnInsert.Text = "Új beszúrás";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnModify
			// 
			this.btnModify.DefaultScheme = true;
			this.btnModify.Location = new System.Drawing.Point(96, 12);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(72, 24);
			this.btnModify.TabIndex = 2;
			this.btnModify.Text = "Módosítás";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(315, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Bezár";
			// 
			// frmActionsTypeSelect
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 320);
			this.Controls.Add(this.table);
			this.Controls.Add(this.infoBar);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmActionsTypeSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Akció típusok";
			this.Load += new System.EventHandler(this.frmActionsTypeSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region * frmActionsTypeSelect_Load *
		private void frmActionsTypeSelect_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The same titles as frmActionsTypeEdit uses for each flag.
				if(m_Classing)
				{
					this.Text = "Termékbesorolások";
					infoBar.Text1 = "Termékbesorolás törzs";
					infoBar.Text2 = "Termékbesorolások karbantartása";
				}
				else if(m_ActionsPeriod)
				{
					this.Text = "Akciós időszakok";
					infoBar.Text1 = "Akciós időszak törzs";
					infoBar.Text2 = "Akciós időszakok karbantartása";
				}
				else if(m_Sections)
				{
					this.Text = "Szegmensek";
					infoBar.Text1 = "Szegmens törzs";
					infoBar.Text2 = "Szegmensek karbantartása";
				}
				else if(m_AgentLevel)
				{
					this.Text = "Ügynöki szintek";
					infoBar.Text1 = "Ügynöki szintek";
					infoBar.Text2 = "Ügynöki szintek karbantartása";
				}

				// Overrides the Text2 chosen above but keeps the flag-specific title and Text1;
				// insert and modify remain usable in select mode.
				if(m_IsSelectedMode)
				{
					infoBar.Text2		= "Válasszon a listából";
					btnSelect.Visible	= true;
				}

				// Load has no edited row to reselect, so it passes Guid.Empty and then selects the
				// first row at column 1, the first visible column.
				FillDatagrid(Guid.Empty);
				table.TableModel.Selections.SelectCell(0, 1);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region * FillDatagrid *
		/// <summary>
		/// A jelzőnek megfelelő lista (uID, név) újratöltése; kiválasztja az ID-hez tartozó sort.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			DataSet ds;
			// All sources except the action types are read with cName, while GetActionsType rows
			// carry the name in cActionsName; every result table needs a uID column as well.
			string nameColumn = "cName";
			if(m_Classing)				ds = SqlHelpers.RunSqlReturnDataSet("SELECT uID, cName FROM Classing ORDER BY cName");
			else if(m_ActionsPeriod)	ds = SqlHelpers.RunSqlReturnDataSet("SELECT uID, cName FROM ActionsPeriod ORDER BY cName");
			else if(m_Sections)			ds = new Commission().GetSections();
			else if(m_AgentLevel)		ds = new Agent().SelectLevelAll();
			else
			{
				ds = new Actions().GetActionsType();
				nameColumn = "cActionsName";
			}

			table.BeginUpdate();
			try
			{
				TextColumn uIDColumn		= new TextColumn("ID");
				uIDColumn.Editable			= false;
				uIDColumn.Visible			= false;
				TextColumn cNameColumn		= new TextColumn("Megnevezés");
				cNameColumn.Editable		= false;
				cNameColumn.Width			= 360;
				table.ColumnModel			= new ColumnModel(new Column[] {uIDColumn, cNameColumn});

				TableModel tm = new TableModel();
				if (ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
						tm.Rows.Add(new Row(new Cell[] { new Cell(dr["uID"].ToString()), new Cell(dr[nameColumn].ToString()) }));
				}

				table.TableModel				= tm;
				table.HeaderRenderer			= new GradientHeaderRenderer();
				// A new TableModel is created on each call, so the +3 applies once per refill.
				table.TableModel.RowHeight		+= 3;
				table.FullRowSelect				= true;
			}
			finally
			{
				table.EndUpdate();
			}

			// Reselects by comparing each hidden first cell with ID.ToString() as text; if no row
			// matches, nothing is selected by this loop.
			for (int i = 0; i < table.TableModel.Rows.Count; i++)
				if (table.TableModel.Rows[i].Cells[0].Text == ID.ToString()) table.TableModel.Selections.SelectCell(i, 1);
		}
		#endregion

		#region * Commands *
		/// <summary>
		/// A szerkesztő ugyanazt a jelzőt kapja, mint ez a lista.
		/// </summary>
		private frmActionsTypeEdit CreateEditor()
		{
			// A fresh editor per click, given the same flags, so it works on the kind of record
			// this list shows.
			frmActionsTypeEdit frm	= new frmActionsTypeEdit();
			frm.Classing			= m_Classing;
			frm.ActionsPeriod		= m_ActionsPeriod;
			frm.Sections			= m_Sections;
			frm.AgentLevel			= m_AgentLevel;
			return frm;
		}

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmActionsTypeEdit frm = CreateEditor();
				frm.NewData = true;
				// On OK the list is reloaded and the row with the editor's CurrentID is selected;
				// Cancel leaves the list untouched.
				if (frm.ShowDialog() == DialogResult.OK) FillDatagrid(frm.CurrentID);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(table);
				// With no selected row, no editor opens.
				if (ID == Guid.Empty) return;

				frmActionsTypeEdit frm = CreateEditor();
				frm.NewData		= false;
				// The editor receives the selected uID as the record to work on.
				frm.CurrentID	= ID;
				if (frm.ShowDialog() == DialogResult.OK) FillDatagrid(frm.CurrentID);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			// Both handlers are called with null sender and arguments, which neither reads.
			if (m_IsSelectedMode) btnSelect_Click(null, null);
			else btnModify_Click(null, null);
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(table);
				if (ID == Guid.Empty) return;

				m_SelectedItem		= ID;
				// Setting DialogResult closes the modal form, after SelectedItem has been stored.
				this.DialogResult	= DialogResult.OK;
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
	}
}
