/*
 * A Windows Forms dialog that edits a single name column in one of five lookup tables. The caller
 * picks the table by setting at most one of Classing, ActionsPeriod, Sections or AgentLevel; with
 * none set it works on ActionsType, and if several are true the first in that order wins. The
 * caller also sets NewData and CurrentID before showing the form. On load the captions follow the
 * flag and an existing row's name is read by uID. On save, required fields are checked and
 * duplicate names are rejected, then the row is inserted under a fresh Guid or updated by uID.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using CashFlow.Windows.Controls;
using CashFlow.BusinessLogic;
using System.Data.SqlClient;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmActionsTypeEdit.
	/// </summary>
	public class frmActionsTypeEdit : System.Windows.Forms.Form
	{

		#region Private variables
        /// <summary>
        /// Key of the row being edited; SaveData replaces it with a new Guid when inserting, so the
        /// caller can read the new row's key from CurrentID after an OK result.
        /// </summary>
        private Guid        m_CurrentID = new Guid();

		#endregion
		private System.Windows.Forms.Panel panel2;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnSave;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private CashFlow.Windows.Controls.McTextBox txtActions;

		#region Public Properties
		/// <summary>
		/// Azonosító
		/// </summary>
		public Guid CurrentID
		{
			get{return m_CurrentID;}
			set{m_CurrentID = value;}
		}
		/// <summary>
		///Új adatrögzítés
		/// </summary>
		public bool NewData
		{
			// Defaults to true, so unless the caller sets false the form skips loading and
			// SaveData inserts rather than updates.
			set{m_NewData = value;}
		}
		/// <summary>
		/// Termékbesorolás az akción belül
		/// </summary>
		public bool Classing
		{
			set{m_Classing = value;}
		}
		#endregion
		/// <summary>
		/// These flags are only read in Load, SaveData and btnSave_Click, so they must be set
		/// before the form is shown.
		/// </summary>
		private bool m_Classing		= false;
		/// <summary>
		/// Akciós időszak
		/// </summary>
		public bool ActionsPeriod
		{
			set{m_ActionsPeriod = value;}
		}
		private bool m_ActionsPeriod = false;
		/// <summary>
		/// Szegmensek
		/// </summary>
		public bool Sections
		{
			set{m_Sections	= value;}
		}
		/// <summary>
		/// Ügynöki szintek
		/// </summary>
		public bool AgentLevel
		{
			set{m_AgentLevel = value;}
		}
		private bool m_Sections		= false;
		private bool m_AgentLevel	= false;
		#region private variables
		private bool			m_NewData    = true;
		#endregion
        private CashFlow.Windows.Controls.InfoBarLite infoBar;
        private System.ComponentModel.Container components = null;

		public frmActionsTypeEdit()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmActionsTypeEdit));
            this.infoBar = new CashFlow.Windows.Controls.InfoBarLite();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new PinkieControls.ButtonXP();
            this.btnSave = new PinkieControls.ButtonXP();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtActions = new CashFlow.Windows.Controls.McTextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoBar
            // 
            this.infoBar.BackColor = System.Drawing.Color.FromArgb(((byte)(216)), ((byte)(228)), ((byte)(248)));
            this.infoBar.BackStyle = CashFlow.Windows.Controls.BackStyle.Normal;
            this.infoBar.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.infoBar.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.infoBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoBar.GradientEndColor = System.Drawing.Color.White;
            this.infoBar.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.infoBar.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.infoBar.Image = ((System.Drawing.Image)(resources.GetObject("infoBar.Image")));
            this.infoBar.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleRight;
            this.infoBar.ImageOffsetX = 2;
            this.infoBar.ImageOffsetY = 0;
            this.infoBar.Location = new System.Drawing.Point(0, 0);
            this.infoBar.Name = "infoBar";
            this.infoBar.Size = new System.Drawing.Size(416, 48);
            this.infoBar.TabIndex = 0;
            this.infoBar.TabStop = false;
            this.infoBar.Text1 = "Akció típus törzs";
            this.infoBar.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.infoBar.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBar.Text1OffsetX = 0;
            this.infoBar.Text1OffsetY = 0;
            this.infoBar.Text2 = "Akció típusok karbantartása";
            this.infoBar.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.infoBar.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBar.Text2OffsetX = 20;
            this.infoBar.Text2OffsetY = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 126);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(416, 48);
            this.panel2.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(236)), ((byte)(233)), ((byte)(216)));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(332, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Bezár";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(236)), ((byte)(233)), ((byte)(216)));
            this.btnSave.DefaultScheme = true;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Hint = "";
            this.btnSave.Location = new System.Drawing.Point(244, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 24);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Mentés";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtActions);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 48);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(416, 78);
            this.panel1.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Megnevezés";
            // 
            // txtActions
            // 
            this.txtActions.AllowNull = false;
            this.txtActions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtActions.InvalidCharSet = "";
            this.txtActions.Location = new System.Drawing.Point(80, 16);
            this.txtActions.MaxLength = 50;
            this.txtActions.Multiline = true;
            this.txtActions.Name = "txtActions";
            this.txtActions.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtActions.Size = new System.Drawing.Size(312, 40);
            this.txtActions.TabIndex = 1;
            this.txtActions.Text = "";
            this.txtActions.Validation = CashFlow.Windows.Controls.ValidationType.None;
            this.txtActions.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtActions.ValidationMask = "";
            this.txtActions.ValidCharSet = "";
            // 
            // frmActionsTypeEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(416, 174);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.infoBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmActionsTypeEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Akció típus";
            this.Load += new System.EventHandler(this.frmActionsTypeEdit_Load);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion
		#region Methods
		/// <summary>
		/// Betöltés
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmActionsTypeEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Without a flag the designer captions for action types remain.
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
				// Only an existing record has a row to read; Select gives the text box focus for
				// editing.
				if(!m_NewData)
				{
					RetrieveData();
					txtActions.Select();	
				}
                Settings sett = new Settings();
                // When the ProgramType setting is "WareHouse" saving is switched off; Cancel still
                // closes the dialog.
                if (sett.ReadInvoiceSetting("ProgramType") == "WareHouse") btnSave.Enabled = false;
			
			}
			catch(Exception ex)
			{
				// Load errors are shown but not rethrown, so the dialog still opens, possibly with
				// an empty name.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}

		}
		/// <summary>
		/// Adatok betöltése
		/// </summary>
		private void RetrieveData()
		{
			try
			{
				DataSet dsYears = new DataSet();
				string TableName = "";
				string ActionsName = "";
				// Same table and column mapping as in SaveData and btnSave_Click; all three must
				// change together.
				if(m_Classing)
				{
					TableName	= "Classing";
					ActionsName = "cName";
				}
				else if(m_ActionsPeriod)
				{
					TableName	= "ActionsPeriod";
					ActionsName = "cName";
				}
				else if(m_Sections)
				{
					TableName	= "Sections";
					ActionsName = "cName";
				}
				else if(m_AgentLevel)
				{
					TableName	= "AgentLevel";
					ActionsName = "cName";
				}
				else
				{
					TableName	= "ActionsType";
					ActionsName = "cActionsName";
				}
				// Table and column names come only from the fixed choices above; the key value
				// goes through Helpers.SQLstr.
				string sSql		= " SELECT " + ActionsName + " FROM " + TableName + " WHERE uID = " + Helpers.SQLstr(m_CurrentID.ToString());
				dsYears = SqlHelpers.RunSqlReturnDataSet(sSql);

				// Only the table count is checked; if no row matches, Rows[0] throws and the catch
				// below reports a load error.
				if(dsYears.Tables.Count>0)
				{
					DataRow dr	= dsYears.Tables[0].Rows[0];
					txtActions.Text = dr[ActionsName].ToString();
				}
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok betöltése során.", ex);
			}
		}
		/// <summary>
		/// Adatok mentése
		/// </summary>
		private void SaveData()
		{
			try
			{
				string sSql		= string.Empty;
				string TableName = "";
				string ActionsName = "";
				if(m_Classing)
				{
					TableName	= "Classing";
					ActionsName = "cName";
				}
				else if(m_ActionsPeriod)
				{
					TableName	= "ActionsPeriod";
					ActionsName = "cName";
				}
				else if(m_Sections)
				{
					TableName	= "Sections";
					ActionsName = "cName";
				}
				else if(m_AgentLevel)
				{
					TableName	= "AgentLevel";
					ActionsName = "cName";
				}
				else
				{
					TableName	= "ActionsType";
					ActionsName = "cActionsName";
				}
				if(m_NewData)
				{
					// The key is created here, before the insert runs, so CurrentID holds it once
					// the row is written.
					m_CurrentID = Guid.NewGuid();
					// The four flagged tables also store the recording time and current user name;
					// ActionsType gets only uID and name.
					if(m_Classing || m_ActionsPeriod || m_Sections || m_AgentLevel)
					{
						sSql		= " INSERT INTO " + TableName + " (uID, " 
									  + ActionsName + ", dRecordingDate, cUserName ) VALUES" 
									  + " ( "
									  + Helpers.SQLstr(m_CurrentID.ToString()) + " , " 
									  + Helpers.SQLstr(txtActions.Text) + " , "
									  + Helpers.dSQLstr(DateTime.Now.ToString()) + " , "
									  + Helpers.SQLstr(Helpers.actUser.UserName)
									  + ")";
					}
					else
					{
						sSql		= " INSERT INTO " + TableName + " (uID, " + ActionsName + ") VALUES" 
									  + " ( "
									  + Helpers.SQLstr(m_CurrentID.ToString()) + " , " 
									  + Helpers.SQLstr(txtActions.Text)
									  + ")";
					}
					SqlHelpers.RunSql(sSql);
				}
				else
				{
					sSql		= " UPDATE " + TableName + " SET " + ActionsName + " = " + 
									Helpers.SQLstr(txtActions.Text) + " WHERE uID = " + Helpers.SQLstr(m_CurrentID.ToString());
					SqlHelpers.RunSql(sSql);
				}
			}
			catch(Exception ex)
			{
				// Rethrown so btnSave_Click's handler keeps the dialog open and shows the save
				// error.
				throw ex;
			}
		}

		/// <summary>
		/// btnSave carries DialogResult.OK, so the form closes with OK unless this handler sets
		/// DialogResult to None; every failure path does that to keep the dialog open.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				DataSet dsCheck	= new DataSet();
				string	sSql	= string.Empty;
				string TableName = "";
				string ActionsName = "";
				if(m_Classing)
				{
					TableName	= "Classing";
					ActionsName = "cName";
				}
				else if(m_ActionsPeriod)
				{
					TableName	= "ActionsPeriod";
					ActionsName = "cName";
				}
				else if(m_Sections)
				{
					TableName	= "Sections";
					ActionsName = "cName";
				}
				else if(m_AgentLevel)
				{
					TableName	= "AgentLevel";
					ActionsName = "cName";
				}
				else
				{
					TableName	= "ActionsType";
					ActionsName = "cActionsName";
				}
				//Kötelező adatok megléte
				if(!Helpers.CheckData(this))
				{
					// Helpers.CheckData returned false, so stay open and let the user complete the
					// required field.
					this.DialogResult = DialogResult.None;
					return;
				}
				if(m_NewData)
				{
					// For a new record any row with the same name counts as a duplicate.
					sSql = " SELECT COUNT(*) AS CNT FROM " + TableName + " WHERE " + ActionsName + " = " + Helpers.SQLstr(txtActions.Text);
				}
				else
					sSql = " SELECT COUNT(*) AS CNT FROM " + TableName + " WHERE " + ActionsName + " = " 
						   + Helpers.SQLstr(txtActions.Text) + " AND uID <> " + Helpers.SQLstr(m_CurrentID.ToString());
				dsCheck	= SqlHelpers.RunSqlReturnDataSet(sSql);
				if(dsCheck.Tables.Count>0)
				{
					DataRow dr	= dsCheck.Tables[0].Rows[0];
					// The COUNT(*) value is cast to int; any match blocks the save.
					if((int)dr["CNT"]>0)
					{
						System.Windows.Forms.MessageBox.Show("A rögzíteni kíván adat már létezik!", 
							"", System.Windows.Forms.MessageBoxButtons.OK, 
							System.Windows.Forms.MessageBoxIcon.Warning);
						this.DialogResult = DialogResult.None;
						return;
					}
				}
				SaveData();

			}
			catch(Exception ex)
			{
				// Also covers SaveData failures, keeping the dialog open so the entered name is
				// not lost.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		#endregion

	}
}
