namespace JalviRix
{
    partial class CYBENIAFrmSettings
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
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.lblStepLR = new System.Windows.Forms.Label();
            this.numStepLR = new System.Windows.Forms.NumericUpDown();
            this.lblStepUD = new System.Windows.Forms.Label();
            this.numStepUD = new System.Windows.Forms.NumericUpDown();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numStepLR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStepUD)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(20, 23);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.TabIndex = 0;
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.Location = new System.Drawing.Point(180, 20);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(120, 25);
            this.cbLanguage.TabIndex = 1;
            // 
            // lblStepLR
            // 
            this.lblStepLR.AutoSize = true;
            this.lblStepLR.Location = new System.Drawing.Point(20, 63);
            this.lblStepLR.Name = "lblStepLR";
            this.lblStepLR.TabIndex = 2;
            // 
            // numStepLR
            // 
            this.numStepLR.Location = new System.Drawing.Point(180, 60);
            this.numStepLR.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numStepLR.Name = "numStepLR";
            this.numStepLR.Size = new System.Drawing.Size(120, 25);
            this.numStepLR.TabIndex = 3;
            // 
            // lblStepUD
            // 
            this.lblStepUD.AutoSize = true;
            this.lblStepUD.Location = new System.Drawing.Point(20, 103);
            this.lblStepUD.Name = "lblStepUD";
            this.lblStepUD.TabIndex = 4;
            // 
            // numStepUD
            // 
            this.numStepUD.Location = new System.Drawing.Point(180, 100);
            this.numStepUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numStepUD.Name = "numStepUD";
            this.numStepUD.Size = new System.Drawing.Size(120, 25);
            this.numStepUD.TabIndex = 5;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(130, 145);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(80, 29);
            this.btnConfirm.TabIndex = 6;
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 29);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CYBENIAFrmSettings
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 190);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.lblStepLR);
            this.Controls.Add(this.numStepLR);
            this.Controls.Add(this.lblStepUD);
            this.Controls.Add(this.numStepUD);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CYBENIAFrmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numStepLR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStepUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.Label lblStepLR;
        private System.Windows.Forms.NumericUpDown numStepLR;
        private System.Windows.Forms.Label lblStepUD;
        private System.Windows.Forms.NumericUpDown numStepUD;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
    }
}
