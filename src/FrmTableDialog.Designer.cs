namespace Fenrarel
{
    partial class FrmTableDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbltable = new System.Windows.Forms.Label();
            this.txttable = new System.Windows.Forms.TextBox();
            this.chmaintable = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbltable
            // 
            this.lbltable.AutoSize = true;
            this.lbltable.Location = new System.Drawing.Point(200, 15);
            this.lbltable.Name = "lbltable";
            this.lbltable.Size = new System.Drawing.Size(55, 13);
            this.lbltable.TabIndex = 0;
            this.lbltable.Text = "نام جدول: ";
            // 
            // txttable
            // 
            this.txttable.Location = new System.Drawing.Point(12, 12);
            this.txttable.Name = "txttable";
            this.txttable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txttable.Size = new System.Drawing.Size(178, 20);
            this.txttable.TabIndex = 1;
            // 
            // chmaintable
            // 
            this.chmaintable.AutoSize = true;
            this.chmaintable.Location = new System.Drawing.Point(98, 45);
            this.chmaintable.Name = "chmaintable";
            this.chmaintable.Size = new System.Drawing.Size(170, 17);
            this.chmaintable.TabIndex = 2;
            this.chmaintable.Text = "شامل فیلدهای جدول اصلی";
            this.chmaintable.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(12, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "تایید";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(178, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "انصراف";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmTableDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 122);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chmaintable);
            this.Controls.Add(this.txttable);
            this.Controls.Add(this.lbltable);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmTableDialog";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "جدول جدید";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbltable;
        internal System.Windows.Forms.TextBox txttable;
        internal System.Windows.Forms.CheckBox chmaintable;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
