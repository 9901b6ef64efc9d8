/*
 * Builds a wizard input page of ten tax-related amount rows, each a label beside a right-aligned
 * text box. InitializeComponent puts the labels on the inherited pbBackGround picture box so their
 * transparent backgrounds show its image. The text boxes sit on the form itself and are then moved
 * above pbBackGround in z-order so they stay visible. The constructor order is designer setup,
 * then heading, then InitTextBoxValues.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CashFlow
{
    /// <summary>
    /// Wizard page with ten amount boxes; the background and heading label come from
    /// frmBaseInputPage.
    /// </summary>
    public class frmInputPage3b : CashFlow.frmBaseInputPage
    {
        /// <summary>
        /// Every box starts at "0.00" and shares the txtItem_Leave handler, and the tab order runs
        /// top to bottom, 32 to 50 in steps of two.
        /// </summary>
        private System.Windows.Forms.TextBox txtItem_22215;
        private System.Windows.Forms.TextBox txtItem_22218;
        private System.Windows.Forms.TextBox txtItem_22219;
        private System.Windows.Forms.TextBox txtItem_22213;
        private System.Windows.Forms.TextBox txtItem_22216;
        private System.Windows.Forms.TextBox txtItem_22217;
        private System.Windows.Forms.TextBox txtItem_22212;
        private System.Windows.Forms.TextBox txtItem_64015;
        private System.Windows.Forms.TextBox txtItem_64035;
        private System.Windows.Forms.TextBox txtItem_68013;
        /// <summary>
        /// Labels sit at x=60, each 30 pixels below the last from y=84, and line up with the boxes
        /// in field order; e.g. label7 at y=264 shares its row with txtItem_22212.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both constructors must stay in step: designer setup first, then the heading, then
        /// InitTextBoxValues, which needs the boxes that InitializeComponent creates.
        /// </summary>
        public frmInputPage3b()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Set after InitializeComponent, so this heading replaces whatever text the inherited
            // nameLabel had.
            this.nameLabel.Text = ">> 请以《明细账》输入“税费项目”的明细数据：";

            //
            // 根据数据字典中定义文本框初值
            //
            InitTextBoxValues();
        }

        /// <summary>
        /// inputItem goes to the base constructor, which finishes before any setup here runs.
        /// </summary>
        public frmInputPage3b(InputItem inputItem)
            : base(inputItem)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            this.nameLabel.Text = ">> 请以《明细账》输入“税费项目”的明细数据：";

            //
            // 根据数据字典中定义文本框初值
            //
            InitTextBoxValues();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not on the finalizer path.
            if (disposing)
            {
                // InitializeComponent never assigns components, so this null check keeps Dispose
                // from failing.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Runs whether disposing is true or false, so the base class can always release its
            // own resources.
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInputPage3b));
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            txtItem_22215 = new System.Windows.Forms.TextBox();
            txtItem_22218 = new System.Windows.Forms.TextBox();
            txtItem_22219 = new System.Windows.Forms.TextBox();
            txtItem_22213 = new System.Windows.Forms.TextBox();
            txtItem_22216 = new System.Windows.Forms.TextBox();
            txtItem_22217 = new System.Windows.Forms.TextBox();
            txtItem_22212 = new System.Windows.Forms.TextBox();
            txtItem_64015 = new System.Windows.Forms.TextBox();
            txtItem_64035 = new System.Windows.Forms.TextBox();
            txtItem_68013 = new System.Windows.Forms.TextBox();
            pbBackGround.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbBackGround
            // 
            pbBackGround.Controls.Add(label10);
            pbBackGround.Controls.Add(label9);
            pbBackGround.Controls.Add(label8);
            pbBackGround.Controls.Add(label7);
            pbBackGround.Controls.Add(label6);
            pbBackGround.Controls.Add(label5);
            pbBackGround.Controls.Add(label4);
            pbBackGround.Controls.Add(label3);
            pbBackGround.Controls.Add(label2);
            pbBackGround.Controls.Add(label1);
            pbBackGround.Image = ((System.Drawing.Image)(resources.GetObject("pbBackGround.Image")));
            pbBackGround.Name = "pbBackGround";
            pbBackGround.Controls.SetChildIndex(this.nameLabel, 0);
            pbBackGround.Controls.SetChildIndex(label1, 0);
            pbBackGround.Controls.SetChildIndex(label2, 0);
            pbBackGround.Controls.SetChildIndex(label3, 0);
            pbBackGround.Controls.SetChildIndex(label4, 0);
            pbBackGround.Controls.SetChildIndex(label5, 0);
            pbBackGround.Controls.SetChildIndex(label6, 0);
            pbBackGround.Controls.SetChildIndex(label7, 0);
            pbBackGround.Controls.SetChildIndex(label8, 0);
            pbBackGround.Controls.SetChildIndex(label9, 0);
            pbBackGround.Controls.SetChildIndex(label10, 0);
            // 
            // nameLabel
            // 
            this.nameLabel.Name = "nameLabel";
            // 
            // label1
            // 
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            label1.ForeColor = System.Drawing.Color.SteelBlue;
            label1.Location = new System.Drawing.Point(60, 84);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(635, 23);
            label1.TabIndex = 3;
            label1.Text = "“应交税费”（应交销项增值税）的贷方累计发生额（是指向购货方收取的税金）";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            label2.ForeColor = System.Drawing.Color.SteelBlue;
            label2.Location = new System.Drawing.Point(60, 114);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(635, 23);
            label2.TabIndex = 4;
            label2.Text = "“应交税费”(进项增值税)借方累计发生额（包含进口商品物资的由海关直接代征的增值税）";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            label3.ForeColor = System.Drawing.Color.SteelBlue;
            label3.Location = new System.Drawing.Point(60, 144);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(635, 23);
            label3.TabIndex = 5;
            label3.Text = "“应交税费”（进项增值税）或“其他应收款”(出口退税)贷方中的退税返还而冲减的累计发生额";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            label4.ForeColor = System.Drawing.Color.SteelBlue;
            label4.Location = new System.Drawing.Point(60, 174);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(630, 23);
            label4.TabIndex = 6;
            label4.Text = "“应交税费”（已交增值税）的借方累计发生额（是指缴纳国库的税金）";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            label5.ForeColor = System.Drawing.Color.SteelBlue;
            label5.Location = new System.Drawing.Point(60, 204);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(630, 23);
            label5.TabIndex = 7;
            label5.Text = "“应交税费”（企业所得税、营业税、城建税）的借方累计发生额";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            label6.BackColor = System.Drawing.Color.Transparent;
            label6.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            label6.ForeColor = System.Drawing.Color.SteelBlue;
            label6.Location = new System.Drawing.Point(60, 234);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(500, 23);
            label6.TabIndex = 8;
            label6.Text = "“应交税费”（其他税项）的借方累计发生额";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.BackColor = System.Drawing.Color.Transparent;
            label7.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            label7.ForeColor = System.Drawing.Color.SteelBlue;
            label7.Location = new System.Drawing.Point(60, 264);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(500, 23);
            label7.TabIndex = 9;
            label7.Text = "“应交税费”（个人所得税）的贷方累计发生额";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            label8.ForeColor = System.Drawing.Color.SteelBlue;
            label8.Location = new System.Drawing.Point(60, 294);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(500, 23);
            label8.TabIndex = 10;
            label8.Text = "“主营业务成本”中的（关税）贷方返还冲减的累计总额";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            label9.BackColor = System.Drawing.Color.Transparent;
            label9.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            label9.ForeColor = System.Drawing.Color.SteelBlue;
            label9.Location = new System.Drawing.Point(60, 324);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(500, 23);
            label9.TabIndex = 11;
            label9.Text = "“营业税金及附加”（其他税项）的贷方返还累计总额";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            label10.BackColor = System.Drawing.Color.Transparent;
            label10.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            label10.ForeColor = System.Drawing.Color.SteelBlue;
            label10.Location = new System.Drawing.Point(60, 354);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(500, 23);
            label10.TabIndex = 12;
            label10.Text = "“所得税费用”中贷方退税返还的累计发生额";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtItem_22215
            // 
            txtItem_22215.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_22215.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_22215.Location = new System.Drawing.Point(676, 84);
            txtItem_22215.Name = "txtItem_22215";
            txtItem_22215.TabIndex = 32;
            txtItem_22215.Text = "0.00";
            txtItem_22215.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_22215.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // txtItem_22218
            // 
            txtItem_22218.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_22218.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_22218.Location = new System.Drawing.Point(676, 114);
            txtItem_22218.Name = "txtItem_22218";
            txtItem_22218.TabIndex = 34;
            txtItem_22218.Text = "0.00";
            txtItem_22218.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_22218.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // txtItem_22219
            // 
            txtItem_22219.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_22219.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_22219.Location = new System.Drawing.Point(676, 144);
            txtItem_22219.Name = "txtItem_22219";
            txtItem_22219.TabIndex = 36;
            txtItem_22219.Text = "0.00";
            txtItem_22219.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_22219.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // txtItem_22213
            // 
            txtItem_22213.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_22213.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_22213.Location = new System.Drawing.Point(676, 174);
            txtItem_22213.Name = "txtItem_22213";
            txtItem_22213.TabIndex = 38;
            txtItem_22213.Text = "0.00";
            txtItem_22213.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_22213.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // txtItem_22216
            // 
            txtItem_22216.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_22216.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_22216.Location = new System.Drawing.Point(676, 204);
            txtItem_22216.Name = "txtItem_22216";
            txtItem_22216.TabIndex = 40;
            txtItem_22216.Text = "0.00";
            txtItem_22216.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_22216.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // txtItem_22217
            // 
            txtItem_22217.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_22217.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_22217.Location = new System.Drawing.Point(676, 234);
            txtItem_22217.Name = "txtItem_22217";
            txtItem_22217.TabIndex = 42;
            txtItem_22217.Text = "0.00";
            txtItem_22217.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_22217.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // txtItem_22212
            // 
            txtItem_22212.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_22212.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_22212.Location = new System.Drawing.Point(676, 264);
            txtItem_22212.Name = "txtItem_22212";
            txtItem_22212.TabIndex = 44;
            txtItem_22212.Text = "0.00";
            txtItem_22212.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_22212.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // txtItem_64015
            // 
            txtItem_64015.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_64015.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_64015.Location = new System.Drawing.Point(676, 294);
            txtItem_64015.Name = "txtItem_64015";
            txtItem_64015.TabIndex = 46;
            txtItem_64015.Text = "0.00";
            txtItem_64015.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_64015.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // txtItem_64035
            // 
            txtItem_64035.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_64035.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_64035.Location = new System.Drawing.Point(676, 324);
            txtItem_64035.Name = "txtItem_64035";
            txtItem_64035.TabIndex = 48;
            txtItem_64035.Text = "0.00";
            txtItem_64035.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_64035.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // txtItem_68013
            // 
            txtItem_68013.BackColor = System.Drawing.Color.AliceBlue;
            txtItem_68013.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtItem_68013.Location = new System.Drawing.Point(676, 354);
            txtItem_68013.Name = "txtItem_68013";
            txtItem_68013.TabIndex = 50;
            txtItem_68013.Text = "0.00";
            txtItem_68013.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            txtItem_68013.Leave += new System.EventHandler(txtItem_Leave);
            // 
            // frmInputPage3b
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(840, 630);
            this.Controls.Add(txtItem_68013);
            this.Controls.Add(txtItem_64035);
            this.Controls.Add(txtItem_64015);
            this.Controls.Add(txtItem_22212);
            this.Controls.Add(txtItem_22217);
            this.Controls.Add(txtItem_22216);
            this.Controls.Add(txtItem_22213);
            this.Controls.Add(txtItem_22219);
            this.Controls.Add(txtItem_22218);
            this.Controls.Add(txtItem_22215);
            this.Name = "frmInputPage3b";
            this.Controls.SetChildIndex(pbBackGround, 0);
            this.Controls.SetChildIndex(txtItem_22215, 0);
            this.Controls.SetChildIndex(txtItem_22218, 0);
            this.Controls.SetChildIndex(txtItem_22219, 0);
            this.Controls.SetChildIndex(txtItem_22213, 0);
            this.Controls.SetChildIndex(txtItem_22216, 0);
            this.Controls.SetChildIndex(txtItem_22217, 0);
            this.Controls.SetChildIndex(txtItem_22212, 0);
            this.Controls.SetChildIndex(txtItem_64015, 0);
            this.Controls.SetChildIndex(txtItem_64035, 0);
            this.Controls.SetChildIndex(txtItem_68013, 0);
            pbBackGround.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
