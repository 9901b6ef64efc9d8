namespace CashFlow
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Induló kép: a program nevével; a saját időzítője zárja be.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProduct;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblLoading;
		private System.Windows.Forms.Timer timerClose;
		private System.ComponentModel.IContainer components;

		public frmSplash()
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

		private void frmSplash_Load(object sender, System.EventArgs e)
		{
			// The timer starts only once the form loads, so the 2000 ms interval counts from when
			// the splash is shown.
			timerClose.Enabled = true;
		}

		private void timerClose_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped before closing so that a later tick cannot call Close again.
			timerClose.Enabled = false;
			this.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblProduct = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblLoading = new System.Windows.Forms.Label();
			this.timerClose = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// lblProduct
			// 
			this.lblProduct.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Bold);
			this.lblProduct.ForeColor = System.Drawing.Color.White;
			this.lblProduct.Location = new System.Drawing.Point(24, 56);
			this.lblProduct.Name = "lblProduct";
			this.lblProduct.Size = new System.Drawing.Size(352, 48);
			this.lblProduct.TabIndex = 0;
			this.lblProduct.Text = "CashFlow";
			this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblDescription
			// 
			this.lblDescription.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.lblDescription.ForeColor = System.Drawing.Color.White;
			this.lblDescription.Location = new System.Drawing.Point(24, 112);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(352, 24);
			this.lblDescription.TabIndex = 1;
			this.lblDescription.Text = "Számlázó és raktárkezelő program";
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLoading
			// 
			this.lblLoading.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lblLoading.ForeColor = System.Drawing.Color.White;
			this.lblLoading.Location = new System.Drawing.Point(24, 184);
			this.lblLoading.Name = "lblLoading";
			this.lblLoading.Size = new System.Drawing.Size(352, 16);
			this.lblLoading.TabIndex = 2;
			this.lblLoading.Text = "Betöltés...";
			this.lblLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// timerClose
			// 
			this.timerClose.Interval = 2000;
			this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
			// 
			// frmSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(99)), ((System.Byte)(117)), ((System.Byte)(214)));
			this.ClientSize = new System.Drawing.Size(400, 232);
			this.Controls.Add(this.lblProduct);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblLoading);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CashFlow";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmSplash_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
