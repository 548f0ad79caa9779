namespace daltavik.client.DVDCreater
{
    partial class Regist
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

        private void InitializeComponent()
        {
            this.lblRegName = new System.Windows.Forms.Label();
            this.txtRegName = new System.Windows.Forms.TextBox();
            this.lblLicense = new System.Windows.Forms.Label();
            this.txtLicense = new System.Windows.Forms.TextBox();
            this.btnRegist = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblRegName
            // 
            this.lblRegName.AutoSize = true;
            this.lblRegName.Location = new System.Drawing.Point(12, 18);
            this.lblRegName.Name = "lblRegName";
            this.lblRegName.Text = "Registration name:";
            // 
            // txtRegName
            // 
            this.txtRegName.Location = new System.Drawing.Point(130, 15);
            this.txtRegName.Name = "txtRegName";
            this.txtRegName.Size = new System.Drawing.Size(240, 21);
            this.txtRegName.TabIndex = 0;
            // 
            // lblLicense
            // 
            this.lblLicense.AutoSize = true;
            this.lblLicense.Location = new System.Drawing.Point(12, 50);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Text = "Licence code:";
            // 
            // txtLicense
            // 
            this.txtLicense.Location = new System.Drawing.Point(130, 47);
            this.txtLicense.Name = "txtLicense";
            this.txtLicense.Size = new System.Drawing.Size(240, 21);
            this.txtLicense.TabIndex = 1;
            // 
            // btnRegist
            // 
            this.btnRegist.Location = new System.Drawing.Point(295, 82);
            this.btnRegist.Name = "btnRegist";
            this.btnRegist.Size = new System.Drawing.Size(75, 25);
            this.btnRegist.TabIndex = 2;
            this.btnRegist.Text = "Register";
            this.btnRegist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // Regist
            // 
            this.AcceptButton = this.btnRegist;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 120);
            this.Controls.Add(this.lblRegName);
            this.Controls.Add(this.txtRegName);
            this.Controls.Add(this.lblLicense);
            this.Controls.Add(this.txtLicense);
            this.Controls.Add(this.btnRegist);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Regist";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DVD Maker - Register";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblRegName;
        private System.Windows.Forms.TextBox txtRegName;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.TextBox txtLicense;
        private System.Windows.Forms.Button btnRegist;
    }
}
