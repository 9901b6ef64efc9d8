/*
 * Edits commission base data for commission partners: a tree on the left lists each partner with
 * its sections, and the right side shows the selected section's name, background and other-cost
 * percentages and a table of its agents. Loading builds the tree from one joined query and lays
 * out an empty table. Selecting a tree node stores its tag in m_SelectedID, which the insert,
 * delete and save handlers then use as the partner or section key. Section fields are written when
 * a text box loses focus. Agent commission edits are flagged in a hidden column and written, after
 * a cap check per agent level, when the table loses focus.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;

using CashFlow.BusinessLogic;
using CashFlow.Windows.Controls;

using XPTable.Editors;
using XPTable.Events;
using XPTable.Models;
using XPTable.Renderers;

#endregion

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmCommissionData.
	/// </summary>
	public class frmCommissionData : System.Windows.Forms.Form
	{
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnDelete;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnCancel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		public System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Panel panel3;
		private CashFlow.Windows.Controls.InfoBarLite pHeader;
		private System.Windows.Forms.Panel panel4;
		private PinkieControls.ButtonXP btnAgentInsert;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private CashFlow.Windows.Controls.McTextBox txtBackgroundCond;
		private CashFlow.Windows.Controls.McTextBox txtOther;
		private PinkieControls.ButtonXP btnAgentDelete;
		private System.Windows.Forms.Panel panel5;
		private XPTable.Models.Table table;
		private System.ComponentModel.IContainer components;

		#region Global variables

		/// <summary>
		/// Tag of the selected tree node: a partner ID for a root node or a CommissionMain ID for a
		/// section node, and empty when nothing is selected. Handlers check for empty before
		/// building a Guid from it, and FillTreeView reselects the node with this tag after each
		/// rebuild.
		/// </summary>
		private string m_SelectedID		= string.Empty;

		/// <summary>
		/// True while FillTreeView clears and refills the nodes, so that treeView_AfterSelect
		/// ignores the selection events the rebuild raises.
		/// </summary>
		private bool m_Updating = false;

		#endregion

		#region Constructor

		public frmCommissionData()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCommissionData));
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDelete = new PinkieControls.ButtonXP();
			this.btnInsert = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.table = new XPTable.Models.Table();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnAgentDelete = new PinkieControls.ButtonXP();
			this.btnAgentInsert = new PinkieControls.ButtonXP();
			this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
			this.panel3 = new System.Windows.Forms.Panel();
			this.txtOther = new CashFlow.Windows.Controls.McTextBox();
			this.txtBackgroundCond = new CashFlow.Windows.Controls.McTextBox();
			this.txtName = new CashFlow.Windows.Controls.McTextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.treeView = new System.Windows.Forms.TreeView();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBarLite1
			// 
			this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
			this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleLeft;
			this.infoBarLite1.ImageOffsetX = 2;
			this.infoBarLite1.ImageOffsetY = 0;
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(712, 48);
			this.infoBarLite1.TabIndex = 1;
			this.infoBarLite1.TabStop = false;
			this.infoBarLite1.Text1 = "Jutalék alapadatok";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text1OffsetX = 0;
			this.infoBarLite1.Text1OffsetY = 0;
			this.infoBarLite1.Text2 = "Jutalék alapdatok rögzítése";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			this.infoBarLite1.Text2OffsetY = 0;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.Control;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnInsert);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 537);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(712, 53);
			this.panel1.TabIndex = 5;
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnDelete.DefaultScheme = true;
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDelete.Enabled = false;
			this.btnDelete.Hint = "";
			this.btnDelete.Location = new System.Drawing.Point(96, 14);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(72, 24);
			this.btnDelete.TabIndex = 5;
			this.btnDelete.Text = "Törlés";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnInsert.DefaultScheme = true;
			this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnInsert.Enabled = false;
			this.btnInsert.Hint = "";
			this.btnInsert.Location = new System.Drawing.Point(16, 14);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(72, 24);
			this.btnInsert.TabIndex = 4;
			this.btnInsert.Text = "Új szegmens";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(622, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Bezár";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel5);
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Controls.Add(this.pHeader);
			this.panel2.Controls.Add(this.panel3);
			this.panel2.Controls.Add(this.splitter1);
			this.panel2.Controls.Add(this.treeView);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(712, 489);
			this.panel2.TabIndex = 6;
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.table);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(252, 192);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(460, 257);
			this.panel5.TabIndex = 7;
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.CustomEditKey = System.Windows.Forms.Keys.Return;
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.EditStartAction = XPTable.Editors.EditStartAction.CustomKey;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.table.Location = new System.Drawing.Point(0, 0);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(460, 257);
			this.table.TabIndex = 4;
			this.table.EditingStopped += new XPTable.Events.CellEditEventHandler(this.table_EditingStopped);
			this.table.Leave += new System.EventHandler(this.table_Leave);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.btnAgentDelete);
			this.panel4.Controls.Add(this.btnAgentInsert);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(252, 449);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(460, 40);
			this.panel4.TabIndex = 6;
			// 
			// btnAgentDelete
			// 
			this.btnAgentDelete.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnAgentDelete.DefaultScheme = true;
			this.btnAgentDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAgentDelete.Enabled = false;
			this.btnAgentDelete.Hint = "";
			this.btnAgentDelete.Location = new System.Drawing.Point(96, 8);
			this.btnAgentDelete.Name = "btnAgentDelete";
			this.btnAgentDelete.Size = new System.Drawing.Size(72, 24);
			this.btnAgentDelete.TabIndex = 7;
			this.btnAgentDelete.Text = "Törlés";
			this.btnAgentDelete.Click += new System.EventHandler(this.btnAgentDelete_Click);
			// 
			// btnAgentInsert
			// 
			this.btnAgentInsert.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnAgentInsert.DefaultScheme = true;
			this.btnAgentInsert.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAgentInsert.Enabled = false;
			this.btnAgentInsert.Hint = "";
			this.btnAgentInsert.Location = new System.Drawing.Point(16, 8);
			this.btnAgentInsert.Name = "btnAgentInsert";
			this.btnAgentInsert.Size = new System.Drawing.Size(72, 24);
			this.btnAgentInsert.TabIndex = 6;
			this.btnAgentInsert.Text = "Új ügynök";
			this.btnAgentInsert.Click += new System.EventHandler(this.btnAgentInsert_Click);
			// 
			// pHeader
			// 
			this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
			this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pHeader.GradientEndColor = System.Drawing.Color.White;
			this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
			this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleLeft;
			this.pHeader.ImageOffsetX = 2;
			this.pHeader.ImageOffsetY = 0;
			this.pHeader.Location = new System.Drawing.Point(252, 144);
			this.pHeader.Name = "pHeader";
			this.pHeader.Size = new System.Drawing.Size(460, 48);
			this.pHeader.TabIndex = 5;
			this.pHeader.TabStop = false;
			this.pHeader.Text1 = "Ügynökök rögzítése szegmenshez";
			this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text1OffsetX = 0;
			this.pHeader.Text1OffsetY = 0;
			this.pHeader.Text2 = "Új elem felvétele, illetve meglévő elem módosítása";
			this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text2OffsetX = 20;
			this.pHeader.Text2OffsetY = 0;
			// 
			// panel3
			// 
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel3.Controls.Add(this.txtOther);
			this.panel3.Controls.Add(this.txtBackgroundCond);
			this.panel3.Controls.Add(this.txtName);
			this.panel3.Controls.Add(this.label3);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(252, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(460, 144);
			this.panel3.TabIndex = 4;
			// 
			// txtOther
			// 
			this.txtOther.AllowNull = true;
			this.txtOther.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOther.Enabled = false;
			this.txtOther.InvalidCharSet = "";
			this.txtOther.Location = new System.Drawing.Point(136, 98);
			this.txtOther.Name = "txtOther";
			this.txtOther.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtOther.Size = new System.Drawing.Size(112, 20);
			this.txtOther.TabIndex = 13;
			this.txtOther.Text = "";
			this.txtOther.Validation = CashFlow.Windows.Controls.ValidationType.Mask;
			this.txtOther.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtOther.ValidationMask = "";
			this.txtOther.ValidCharSet = "-0123456789";
			this.txtOther.Leave += new System.EventHandler(this.txtOther_Leave);
			// 
			// txtBackgroundCond
			// 
			this.txtBackgroundCond.AllowNull = true;
			this.txtBackgroundCond.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBackgroundCond.Enabled = false;
			this.txtBackgroundCond.InvalidCharSet = "";
			this.txtBackgroundCond.Location = new System.Drawing.Point(136, 58);
			this.txtBackgroundCond.Name = "txtBackgroundCond";
			this.txtBackgroundCond.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBackgroundCond.Size = new System.Drawing.Size(112, 20);
			this.txtBackgroundCond.TabIndex = 12;
			this.txtBackgroundCond.Text = "";
			this.txtBackgroundCond.Validation = CashFlow.Windows.Controls.ValidationType.Mask;
			this.txtBackgroundCond.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBackgroundCond.ValidationMask = "";
			this.txtBackgroundCond.ValidCharSet = "-0123456789";
			this.txtBackgroundCond.Leave += new System.EventHandler(this.txtBackgroundCond_Leave);
			// 
			// txtName
			// 
			this.txtName.AllowNull = true;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Enabled = false;
			this.txtName.InvalidCharSet = "";
			this.txtName.Location = new System.Drawing.Point(136, 18);
			this.txtName.Name = "txtName";
			this.txtName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtName.Size = new System.Drawing.Size(288, 20);
			this.txtName.TabIndex = 4;
			this.txtName.Text = "";
			this.txtName.Validation = CashFlow.Windows.Controls.ValidationType.Text;
			this.txtName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtName.ValidationMask = "";
			this.txtName.ValidCharSet = "";
			this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 100);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "Egyéb költségek (%):";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 60);
			this.label2.Name = "label2";
			this.label2.TabIndex = 1;
			this.label2.Text = "Háttérkondi (%):";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 20);
			this.label1.Name = "label1";
			this.label1.TabIndex = 0;
			this.label1.Text = "Szegmens neve:";
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(248, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 489);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// treeView
			// 
			this.treeView.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.treeView.HideSelection = false;
			this.treeView.ImageList = this.imgList;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(248, 489);
			this.treeView.TabIndex = 1;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			// 
			// imgList
			// 
			this.imgList.ImageSize = new System.Drawing.Size(16, 16);
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmCommissionData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(712, 590);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCommissionData";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Jutalék alapadatok";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCommissionData_Closing);
			this.Load += new System.EventHandler(this.frmCommissionData_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form Load

		/// <summary>
		/// Builds the tree first, then calls FillTable with Guid.Empty so the table has its columns
		/// before any section is chosen.
		/// </summary>
		private void frmCommissionData_Load(object sender, System.EventArgs e)
		{
			//Initialize Contragent TreeView
			FillTreeView();
			//Initialize table (Agent)
			FillTable(Guid.Empty);
		}

		#endregion

		#region Helper functions

		/// <summary>
		/// Scans only the children of the first root node and returns the index of the one whose
		/// tag equals parent_id, or -1. It needs at least one root node, because Nodes[0] throws on
		/// an empty tree.
		/// </summary>
		private int GetParentNod(string parent_id)
		{
			int res = -1;
			for (int i = 0; i < this.treeView.Nodes[0].Nodes.Count; i ++)
				if (this.treeView.Nodes[0].Nodes[i].Tag.ToString() == parent_id.ToString())
				{
					res = i;
					break;
				}
			return res;
		}

		/// <summary>
		/// Searches two levels, each root and its direct children, and returns null when no tag
		/// matches. A match among children ends only the inner loop, so the outer loop keeps
		/// scanning later roots.
		/// </summary>
		private System.Windows.Forms.TreeNode GetNodeByID(string node_id)
		{
			System.Windows.Forms.TreeNode n = null;
			for (int i = 0; i < this.treeView.Nodes.Count; i ++)
			{
				if (this.treeView.Nodes[i].Tag.ToString() == node_id)
				{
					n = this.treeView.Nodes[i];
					break;
				}
				for (int j = 0; j < this.treeView.Nodes[i].Nodes.Count; j ++)
					if (this.treeView.Nodes[i].Nodes[j].Tag.ToString() == node_id)
					{
						n = this.treeView.Nodes[i].Nodes[j];
						break;
					}
			}
			return n;
		}

		/// <summary>
		/// Returns 1 for a root, 2 for a child, 3 for a grandchild and 0 for anything deeper.
		/// </summary>
		private int GetNodeDeepth(System.Windows.Forms.TreeNode node)
		{
			int res = 0;
			if (node.Parent == null)
				res = 1;
			else
				if (node.Parent.Parent == null)
					res = 2;
				else
					if (node.Parent.Parent.Parent == null)
						res = 3;

			return res;
		}

		/// <summary>
		/// Fill Contragent TreeView
		/// </summary>
		private void FillTreeView()
		{
			try
			{
				DataSet ds = new DataSet();

				string sSQL		= string.Empty;
				string actPartner = string.Empty;
				System.Windows.Forms.TreeNode actNode = null;

				// Set before the rebuild so the AfterSelect events raised by Clear and Add are
				// ignored. The finally block resets it even if the query fails.
				m_Updating = true;

				this.treeView.BeginUpdate();
				try
				{
					this.treeView.Nodes.Clear();

					// The left joins keep partners that have no sections, as one row with a null
					// section ID. Ordering by partner name keeps each partner's rows together,
					// which the grouping loop below relies on.
					sSQL = @"SELECT P.uID as uPartnerID, P.cName, C.uID, C.uSectionID, S.cName as cSectionName
							FROM (Partner P
							LEFT JOIN CommissionMain C ON C.uPartnerID = P.uID)
							LEFT JOIN Sections S ON S.uID = C.uSectionID
							WHERE P.bIsCommission = 'True'
							ORDER BY P.cName, S.cName";

					ds = SqlHelpers.RunSqlReturnDataSet(sSQL);

					//Fill TreeView
					if (ds.Tables.Count > 0)
					{
						for (int i = 0; i < ds.Tables[0].Rows.Count; i ++)
						{
							DataRow r = ds.Tables[0].Rows[i];

							//If Partner's node is changed the create new element
							if (actPartner != r["uPartnerID"].ToString())
							{
								System.Windows.Forms.TreeNode nn = new System.Windows.Forms.TreeNode(r["cName"].ToString());
								nn.Tag = r["uPartnerID"].ToString();
								nn.ImageIndex = 0;
								nn.SelectedImageIndex = 0;
								this.treeView.Nodes.Add(nn);
		
								//Save actual Partner ID
								actPartner = r["uPartnerID"].ToString();

								//Save actual node
								actNode = nn;
						
								// A null uID from the left join converts to an empty string, so a
								// partner without sections gets no child node.
								if (r["uID"].ToString() != "")
								{
									System.Windows.Forms.TreeNode nnSub = new System.Windows.Forms.TreeNode(r["cSectionName"].ToString());
									nnSub.Tag = r["uID"].ToString();
									nnSub.ImageIndex = 1;
									nnSub.SelectedImageIndex = 1;
									actNode.Nodes.Add(nnSub);
								}
							}
							else
							{
								// A later row for the same partner always comes from a matched
								// CommissionMain row. An unmatched partner yields only its single
								// row, so this row is always a section.
								System.Windows.Forms.TreeNode nnSub = new System.Windows.Forms.TreeNode(r["cSectionName"].ToString());
								nnSub.Tag = r["uID"].ToString();
								nnSub.ImageIndex = 1;
								nnSub.SelectedImageIndex = 1;
								actNode.Nodes.Add(nnSub);
							}
						}

						//Expand all node
						this.treeView.ExpandAll();
					}
				}
				finally
				{
					m_Updating = false;
						
					this.treeView.EndUpdate();
				}

				// Setting SelectedNode fires AfterSelect now that m_Updating is false, which
				// reloads the fields and table for the reselected node. If the ID is gone,
				// GetNodeByID returns null and nothing is selected.
				if (m_SelectedID != "")
					this.treeView.SelectedNode = GetNodeByID(m_SelectedID);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Hiba lépett fel az adatok feltöltése során.",ex);
			}
		}

		/// <summary>
		/// Initialize Table
		/// </summary>
		private void FillTable(Guid ID)
		{
			try
			{
				this.table.BeginUpdate();

				try 
				{
					// The columns are rebuilt on every call. Their order is fixed: cell 0 holds
					// the agent row ID, cell 1 an edited flag, and cell 4 the commission, and the
					// table handlers read cells by these indexes.
					XPTable.Models.TextColumn IDColumn		= new XPTable.Models.TextColumn();
					IDColumn.Text							= "ID";
					IDColumn.Editable						= false;
					IDColumn.Visible						= false;

					// Hidden flag column. Rows start as "False", table_EditingStopped sets "True",
					// and table_Leave saves only the rows marked "True".
					XPTable.Models.TextColumn IDColumn2		= new XPTable.Models.TextColumn();
					IDColumn2.Text							= "ID";
					IDColumn2.Editable						= false;
					IDColumn2.Visible						= false;

					XPTable.Models.TextColumn LevelNameColumn		= new XPTable.Models.TextColumn();
					LevelNameColumn.Text							= "Ügynöki szint";
					LevelNameColumn.Editable						= false;
					LevelNameColumn.Width							= 170;

					XPTable.Models.TextColumn AgentNameColumn		= new XPTable.Models.TextColumn();
					AgentNameColumn.Text							= "Ügynök neve";
					AgentNameColumn.Editable						= false;
					AgentNameColumn.Width							= 170;

					// The editor keeps values between 0 and 100. The tighter per-level cap is
					// checked only in table_Leave.
					XPTable.Models.NumberColumn CommissionColumn	= new XPTable.Models.NumberColumn();
					CommissionColumn.Text							= "Jutalék";
					CommissionColumn.Editable						= true;
					CommissionColumn.Minimum						= 0;
					CommissionColumn.Maximum						= 100;
					CommissionColumn.ShowUpDownButtons              = true;
					CommissionColumn.Width							= 100;
					CommissionColumn.Alignment						= XPTable.Models.ColumnAlignment.Right;

					this.table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] {IDColumn, IDColumn2, LevelNameColumn, AgentNameColumn, CommissionColumn});
			
					CashFlow.BusinessLogic.Commission com	= new CashFlow.BusinessLogic.Commission();
					// Each returned row repeats the section's fields next to one agent's data, so
					// the first row is enough to fill the text boxes.
					DataSet ds = com.GetCommissionMainItem(ID);

					//Fill table
					XPTable.Models.TableModel myTab = new XPTable.Models.TableModel();
					XPTable.Models.Row myRow = new XPTable.Models.Row();

					//Adatok alapbeállítása
					if (ds.Tables.Count > 0)
					{
						// With no rows the text boxes keep their contents. treeView_AfterSelect
						// clears them before calling here.
						if (ds.Tables[0].Rows.Count > 0)
						{
							this.txtName.Text			= ds.Tables[0].Rows[0]["cSectionName"].ToString();
							this.txtBackgroundCond.Text	= ds.Tables[0].Rows[0]["nBackgroundCond"].ToString();
							this.txtOther.Text			= ds.Tables[0].Rows[0]["nOtherCost"].ToString();
						}

						for (int i = 0; i < ds.Tables[0].Rows.Count; i ++)
						{
							// Rows with a null agent uID add no table row, though the first row's
							// section fields were still read above.
							if (ds.Tables[0].Rows[i]["uID"].ToString() != "")
							{
								XPTable.Models.Cell[] c = {	new XPTable.Models.Cell(ds.Tables[0].Rows[i]["uID"].ToString())													,
															new XPTable.Models.Cell("False")																				,
															new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cAgentLevelName"].ToString())										,
															new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cAgentName"].ToString())															,
															new XPTable.Models.Cell(Helpers.ConvertToDouble(ds.Tables[0].Rows[i]["nCommission"].ToString()))			};
								
								myRow = new XPTable.Models.Row(c);
								myTab.Rows.Add(myRow);
							}
						}
					}

					//Add data to table
					this.table.TableModel = myTab;

					//HeaderStyle
					this.table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();

					//RowHeight increase
					this.table.TableModel.RowHeight += 3;
				}
				finally 
				{
					// In a finally block so a failed load still ends the table update.
					this.table.EndUpdate();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Hiba lépett fel az adatok beltöltése során.",ex);
			}
		}
		#endregion

		#region TreeView event handlers

		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				// Skips events raised while FillTreeView rebuilds the nodes.
				if (m_Updating) return;

				CashFlow.BusinessLogic.Commission com = new CashFlow.BusinessLogic.Commission();

				//Set button state
				this.btnInsert.Enabled		= false;			//New Section
				// Everything is disabled and cleared first, so each branch below enables only what
				// fits the node type.
				this.btnDelete.Enabled		= false;			//Delete Section
				this.btnAgentInsert.Enabled	= false;
				this.btnAgentDelete.Enabled	= false;
				this.txtName.Enabled		= false;
				this.txtBackgroundCond.Enabled = false;
				this.txtOther.Enabled		= false;

				this.txtName.Text			= "";
				this.txtBackgroundCond.Text	= "";
				this.txtOther.Text			= "";

				//Global selected ID clear
				m_SelectedID					= "";

				//Node selecting
				System.Windows.Forms.TreeNode TNode = e.Node;
			
				if (TNode != null)
				{
					//Saved selected ID
					m_SelectedID = this.treeView.SelectedNode.Tag.ToString();

					// A root node is a partner: only adding a section makes sense, and the agent
					// table is emptied. A child node is a section, and its tag, a CommissionMain
					// ID, drives the editing controls and the table.
					if (TNode.Parent == null)
					{
						this.btnInsert.Enabled			= true;			//New Section
						
						//Table clear
						FillTable(System.Guid.Empty);
					}
					else
					{
						//Others comission data
						this.btnAgentInsert.Enabled		= true;
						this.btnAgentDelete.Enabled		= true;

						this.txtName.Enabled		= true;
						this.txtBackgroundCond.Enabled = true;
						this.txtOther.Enabled		= true;
						this.btnDelete.Enabled		= true;			//Delete Section

						FillTable(new Guid(m_SelectedID));
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#endregion
		#region Insert button handlers (Section)
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The button is enabled only for root nodes, so here m_SelectedID is a partner ID.
				if (m_SelectedID == "")
				{
					System.Windows.Forms.MessageBox.Show("Kérem válasszon ki partnert.", "Figyelmeztetés", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return;
				}

				//Start select section form
				frmActionsTypeSelect frmSelect = new frmActionsTypeSelect();
				frmSelect.IsSelectedMode = true;
				frmSelect.Sections	= true;

				DialogResult res = frmSelect.ShowDialog();
				if (res == System.Windows.Forms.DialogResult.OK)
				{
					CashFlow.BusinessLogic.Commission com = new CashFlow.BusinessLogic.Commission();

					// Rejects a section already linked to this partner.
					if (com.GetSectionsExists(new Guid(m_SelectedID), frmSelect.SelectedItem))
					{
						System.Windows.Forms.MessageBox.Show("A partnerhez előzőleg már rögzítették a szegmenst!", "Figyelmeztetés", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
						return;
					}

					//Save Commission main data
					com.SaveCommissionMain(System.Guid.Empty, new Guid(m_SelectedID), frmSelect.SelectedItem, "", 0, 0, Helpers.actUser.UserName);

					//Refresh tree
					FillTreeView();
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
		#region Delete (Section)


		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_SelectedID == "")
				{
					System.Windows.Forms.MessageBox.Show("Kérem válasszon ki szegmenst.", "Figyelmeztetés", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return;
				}

				//Send user message
				if (System.Windows.Forms.MessageBox.Show("Biztos szeretné törölni a kiválasztott szegmenst?", "Kérdés",
					System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

				CashFlow.BusinessLogic.Commission com = new CashFlow.BusinessLogic.Commission();

				com.DeleteCommissionMain(new Guid(m_SelectedID));

				// Moves the stored ID to the parent partner so the rebuild reselects the partner
				// instead of the deleted section.
				if (treeView.SelectedNode.Parent != null)
					m_SelectedID = this.treeView.SelectedNode.Parent.Tag.ToString();

				//Refresh tree
				FillTreeView();
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#endregion
		#region Save/Delete (Section)

		/// <summary>
		/// Save section data
		/// </summary>
		private void SaveSectionData()
		{
			try
			{
				if (m_SelectedID == "")
				{
					System.Windows.Forms.MessageBox.Show("Kérem válasszon ki szegmens.", "Figyelmeztetés", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return;
				}

				double BackgroundCond	= 0;
				double Other			= 0;

				// An empty box counts as 0. The boxes accept only digits and '-', and text that
				// still does not parse, such as a lone "-", throws and is reported by the catch.
				if (this.txtBackgroundCond.Text != "") BackgroundCond	= double.Parse(this.txtBackgroundCond.Text);
				if (this.txtOther.Text != "")		   Other			= double.Parse(this.txtOther.Text);

				CashFlow.BusinessLogic.Commission com = new CashFlow.BusinessLogic.Commission();
				// An existing ID with Guid.Empty for partner and section updates the name and both
				// percentages of the current section.
				Guid newID = com.SaveCommissionMain(new Guid(m_SelectedID), System.Guid.Empty, System.Guid.Empty, this.txtName.Text, BackgroundCond, Other, Helpers.actUser.UserName);
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#endregion
		#region Textbox events (Commission)

		/// <summary>
		/// Each of the three Leave handlers saves all the section fields, so leaving any box writes
		/// the whole section.
		/// </summary>
		private void txtName_Leave(object sender, System.EventArgs e)
		{
			//Save section data
			SaveSectionData();
		}

		private void txtBackgroundCond_Leave(object sender, System.EventArgs e)
		{
			//Save section data
			SaveSectionData();
		}

		private void txtOther_Leave(object sender, System.EventArgs e)
		{
			//Save section data
			SaveSectionData();
		}

		#endregion
		#region Insert button handlers (Agent)

		private void btnAgentInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_SelectedID == "")
				{
					System.Windows.Forms.MessageBox.Show("Kérem válasszon ki szegmenst.", "Figyelmeztetés", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return;
				}

				//First select agent level
				frmAgentSelect frmSelect = new frmAgentSelect();
				// The first dialog, in agent-level mode, picks the level; the second picks the
				// agent.
				frmSelect.IsSelectedMode = true;
				frmSelect.IsAgentLevel	 = true;

				DialogResult res = frmSelect.ShowDialog();
				if (res == System.Windows.Forms.DialogResult.OK)
				{
					//Select agent data
					frmAgentSelect frmAgentSelect = new frmAgentSelect();
					frmAgentSelect.IsSelectedMode = true;

					res = frmAgentSelect.ShowDialog();
					if (res == System.Windows.Forms.DialogResult.OK)
					{
						CashFlow.BusinessLogic.Commission com = new CashFlow.BusinessLogic.Commission();

						// Rejects an agent already attached to this section.
						if (com.GetAgentExists(new Guid(m_SelectedID), frmAgentSelect.SelectedItem))
						{
							System.Windows.Forms.MessageBox.Show("A szegmenshez előzőleg már rögzítették az ügynököt!", "Figyelmeztetés", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
							return;
						}

						// Guid.Empty creates a new agent row for the section, level and agent with
						// commission 0. The table is then reloaded so the row appears with its new
						// ID.
						com.SaveAgentData(System.Guid.Empty, new Guid(m_SelectedID), frmSelect.SelectedItem, frmAgentSelect.SelectedItem, 0, Helpers.actUser.UserName);
						FillTable(new Guid(m_SelectedID));
					}
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#endregion
		#region Delete (Agent)

		private void btnAgentDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Reads the ID of the agent row selected in the table; Guid.Empty means no row is
				// selected.
				Guid selectedID = Helpers.GetSelectedID(this.table);
				if (selectedID == Guid.Empty)
				{
					System.Windows.Forms.MessageBox.Show("Kérem válasszon ki ügynököt.", "Figyelmeztetés", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return;
				}

				//Send user message
				if (System.Windows.Forms.MessageBox.Show("Biztos szeretné törölni a kiválasztott ügynököt?", "Kérdés",
					System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) return;

				CashFlow.BusinessLogic.Commission com = new CashFlow.BusinessLogic.Commission();
				com.DeleteCommissionAgent(selectedID);

				//FillTable
				FillTable(new Guid(m_SelectedID));
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
		#region Table Edit

		private void table_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
		{
			try
			{
				XPTable.Models.Row myRow		= new XPTable.Models.Row();
				XPTable.Models.TableModel myTab	= new XPTable.Models.TableModel();
				myTab							= this.table.TableModel;
				// Treats the first selected row as the edited one and marks it so table_Leave will
				// save it.
				myRow							= myTab.Rows[this.table.SelectedIndicies[0]];
				myRow.Cells[1].Text				= "True";
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void table_Leave(object sender, System.EventArgs e)
		{
			//Save comission data
			try
			{
				CashFlow.BusinessLogic.Commission com = new CashFlow.BusinessLogic.Commission();

				// Every row of the table is checked, so edits made on rows that are no longer
				// selected are saved too.
				for (int r = 0; r < this.table.TableModel.Rows.Count; r ++)
				{
					XPTable.Models.Row actRow = this.table.TableModel.Rows[r];

					// Every row is checked, so edits made in earlier rows are saved even if
					// another row is now selected.
					if (actRow.Cells[1].Text == "False")
						continue;

					Guid selectedID = new Guid(actRow.Cells[0].Text);

					// The cell's Data holds the number the editor stored, converted through a
					// string into a double.
					double Commission = Helpers.ConvertToDouble(Convert.ToString(actRow.Cells[4].Data));

					//Get agentLevel ID
					string AgentLevelID	= Helpers.SQLOneValue("uAgentLevelID", "CommissionAgent", "uID = " + Helpers.SQLstr(selectedID.ToString()));
					// Sums the commissions of the other agents in the same section and agent
					// level, leaving out this row.
					double MaxCommission= Helpers.ConvertToDouble(Helpers.SQLOneValue("SUM(nCommission)", "CommissionAgent", "uCommissionMainID = " + Helpers.SQLstr(this.m_SelectedID) + " AND uAgentLevelID = " + Helpers.SQLstr(AgentLevelID) + " AND uID <> " + Helpers.SQLstr(selectedID.ToString())));
					double seged	= Helpers.ConvertToDouble(Helpers.SQLOneValue("nMaxCommission", "AgentLevel", "uID = " + Helpers.SQLstr(AgentLevelID)));

					// The cap applies to the level's total. For example, with others at 30 and a
					// cap of 50, entering 25 gives 55 and is refused, while 20 gives 50 and is
					// saved.
					if ((MaxCommission + Commission) > seged)
					{
						string strUzenet = "A megadott érték túllépi az ügynöki szintnél beállított (" + seged.ToString() + ")\nmaximális jutalék százalékot!\nAz érték nem kerül elmentésre, kérem javítsa az összeget!";

						//Send message to User
						System.Windows.Forms.MessageBox.Show(strUzenet, "Figyelmeztetés", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

						//Set value (0)
						XPTable.Models.Row myRow		= new XPTable.Models.Row();
						XPTable.Models.TableModel myTab	= new XPTable.Models.TableModel();
						myTab							= this.table.TableModel;
						myRow							= myTab.Rows[r];
						// Only the displayed value is reset; the stored record keeps its earlier
						// commission. The flag stays "True", so the row is checked again on the
						// next Leave.
						myRow.Cells[4].Text				= "0";
						continue;
					}

					
					// The flag is not reset after saving, so this row is written again on each
					// later Leave until FillTable rebuilds the table.
					com.SaveAgentData(selectedID, System.Guid.Empty, System.Guid.Empty, System.Guid.Empty, Commission,  Helpers.actUser.UserName);
				}
				
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#endregion

		private void frmCommissionData_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Moving focus to the tree raises Leave on a focused text box or table, so pending
			// section or commission edits are saved before the form closes.
			this.treeView.Focus();
		}

	}
}
