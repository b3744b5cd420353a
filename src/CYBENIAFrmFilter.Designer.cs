namespace JalviRix
{
    partial class CYBENIAFrmFilter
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
            this.lblType = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.lblLowPass = new System.Windows.Forms.Label();
            this.numLowPass = new System.Windows.Forms.NumericUpDown();
            this.lblHighPass = new System.Windows.Forms.Label();
            this.numHighPass = new System.Windows.Forms.NumericUpDown();
            this.chkAllChannels = new System.Windows.Forms.CheckBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numLowPass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHighPass)).BeginInit();
            this.SuspendLayout();
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(20, 23);
            this.lblType.Name = "lblType";
            this.lblType.TabIndex = 0;
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Location = new System.Drawing.Point(200, 20);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(160, 25);
            this.cbType.TabIndex = 1;
            // 
            // lblLowPass
            // 
            this.lblLowPass.AutoSize = true;
            this.lblLowPass.Location = new System.Drawing.Point(20, 63);
            this.lblLowPass.Name = "lblLowPass";
            this.lblLowPass.TabIndex = 2;
            // 
            // numLowPass
            // 
            this.numLowPass.Location = new System.Drawing.Point(200, 60);
            this.numLowPass.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numLowPass.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLowPass.Name = "numLowPass";
            this.numLowPass.Size = new System.Drawing.Size(160, 25);
            this.numLowPass.TabIndex = 3;
            this.numLowPass.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // lblHighPass
            // 
            this.lblHighPass.AutoSize = true;
            this.lblHighPass.Location = new System.Drawing.Point(20, 103);
            this.lblHighPass.Name = "lblHighPass";
            this.lblHighPass.TabIndex = 4;
            // 
            // numHighPass
            // 
            this.numHighPass.Location = new System.Drawing.Point(200, 100);
            this.numHighPass.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numHighPass.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numHighPass.Name = "numHighPass";
            this.numHighPass.Size = new System.Drawing.Size(160, 25);
            this.numHighPass.TabIndex = 5;
            this.numHighPass.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // chkAllChannels
            // 
            this.chkAllChannels.AutoSize = true;
            this.chkAllChannels.Location = new System.Drawing.Point(20, 140);
            this.chkAllChannels.Name = "chkAllChannels";
            this.chkAllChannels.TabIndex = 6;
            this.chkAllChannels.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(190, 180);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(80, 29);
            this.btnConfirm.TabIndex = 7;
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(280, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 29);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CYBENIAFrmFilter
            // 
            this.AcceptButton = this.btnConfirm;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(380, 225);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.lblLowPass);
            this.Controls.Add(this.numLowPass);
            this.Controls.Add(this.lblHighPass);
            this.Controls.Add(this.numHighPass);
            this.Controls.Add(this.chkAllChannels);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CYBENIAFrmFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.numLowPass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHighPass)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label lblLowPass;
        private System.Windows.Forms.NumericUpDown numLowPass;
        private System.Windows.Forms.Label lblHighPass;
        private System.Windows.Forms.NumericUpDown numHighPass;
        private System.Windows.Forms.CheckBox chkAllChannels;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
    }
}
