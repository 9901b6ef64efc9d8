/*
 * One dialog edits either an agent (name and remark) or an agent level (name and maximum
 * commission). The choice comes from IsAgentLevel, which the caller sets before the form loads.
 * The constructor used decides between insert and update. Load reshapes the field set and, for an
 * update, fills it through RetrieveData. btnSave_Click validates the form and calls the matching
 * Agent insert or update with the same uID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Egy ügynök (Agent) vagy, IsAgentLevel esetén, egy ügynöki szint (AgentLevel) szerkesztése.
	/// </summary>
	public class frmAgentEdit : System.Windows.Forms.Form
	{
		#region Változók deklarálása
		private CashFlow.Windows.Controls.InfoBarLite infoBar;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private CashFlow.Windows.Controls.McTextBox txtMaxCommission;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// For a new record this Guid is created in the constructor and passed to Insert or
		/// InsertLevel as the key, so the caller can read the new record's ID back through
		/// CurrentID after an OK result.
		/// </summary>
		private System.Guid m_CurrentID;
		/// <summary>
		/// Igaz: új rekord felvitele, hamis: módosítás.
		/// </summary>
		private bool m_bNewEntity;
		/// <summary>
		/// Load reads this to lay out the fields, so it has to be set before the form is shown;
		/// RetrieveData and btnSave_Click read it again to pick the level or agent methods.
		/// </summary>
		private bool m_IsAgentLevel = false;
		#endregion

		#region Public Properties
		/// <summary>
		/// A szerkesztett ügynök vagy szint uID-je; új rekordnál a konstruktor adja.
		/// </summary>
		public System.Guid CurrentID
		{
			get { return m_CurrentID; }
			set { m_CurrentID = value; }
		}

		/// <summary>
		/// Igaz: ügynöki szint (név, max. jutalék), hamis: ügynök (név, megjegyzés). A Load olvassa.
		/// </summary>
		public bool IsAgentLevel
		{
			set { m_IsAgentLevel = value; }
		}
		#endregion

		/// <summary>
		/// Új ügynök vagy szint felvitele.
		/// </summary>
		public frmAgentEdit()
		{
			InitializeComponent();
			m_CurrentID = Guid.NewGuid();
			m_bNewEntity = true;
		}

		/// <summary>
		/// A megadott azonosítójú ügynök vagy szint módosítása.
		/// </summary>
		public frmAgentEdit(System.Guid ID)
		{
			InitializeComponent();
			m_CurrentID = ID;
			m_bNewEntity = false;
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
		/// <summary>
		/// txtRemark and txtMaxCommission sit at the same point, so label2 and that spot serve
		/// whichever one Load leaves visible; txtName starts with a 50-character limit here.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoBar = new CashFlow.Windows.Controls.InfoBarLite();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new CashFlow.Windows.Controls.McTextBox();
			this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
			this.txtMaxCommission = new CashFlow.Windows.Controls.McTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBar
			// 
			this.infoBar.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.infoBar.BackStyle = CashFlow.Windows.Controls.BackStyle.SolidColor;
			this.infoBar.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBar.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBar.Name = "infoBar";
			this.infoBar.Size = new System.Drawing.Size(384, 48);
			this.infoBar.TabIndex = 0;
			this.infoBar.TabStop = false;
			this.infoBar.Text1 = "Ügynök";
			this.infoBar.Text2 = "Ügynök adatainak megadása";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtRemark);
			this.groupBox1.Controls.Add(this.txtMaxCommission);
			this.groupBox1.Location = new System.Drawing.Point(8, 56);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(368, 88);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.Text = "Név :";
			// 
			// txtName
			// 
			this.txtName.AllowNull = false;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(116, 22);
			this.txtName.MaxLength = 50;
			this.txtName.Name = "txtName";
			this.txtName.NullErrorMessage = "A név megadása kötelező!";
			this.txtName.Size = new System.Drawing.Size(236, 20);
			this.txtName.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.Text = "Megjegyzés :";
			// 
			// txtRemark
			// 
			this.txtRemark.AllowNull = true;
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.Location = new System.Drawing.Point(116, 54);
			this.txtRemark.MaxLength = 255;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(236, 20);
			this.txtRemark.TabIndex = 1;
			// 
			// txtMaxCommission
			// 
			this.txtMaxCommission.AllowNull = true;
			this.txtMaxCommission.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtMaxCommission.Location = new System.Drawing.Point(116, 54);
			this.txtMaxCommission.MaxLength = 10;
			this.txtMaxCommission.Name = "txtMaxCommission";
			this.txtMaxCommission.NullErrorMessage = "A maximális jutalék megadása kötelező!";
			this.txtMaxCommission.Size = new System.Drawing.Size(80, 20);
			this.txtMaxCommission.TabIndex = 2;
			this.txtMaxCommission.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtMaxCommission.Validation = CashFlow.Windows.Controls.ValidationType.Double;
			this.txtMaxCommission.ValidCharSet = "0123456789,";
			this.txtMaxCommission.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(384, 48);
			this.panel1.TabIndex = 2;
			// 
			// btnSave
			// 
			this.btnSave.DefaultScheme = true;
			this.btnSave.Location = new System.Drawing.Point(224, 12);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Mentés";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(304, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Mégse";
			// 
			// frmAgentEdit
			// 
			this.AcceptButton = this.btnSave;
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 200);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAgentEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ügynök törzs";
			this.Load += new System.EventHandler(this.frmAgentEdit_Load);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region * frmAgentEdit_Load *
		private void frmAgentEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(m_IsAgentLevel)
				{
					this.Text					= "Ügynöki szint törzs";
					infoBar.Text1				= "Ügynöki szint";
					infoBar.Text2				= "Az ügynöki szint nevének és maximális jutalékának megadása";
					label2.Text					= "Max. jutalék (%) :";
					// Only the visible field of the two is required, since CheckData checks both.
					txtRemark.Visible			= false;
					txtMaxCommission.Visible	= true;
					txtMaxCommission.AllowNull	= false;
				}
				else
				{
					// Agent names may be up to 100 characters, while level names keep the
					// designer's limit of 50.
					txtName.MaxLength			= 100;
				}

				// Only an existing record is read back; a new one starts with empty fields and the
				// Guid made in the constructor.
				if(!m_bNewEntity) RetrieveData();

				// Puts the caret in the name field, the one required input in both layouts.
				txtName.Select();
			}
			catch (Exception ex)
			{
				// A failure here is shown, but the dialog stays open with whatever fields were set
				// before the exception.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region * RetrieveData *
		private void RetrieveData()
		{
			Agent cAgent = new Agent();
			// One Agent object serves both record kinds; the level flag picks the query.
			DataSet ds = m_IsAgentLevel ? cAgent.SelectLevelByID(m_CurrentID) : cAgent.SelectByID(m_CurrentID);

			// If no row matches the ID, the fields stay empty, and a later save still calls the
			// update method with that ID.
			if(ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				DataRow row = ds.Tables[0].Rows[0];
				txtName.Text = row["cName"].ToString();
				if(m_IsAgentLevel)
					txtMaxCommission.Text = row["nMaxCommission"].ToString();
				else
					txtRemark.Text = row["cRemark"].ToString();
			}
		}
		#endregion

		#region * btnSave_Click *
		/// <summary>
		/// Kötelező mezők ellenőrzése, majd mentés. Hiba esetén az ablak nyitva marad.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(!Helpers.CheckData(this)) return;

				Agent cAgent = new Agent();
				if(m_IsAgentLevel)
				{
					// The field's character set is digits and a comma, so a decimal value is typed
					// as, for example, 12,5 before this conversion.
					double maxCommission = Helpers.ConvertToDouble(txtMaxCommission.Text);
					// Level saves also pass the current user's name, but the agent saves below do
					// not.
					if(m_bNewEntity)
						cAgent.InsertLevel(m_CurrentID, txtName.Text, maxCommission, Helpers.actUser.UserName);
					else
						cAgent.UpdateLevel(m_CurrentID, txtName.Text, maxCommission, Helpers.actUser.UserName);
				}
				else
				{
					if(m_bNewEntity)
						cAgent.Insert(m_CurrentID, txtName.Text, txtRemark.Text);
					else
						cAgent.Update(m_CurrentID, txtName.Text, txtRemark.Text);
				}
				// Set only after the save: a refused save must leave the dialog open.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// This clears any result set before the exception, so the error message is
				// followed by the same open dialog rather than a close.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}
		#endregion
	}
}
