namespace Fenrarel
{
    partial class GeneralSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tblGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnltable = new System.Windows.Forms.Panel();
            this.cmbTable = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.grbmain = new System.Windows.Forms.GroupBox();
            this.btnmain = new System.Windows.Forms.Button();
            this.pnldatabase = new System.Windows.Forms.Panel();
            this.txtshow = new System.Windows.Forms.TextBox();
            this.txtdatabase = new System.Windows.Forms.TextBox();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtconnstring = new System.Windows.Forms.TextBox();
            this.tblGeneral.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnltable.SuspendLayout();
            this.grbmain.SuspendLayout();
            this.pnldatabase.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblGeneral
            // 
            this.tblGeneral.ColumnCount = 3;
            this.tblGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3.703704F));
            this.tblGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 92.59259F));
            this.tblGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 3.703704F));
            this.tblGeneral.Controls.Add(this.progressBar1, 1, 3);
            this.tblGeneral.Controls.Add(this.groupBox1, 1, 2);
            this.tblGeneral.Controls.Add(this.grbmain, 1, 1);
            this.tblGeneral.Controls.Add(this.pnldatabase, 1, 0);
            this.tblGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblGeneral.Location = new System.Drawing.Point(0, 0);
            this.tblGeneral.Name = "tblGeneral";
            this.tblGeneral.RowCount = 4;
            this.tblGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblGeneral.Size = new System.Drawing.Size(656, 631);
            this.tblGeneral.TabIndex = 0;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(28, 599);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(601, 29);
            this.progressBar1.TabIndex = 16;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.pnltable);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(29, 232);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.MinimumSize = new System.Drawing.Size(0, 322);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(599, 360);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "جدول جزییات ";
            this.groupBox1.Visible = false;
            // 
            // pnltable
            // 
            this.pnltable.Controls.Add(this.cmbTable);
            this.pnltable.Controls.Add(this.label3);
            this.pnltable.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltable.Location = new System.Drawing.Point(4, 17);
            this.pnltable.Name = "pnltable";
            this.pnltable.Size = new System.Drawing.Size(591, 37);
            this.pnltable.TabIndex = 0;
            // 
            // cmbTable
            // 
            this.cmbTable.FormattingEnabled = true;
            this.cmbTable.Location = new System.Drawing.Point(282, 3);
            this.cmbTable.Margin = new System.Windows.Forms.Padding(4);
            this.cmbTable.Name = "cmbTable";
            this.cmbTable.Size = new System.Drawing.Size(178, 21);
            this.cmbTable.TabIndex = 10;
            this.cmbTable.SelectionChangeCommitted += new System.EventHandler(this.cmbTable_SelectionChangeCommitted);
            this.cmbTable.SelectedIndexChanged += new System.EventHandler(this.cmbTable_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(521, 7);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "جدول: ";
            // 
            // grbmain
            // 
            this.grbmain.BackColor = System.Drawing.Color.Transparent;
            this.grbmain.Controls.Add(this.btnmain);
            this.grbmain.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbmain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grbmain.Location = new System.Drawing.Point(29, 110);
            this.grbmain.Margin = new System.Windows.Forms.Padding(4);
            this.grbmain.Name = "grbmain";
            this.grbmain.Padding = new System.Windows.Forms.Padding(4);
            this.grbmain.Size = new System.Drawing.Size(599, 114);
            this.grbmain.TabIndex = 14;
            this.grbmain.TabStop = false;
            this.grbmain.Text = "فیلدهای جدول اصلی";
            // 
            // btnmain
            // 
            this.btnmain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnmain.Location = new System.Drawing.Point(4, 75);
            this.btnmain.Name = "btnmain";
            this.btnmain.Size = new System.Drawing.Size(591, 35);
            this.btnmain.TabIndex = 0;
            this.btnmain.Text = "ساخت جدول اصلی";
            this.btnmain.UseVisualStyleBackColor = true;
            this.btnmain.Click += new System.EventHandler(this.btnmain_Click);
            this.btnmain.EnabledChanged += new System.EventHandler(this.btnmain_EnabledChanged);
            // 
            // pnldatabase
            // 
            this.pnldatabase.Controls.Add(this.txtshow);
            this.pnldatabase.Controls.Add(this.txtdatabase);
            this.pnldatabase.Controls.Add(this.lblDatabase);
            this.pnldatabase.Controls.Add(this.button1);
            this.pnldatabase.Controls.Add(this.label1);
            this.pnldatabase.Controls.Add(this.txtconnstring);
            this.pnldatabase.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnldatabase.Location = new System.Drawing.Point(28, 3);
            this.pnldatabase.Name = "pnldatabase";
            this.pnldatabase.Size = new System.Drawing.Size(601, 100);
            this.pnldatabase.TabIndex = 11;
            // 
            // txtshow
            // 
            this.txtshow.Enabled = false;
            this.txtshow.Location = new System.Drawing.Point(117, 29);
            this.txtshow.Margin = new System.Windows.Forms.Padding(4);
            this.txtshow.Name = "txtshow";
            this.txtshow.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtshow.Size = new System.Drawing.Size(453, 20);
            this.txtshow.TabIndex = 12;
            this.txtshow.Visible = false;
            // 
            // txtdatabase
            // 
            this.txtdatabase.Location = new System.Drawing.Point(215, 64);
            this.txtdatabase.Margin = new System.Windows.Forms.Padding(4);
            this.txtdatabase.Name = "txtdatabase";
            this.txtdatabase.ReadOnly = true;
            this.txtdatabase.Size = new System.Drawing.Size(178, 20);
            this.txtdatabase.TabIndex = 11;
            this.txtdatabase.Visible = false;
            this.txtdatabase.VisibleChanged += new System.EventHandler(this.txtdatabase_VisibleChanged);
            this.txtdatabase.TextChanged += new System.EventHandler(this.txtdatabase_TextChanged);
            // 
            // lblDatabase
            // 
            this.lblDatabase.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Location = new System.Drawing.Point(467, 67);
            this.lblDatabase.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(64, 13);
            this.lblDatabase.TabIndex = 10;
            this.lblDatabase.Text = "پایگاه داده: ";
            this.lblDatabase.Visible = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(4, 28);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(94, 30);
            this.button1.TabIndex = 9;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(422, 1);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = " اتصال به پایگاه داده: ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtconnstring
            // 
            this.txtconnstring.Enabled = false;
            this.txtconnstring.Location = new System.Drawing.Point(116, 28);
            this.txtconnstring.Margin = new System.Windows.Forms.Padding(4);
            this.txtconnstring.Name = "txtconnstring";
            this.txtconnstring.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtconnstring.Size = new System.Drawing.Size(453, 20);
            this.txtconnstring.TabIndex = 7;
            this.txtconnstring.TextChanged += new System.EventHandler(this.txtconnstring_TextChanged);
            // 
            // GeneralSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tblGeneral);
            this.Name = "GeneralSetting";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.Size = new System.Drawing.Size(656, 631);
            this.VisibleChanged += new System.EventHandler(this.GeneralSetting_VisibleChanged);
            this.tblGeneral.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.pnltable.ResumeLayout(false);
            this.pnltable.PerformLayout();
            this.grbmain.ResumeLayout(false);
            this.pnldatabase.ResumeLayout(false);
            this.pnldatabase.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblGeneral;
        private System.Windows.Forms.Panel pnldatabase;
        private System.Windows.Forms.TextBox txtshow;
        private System.Windows.Forms.TextBox txtdatabase;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtconnstring;
        private System.Windows.Forms.GroupBox grbmain;
        private System.Windows.Forms.Button btnmain;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnltable;
        private System.Windows.Forms.ComboBox cmbTable;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
