/*
 * Keeps the Expense table as a tree up to three levels deep. The user can add top-level groups,
 * add a child one level below the selected node, rename any node and delete leaves. Each change
 * runs one SQL statement and then FillTree rebuilds the whole tree and reselects the affected
 * node. SetButtons enables each action by the selected node's level, and it runs after every
 * selection and every rebuild. In selection mode, set through IsSelected before the form loads, a
 * level-3 node's uID is stored in SelectedExpense and the dialog closes with OK.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// A pénztári jogcímek (Expense tábla) háromszintű fája és karbantartása. Választó módban
	/// (IsSelected) csak harmadik szintű jogcím választható, mert a pénztár
	/// (CashPoint.GetExpense) csak azokat kínálja; az uID-jét OK-val adja vissza.
	/// </summary>
	public class frmExpense : System.Windows.Forms.Form
	{
		#region Változók deklarálása
		private CashFlow.Windows.Controls.InfoBarLite infoBar;
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSelect;
		private PinkieControls.ButtonXP btnInsertMain;
		private PinkieControls.ButtonXP btnInsertSub;
		private PinkieControls.ButtonXP btnModify;
		private PinkieControls.ButtonXP btnDelete;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A jogcímfa mélysége: a harmadik szint a választható jogcím.
		/// </summary>
		private const int MAXLEVEL = 3;
		/// <summary>
		/// Read once in Load and again on each double-click, so it must be set before the form is
		/// shown.
		/// </summary>
		private bool m_IsSelected = false;
		/// <summary>
		/// Stays Guid.Empty unless btnSelect_Click has accepted a level-3 node.
		/// </summary>
		private Guid m_SelectedExpense = Guid.Empty;
		#endregion

		#region Public Properties
		/// <summary>
		/// A Load olvassa: igaz esetén a Kiválasztás gomb és a dupla kattintás OK-val zár.
		/// </summary>
		public bool IsSelected
		{
			set { m_IsSelected = value; }
		}

		/// <summary>
		/// A kiválasztott harmadik szintű jogcím uID-je; csak OK után érvényes.
		/// </summary>
		public Guid SelectedExpense
		{
			get { return m_SelectedExpense; }
		}
		#endregion

		public frmExpense()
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
			this.treeView = new System.Windows.Forms.TreeView();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new CashFlow.Windows.Controls.McTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSelect = new PinkieControls.ButtonXP();
			this.btnInsertMain = new PinkieControls.ButtonXP();
			this.btnInsertSub = new PinkieControls.ButtonXP();
			this.btnModify = new PinkieControls.ButtonXP();
			this.btnDelete = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBar
			// 
			this.infoBar.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.infoBar.BackStyle = CashFlow.Windows.Controls.BackStyle.SolidColor;
			this.infoBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBar.Name = "infoBar";
			this.infoBar.Size = new System.Drawing.Size(536, 48);
			this.infoBar.TabIndex = 0;
			this.infoBar.TabStop = false;
			this.infoBar.Text1 = "Jogcímek";
			this.infoBar.Text2 = "Főcsoport, alcsoport és jogcím karbantartása";
			// 
			// treeView
			// 
			this.treeView.BackColor = System.Drawing.Color.FromArgb(237, 242, 249);
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.ForeColor = System.Drawing.Color.FromArgb(14, 66, 121);
			this.treeView.HideSelection = false;
			this.treeView.Name = "treeView";
			this.treeView.TabIndex = 1;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtName);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(536, 56);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 16);
			this.label1.Text = "Megnevezés :";
			// 
			// txtName
			// 
			this.txtName.AllowNull = false;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(100, 22);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtName.Size = new System.Drawing.Size(300, 20);
			this.txtName.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSelect);
			this.panel1.Controls.Add(this.btnInsertMain);
			this.panel1.Controls.Add(this.btnInsertSub);
			this.panel1.Controls.Add(this.btnModify);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(536, 48);
			this.panel1.TabIndex = 3;
			// 
			// btnSelect
			// 
			this.btnSelect.DefaultScheme = true;
			this.btnSelect.Enabled = false;
			this.btnSelect.Location = new System.Drawing.Point(360, 12);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(80, 24);
			this.btnSelect.TabIndex = 0;
			this.btnSelect.Text = "Kiválasztás";
			this.btnSelect.Visible = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnInsertMain
			// 
			this.btnInsertMain.DefaultScheme = true;
			this.btnInsertMain.Location = new System.Drawing.Point(8, 12);
			this.btnInsertMain.Name = "btnInsertMain";
			this.btnInsertMain.Size = new System.Drawing.Size(80, 24);
			this.btnInsertMain.TabIndex = 1;
			this.btnInsertMain.Text = "Új főcsoport";
			this.btnInsertMain.Click += new System.EventHandler(this.btnInsertMain_Click);
			// 
			// btnInsertSub
			// 
			this.btnInsertSub.DefaultScheme = true;
			this.btnInsertSub.Enabled = false;
			this.btnInsertSub.Location = new System.Drawing.Point(96, 12);
			this.btnInsertSub.Name = "btnInsertSub";
			this.btnInsertSub.Size = new System.Drawing.Size(80, 24);
			this.btnInsertSub.TabIndex = 2;
			this.btnInsertSub.Text = "Új alszint";
			this.btnInsertSub.Click += new System.EventHandler(this.btnInsertSub_Click);
			// 
			// btnModify
			// 
			this.btnModify.DefaultScheme = true;
			this.btnModify.Location = new System.Drawing.Point(184, 12);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(80, 24);
			this.btnModify.TabIndex = 3;
			this.btnModify.Text = "Módosítás";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DefaultScheme = true;
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(272, 12);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 4;
			this.btnDelete.Text = "Törlés";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(448, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Bezár";
			// 
			// frmExpense
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(536, 400);
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.infoBar);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmExpense";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Jogcímek";
			this.Load += new System.EventHandler(this.frmExpense_Load);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region * frmExpense_Load *
		private void frmExpense_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Outside selection mode btnSelect stays hidden as the designer left it, although
				// SetButtons still toggles its Enabled state.
				if(m_IsSelected)
				{
					this.Text			= "Jogcím választás";
					infoBar.Text1		= "Jogcím választás";
					infoBar.Text2		= "Válasszon egy harmadik szintű jogcímet";
					btnSelect.Visible	= true;
				}
				// Guid.Empty matches no node key, so FillTree falls back to the first root node.
				FillTree(Guid.Empty);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region * FillTree *
		/// <summary>
		/// Újraépíti a fát (a csomópont Tag-je az uID), majd kiválasztja az ID-hez tartozó csomópontot.
		/// </summary>
		private void FillTree(Guid ID)
		{
			// Maps each registered uID string to its TreeNode; it is used for parent lookup during
			// the build and afterwards to find the node to reselect.
			Hashtable nodes = new Hashtable();
			// EndUpdate in the finally block restores redrawing even if the query throws midway.
			treeView.BeginUpdate();
			try
			{
				treeView.Nodes.Clear();
				// Parents come before their children because the rows are ordered by level.
				DataSet ds = SqlHelpers.RunSqlReturnDataSet("SELECT uID, uParentID, cName, DataLevel FROM Expense ORDER BY DataLevel, cName");
				if (ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
					{
						TreeNode node = new TreeNode(dr["cName"].ToString());
						node.Tag = dr["uID"].ToString();
						// For a root row uParentID is DBNull, whose ToString() is an empty string,
						// so no parent is found and the DataLevel check decides.
						TreeNode parent = (TreeNode)nodes[dr["uParentID"].ToString()];
						// A row whose parent was not registered and whose level is not 1 is
						// skipped and never registered. For example, an orphaned level-2 row
						// disappears, and its level-3 children then find no parent and vanish too.
						if (parent != null) parent.Nodes.Add(node);
						else if (Helpers.ConvertToInt(dr["DataLevel"].ToString()) == 1) treeView.Nodes.Add(node);
						else continue;
						// Registered only after being placed, so deeper rows later in the ordered
						// result can attach to it.
						nodes[node.Tag] = node;
					}
				}
				treeView.ExpandAll();
			}
			finally
			{
				treeView.EndUpdate();
			}

			TreeNode selected = (TreeNode)nodes[ID.ToString()];
			// Used after a delete or when ID is Guid.Empty; an empty tree leaves SelectedNode
			// null, and every button except Insert main group is disabled.
			if (selected == null && treeView.Nodes.Count > 0) selected = treeView.Nodes[0];
			treeView.SelectedNode = selected;
			// Called directly so the buttons match the rebuilt tree even when no node could be
			// selected.
			SetButtons();
		}
		#endregion

		#region * Selection *
		/// <summary>
		/// A kiválasztott csomópont szintje (1-3), 0 ha nincs kiválasztás.
		/// </summary>
		private int SelectedLevel()
		{
			// TreeNode.Level counts from zero, so a root gives 1 and a grandchild gives MAXLEVEL
			// (3).
			return treeView.SelectedNode == null ? 0 : treeView.SelectedNode.Level + 1;
		}

		private void SetButtons()
		{
			int level = SelectedLevel();
			// Example: at level 2 Select is off while Insert sub and Modify are on, and the child
			// would be level 3. At level 3 Select is on and Insert sub is off.
			btnSelect.Enabled		= level == MAXLEVEL;
			btnInsertSub.Enabled	= level > 0 && level < MAXLEVEL;
			btnModify.Enabled		= level > 0;
			// Only a leaf may go, so no entry is left without its parent.
			btnDelete.Enabled		= level > 0 && treeView.SelectedNode.Nodes.Count == 0;
		}

		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				// Copies the name into txtName so Modify edits the current name.
				if (treeView.SelectedNode != null) txtName.Text = treeView.SelectedNode.Text;
				SetButtons();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void treeView_DoubleClick(object sender, System.EventArgs e)
		{
			// btnSelect is enabled only at MAXLEVEL, so double-clicking a group node does nothing.
			if (m_IsSelected && btnSelect.Enabled) btnSelect_Click(null, null);
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Checked again because the double-click handler calls this with null arguments,
				// bypassing the button state.
				if (SelectedLevel() != MAXLEVEL) return;

				// The Tag holds the uID string set in FillTree. Setting DialogResult on the modal
				// form closes it.
				m_SelectedExpense	= new Guid(treeView.SelectedNode.Tag.ToString());
				this.DialogResult	= DialogResult.OK;
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region * Commands *
		/// <summary>
		/// Új jogcímet vesz fel a megadott szülő alá (főcsoportnál a szülő null).
		/// </summary>
		private void Insert(string parentID, int level)
		{
			if (!Helpers.CheckData(this)) return;

			// Generated here so FillTree can select the row just inserted.
			Guid ID = Guid.NewGuid();
			// Values bind to the ? placeholders in order; parentID is null for a top-level group.
			SqlHelpers.RunSql("INSERT INTO Expense (uID, uParentID, cName, DataLevel) VALUES (?, ?, ?, ?)", ID.ToString(), parentID, txtName.Text, level);
			FillTree(ID);
		}

		private void btnInsertMain_Click(object sender, System.EventArgs e)
		{
			try
			{
				Insert(null, 1);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		/// <summary>
		/// A kiválasztott főcsoport vagy alcsoport alá vesz fel egy szinttel mélyebb jogcímet.
		/// </summary>
		private void btnInsertSub_Click(object sender, System.EventArgs e)
		{
			try
			{
				int level = SelectedLevel();
				// A level-3 node cannot get children because the tree is capped at MAXLEVEL.
				if (level == 0 || level >= MAXLEVEL) return;

				// Example: with a level-2 node selected, the new row gets level 3 and that node's
				// uID as its parent.
				Insert(treeView.SelectedNode.Tag.ToString(), level + 1);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (SelectedLevel() == 0 || !Helpers.CheckData(this)) return;

				string ID = treeView.SelectedNode.Tag.ToString();
				SqlHelpers.RunSql("UPDATE Expense SET cName = ? WHERE uID = ?", txtName.Text, ID);
				// Rebuilt because ORDER BY cName can move the renamed node; the same uID is
				// reselected.
				FillTree(new Guid(ID));
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only a leaf is deleted, the same rule SetButtons applies to the button.
				if (SelectedLevel() == 0 || treeView.SelectedNode.Nodes.Count > 0) return;
				if (MessageBox.Show("Biztos, hogy törölni akarja a jogcímet ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

				SqlHelpers.RunSql("DELETE FROM Expense WHERE uID = ?", treeView.SelectedNode.Tag.ToString());
				// The deleted uID no longer exists, so selection moves to the first root.
				FillTree(Guid.Empty);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
	}
}
