/*
 * Displays a Crystal report that the caller has already built, in a viewer whose own toolbar
 * buttons are all hidden, with separate Print and Back buttons. The caller sets Report, and
 * optionally Caption, before showing the form. The Load handler is the only place the report is
 * bound to the viewer, so a Report assigned after Load is not displayed. Each of the three
 * handlers reports exceptions through ErrorHandler.DisplayError instead of letting them propagate.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow
{
	/// <summary>
	/// Generic report viewer: shows a report the caller has already built and filled (turnover,
	/// stock list, minimum stock, inventory sheet) and prints it on request.
	/// </summary>
	public class frmReports : System.Windows.Forms.Form
	{
		#region Private
		/// <summary>
		/// Stays null until the caller assigns Report; it is read only once, when the form loads.
		/// </summary>
		private ReportClass m_Report = null;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnBack;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Public
		/// <summary>
		/// The report to show, with its data and parameters set by the caller (parameters may still
		/// be set after this, before the form is shown).
		/// </summary>
		public ReportClass Report
		{
			get { return m_Report; }
			set { m_Report = value; }
		}

		/// <summary>
		/// Window title.
		/// </summary>
		public string Caption
		{
			set { this.Text = value; }
		}
		#endregion

		#region Show, Dispose, Constructor

		public frmReports()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.reportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// reportViewer
			// 
			this.reportViewer.ActiveViewIndex = -1;
			this.reportViewer.DisplayGroupTree = false;
			this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer.Location = new System.Drawing.Point(0, 0);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.ReportSource = null;
			this.reportViewer.ShowCloseButton = false;
			this.reportViewer.ShowExportButton = false;
			this.reportViewer.ShowGotoPageButton = false;
			this.reportViewer.ShowGroupTreeButton = false;
			this.reportViewer.ShowPrintButton = false;
			this.reportViewer.ShowRefreshButton = false;
			this.reportViewer.ShowTextSearchButton = false;
			this.reportViewer.Size = new System.Drawing.Size(712, 477);
			this.reportViewer.TabIndex = 0;
			// 
			// btnPrint
			// 
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrint.Location = new System.Drawing.Point(296, 5);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(96, 23);
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "Nyomtatás";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnBack
			// 
			this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBack.Location = new System.Drawing.Point(404, 5);
			this.btnBack.Name = "btnBack";
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "Vissza";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// frmReports
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(712, 477);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.reportViewer);
			this.Name = "frmReports";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Nyomtatási kép";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmReports_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events

		private void frmReports_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.reportViewer.ReportSource = m_Report;
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Printing goes through the viewer here because InitializeComponent hides the
				// viewer's own print button.
				this.reportViewer.PrintReport();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a nyomtatás során.", ex);
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
	}
}
