namespace JalviRix
{
    partial class CYBENIAFrmCaseSetup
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
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkA1 = new System.Windows.Forms.CheckBox();
            this.chkA2 = new System.Windows.Forms.CheckBox();
            this.chkE1 = new System.Windows.Forms.CheckBox();
            this.chkE2 = new System.Windows.Forms.CheckBox();
            this.pdtInitialWave2 = new pdtInitialWave();
            this.pdtInitialWave1 = new pdtInitialWave();
            this.SuspendLayout();
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(560, 470);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 29);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "OK";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(650, 470);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkA1
            // 
            this.chkA1.AutoSize = true;
            this.chkA1.Checked = true;
            this.chkA1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkA1.Location = new System.Drawing.Point(728, 53);
            this.chkA1.Name = "chkA1";
            this.chkA1.Size = new System.Drawing.Size(42, 21);
            this.chkA1.TabIndex = 2;
            this.chkA1.Text = "A1";
            this.chkA1.UseVisualStyleBackColor = true;
            this.chkA1.CheckedChanged += new System.EventHandler(this.chkA1_CheckedChanged);
            // 
            // chkA2
            // 
            this.chkA2.AutoSize = true;
            this.chkA2.Checked = true;
            this.chkA2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkA2.Location = new System.Drawing.Point(728, 163);
            this.chkA2.Name = "chkA2";
            this.chkA2.Size = new System.Drawing.Size(42, 21);
            this.chkA2.TabIndex = 2;
            this.chkA2.Text = "A2";
            this.chkA2.UseVisualStyleBackColor = true;
            this.chkA2.CheckedChanged += new System.EventHandler(this.chkA2_CheckedChanged);
            // 
            // chkE1
            // 
            this.chkE1.AutoSize = true;
            this.chkE1.Checked = true;
            this.chkE1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkE1.Location = new System.Drawing.Point(728, 276);
            this.chkE1.Name = "chkE1";
            this.chkE1.Size = new System.Drawing.Size(41, 21);
            this.chkE1.TabIndex = 2;
            this.chkE1.Text = "E1";
            this.chkE1.UseVisualStyleBackColor = true;
            this.chkE1.CheckedChanged += new System.EventHandler(this.chkE1_CheckedChanged);
            // 
            // chkE2
            // 
            this.chkE2.AutoSize = true;
            this.chkE2.Checked = true;
            this.chkE2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkE2.Location = new System.Drawing.Point(728, 384);
            this.chkE2.Name = "chkE2";
            this.chkE2.Size = new System.Drawing.Size(41, 21);
            this.chkE2.TabIndex = 2;
            this.chkE2.Text = "E2";
            this.chkE2.UseVisualStyleBackColor = true;
            this.chkE2.CheckedChanged += new System.EventHandler(this.chkE2_CheckedChanged);
            // 
            // pdtInitialWave2
            // 
            this.pdtInitialWave2.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pdtInitialWave2.Location = new System.Drawing.Point(367, 4);
            this.pdtInitialWave2.m_backColorH = System.Drawing.Color.FromArgb(179, 213, 255);
            this.pdtInitialWave2.m_backColorHSel = System.Drawing.Color.FromArgb(251, 150, 65);
            this.pdtInitialWave2.m_backColorL = System.Drawing.Color.FromArgb(219, 234, 255);
            this.pdtInitialWave2.m_coordinateLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pdtInitialWave2.m_coordinateStringColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pdtInitialWave2.m_coordinateStringSize = 10;
            this.pdtInitialWave2.m_coordinateStringTitleColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pdtInitialWave2.m_graphBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pdtInitialWave2.m_gridLineColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.pdtInitialWave2.m_gridLineColorAlpha = 200;
            this.pdtInitialWave2.m_mousePosColor = System.Drawing.Color.Chocolate;
            this.pdtInitialWave2.m_titleColor = System.Drawing.Color.FromArgb(22, 65, 139);
            this.pdtInitialWave2.m_titleSize = 11;
            this.pdtInitialWave2.m_waveColor = System.Drawing.Color.Blue;
            this.pdtInitialWave2.m_waveControlType = EWaveControlType.ORIGINAL;
            this.pdtInitialWave2.m_waveType = EInitWaveViewType.A_E;
            this.pdtInitialWave2.Margin = new System.Windows.Forms.Padding(0);
            this.pdtInitialWave2.Name = "pdtInitialWave2";
            this.pdtInitialWave2.Size = new System.Drawing.Size(358, 459);
            this.pdtInitialWave2.TabIndex = 0;
            // 
            // pdtInitialWave1
            // 
            this.pdtInitialWave1.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pdtInitialWave1.Location = new System.Drawing.Point(2, 4);
            this.pdtInitialWave1.m_backColorH = System.Drawing.Color.FromArgb(179, 213, 255);
            this.pdtInitialWave1.m_backColorHSel = System.Drawing.Color.FromArgb(251, 150, 65);
            this.pdtInitialWave1.m_backColorL = System.Drawing.Color.FromArgb(219, 234, 255);
            this.pdtInitialWave1.m_coordinateLineColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pdtInitialWave1.m_coordinateStringColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pdtInitialWave1.m_coordinateStringSize = 10;
            this.pdtInitialWave1.m_coordinateStringTitleColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.pdtInitialWave1.m_graphBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.pdtInitialWave1.m_gridLineColor = System.Drawing.Color.FromArgb(192, 192, 192);
            this.pdtInitialWave1.m_gridLineColorAlpha = 200;
            this.pdtInitialWave1.m_mousePosColor = System.Drawing.Color.Chocolate;
            this.pdtInitialWave1.m_titleColor = System.Drawing.Color.FromArgb(22, 65, 139);
            this.pdtInitialWave1.m_titleSize = 11;
            this.pdtInitialWave1.m_waveColor = System.Drawing.Color.Blue;
            this.pdtInitialWave1.m_waveControlType = EWaveControlType.ORIGINAL;
            this.pdtInitialWave1.m_waveType = EInitWaveViewType.A_E;
            this.pdtInitialWave1.Margin = new System.Windows.Forms.Padding(0);
            this.pdtInitialWave1.Name = "pdtInitialWave1";
            this.pdtInitialWave1.Size = new System.Drawing.Size(358, 459);
            this.pdtInitialWave1.TabIndex = 0;
            // 
            // CYBENIAFrmCaseSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 506);
            this.Controls.Add(this.chkE2);
            this.Controls.Add(this.chkE1);
            this.Controls.Add(this.chkA2);
            this.Controls.Add(this.chkA1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.pdtInitialWave2);
            this.Controls.Add(this.pdtInitialWave1);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CYBENIAFrmCaseSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CASE Setup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private pdtInitialWave pdtInitialWave1;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
        private pdtInitialWave pdtInitialWave2;
        private System.Windows.Forms.CheckBox chkA1;
        private System.Windows.Forms.CheckBox chkA2;
        private System.Windows.Forms.CheckBox chkE1;
        private System.Windows.Forms.CheckBox chkE2;
    }
}
