namespace JalviRix
{
    partial class CYBENIAFrmReportSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnPrint = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnPrintPreview = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.cbFooterSize = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbFooterLocation = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtFooterData = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbPrintFooter = new System.Windows.Forms.CheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.cbFieldSize = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.cbHeaderLocation = new System.Windows.Forms.ComboBox();
            this.txtHeaderData = new System.Windows.Forms.TextBox();
            this.cbHeaderSize = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.cbPrintHeader = new System.Windows.Forms.CheckBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.cbPageNumsStyle = new System.Windows.Forms.ComboBox();
            this.cbPageNumLocation = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.cbPrintPageNum = new System.Windows.Forms.CheckBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.numMarginBottom = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.numMarginTop = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.numMarginRight = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.numMarginLeft = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkParam7 = new System.Windows.Forms.CheckBox();
            this.chkParam12 = new System.Windows.Forms.CheckBox();
            this.chkParam2 = new System.Windows.Forms.CheckBox();
            this.chkParam11 = new System.Windows.Forms.CheckBox();
            this.chkParam10 = new System.Windows.Forms.CheckBox();
            this.chkParam9 = new System.Windows.Forms.CheckBox();
            this.chkParam8 = new System.Windows.Forms.CheckBox();
            this.chkParam6 = new System.Windows.Forms.CheckBox();
            this.chkParam5 = new System.Windows.Forms.CheckBox();
            this.chkParam4 = new System.Windows.Forms.CheckBox();
            this.chkParam3 = new System.Windows.Forms.CheckBox();
            this.chkParam1 = new System.Windows.Forms.CheckBox();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginLeft)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(568, 252);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 32);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblStatus.Location = new System.Drawing.Point(3, 335);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(383, 19);
            this.lblStatus.TabIndex = 112;
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.Location = new System.Drawing.Point(568, 208);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new System.Drawing.Size(75, 32);
            this.btnPrintPreview.TabIndex = 0;
            this.btnPrintPreview.Text = "Preview";
            this.btnPrintPreview.UseVisualStyleBackColor = true;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(568, 296);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 32);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.groupBox9);
            this.groupBox8.Controls.Add(this.groupBox10);
            this.groupBox8.Controls.Add(this.groupBox12);
            this.groupBox8.Controls.Add(this.groupBox13);
            this.groupBox8.Controls.Add(this.groupBox14);
            this.groupBox8.Location = new System.Drawing.Point(6, 3);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(512, 326);
            this.groupBox8.TabIndex = 113;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "页面设置";
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.cbFooterSize);
            this.groupBox9.Controls.Add(this.label10);
            this.groupBox9.Controls.Add(this.cbFooterLocation);
            this.groupBox9.Controls.Add(this.label11);
            this.groupBox9.Controls.Add(this.txtFooterData);
            this.groupBox9.Controls.Add(this.label12);
            this.groupBox9.Controls.Add(this.cbPrintFooter);
            this.groupBox9.Location = new System.Drawing.Point(10, 134);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(496, 54);
            this.groupBox9.TabIndex = 89;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "页脚";
            // 
            // cbFooterSize
            // 
            this.cbFooterSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFooterSize.FormattingEnabled = true;
            this.cbFooterSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.cbFooterSize.Location = new System.Drawing.Point(351, 16);
            this.cbFooterSize.Name = "cbFooterSize";
            this.cbFooterSize.Size = new System.Drawing.Size(63, 25);
            this.cbFooterSize.TabIndex = 34;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(286, 21);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 17);
            this.label10.TabIndex = 33;
            this.label10.Text = "字体大小：";
            // 
            // cbFooterLocation
            // 
            this.cbFooterLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFooterLocation.FormattingEnabled = true;
            this.cbFooterLocation.Items.AddRange(new object[] {
            "靠左",
            "居中",
            "靠右"});
            this.cbFooterLocation.Location = new System.Drawing.Point(217, 18);
            this.cbFooterLocation.Name = "cbFooterLocation";
            this.cbFooterLocation.Size = new System.Drawing.Size(63, 25);
            this.cbFooterLocation.TabIndex = 32;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(178, 21);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 17);
            this.label11.TabIndex = 31;
            this.label11.Text = "位置：";
            // 
            // txtFooterData
            // 
            this.txtFooterData.Location = new System.Drawing.Point(46, 18);
            this.txtFooterData.Name = "txtFooterData";
            this.txtFooterData.Size = new System.Drawing.Size(127, 23);
            this.txtFooterData.TabIndex = 29;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(44, 17);
            this.label12.TabIndex = 30;
            this.label12.Text = "内容：";
            // 
            // cbPrintFooter
            // 
            this.cbPrintFooter.AutoSize = true;
            this.cbPrintFooter.Location = new System.Drawing.Point(418, 18);
            this.cbPrintFooter.Name = "cbPrintFooter";
            this.cbPrintFooter.Size = new System.Drawing.Size(75, 21);
            this.cbPrintFooter.TabIndex = 28;
            this.cbPrintFooter.Text = "打印页脚";
            this.cbPrintFooter.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.cbFieldSize);
            this.groupBox10.Controls.Add(this.label15);
            this.groupBox10.Location = new System.Drawing.Point(10, 76);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(496, 52);
            this.groupBox10.TabIndex = 90;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "表头";
            // 
            // cbFieldSize
            // 
            this.cbFieldSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFieldSize.FormattingEnabled = true;
            this.cbFieldSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18"});
            this.cbFieldSize.Location = new System.Drawing.Point(349, 16);
            this.cbFieldSize.Name = "cbFieldSize";
            this.cbFieldSize.Size = new System.Drawing.Size(63, 25);
            this.cbFieldSize.TabIndex = 42;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(286, 19);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(68, 17);
            this.label15.TabIndex = 41;
            this.label15.Text = "字体大小：";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.cbHeaderLocation);
            this.groupBox12.Controls.Add(this.txtHeaderData);
            this.groupBox12.Controls.Add(this.cbHeaderSize);
            this.groupBox12.Controls.Add(this.label18);
            this.groupBox12.Controls.Add(this.label19);
            this.groupBox12.Controls.Add(this.label20);
            this.groupBox12.Controls.Add(this.cbPrintHeader);
            this.groupBox12.Location = new System.Drawing.Point(9, 22);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(497, 48);
            this.groupBox12.TabIndex = 87;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "页眉";
            // 
            // cbHeaderLocation
            // 
            this.cbHeaderLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeaderLocation.FormattingEnabled = true;
            this.cbHeaderLocation.Items.AddRange(new object[] {
            "靠左",
            "居中",
            "靠右"});
            this.cbHeaderLocation.Location = new System.Drawing.Point(218, 16);
            this.cbHeaderLocation.Name = "cbHeaderLocation";
            this.cbHeaderLocation.Size = new System.Drawing.Size(63, 25);
            this.cbHeaderLocation.TabIndex = 82;
            // 
            // txtHeaderData
            // 
            this.txtHeaderData.Location = new System.Drawing.Point(46, 16);
            this.txtHeaderData.Name = "txtHeaderData";
            this.txtHeaderData.Size = new System.Drawing.Size(127, 23);
            this.txtHeaderData.TabIndex = 79;
            // 
            // cbHeaderSize
            // 
            this.cbHeaderSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHeaderSize.FormattingEnabled = true;
            this.cbHeaderSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.cbHeaderSize.Location = new System.Drawing.Point(350, 14);
            this.cbHeaderSize.Name = "cbHeaderSize";
            this.cbHeaderSize.Size = new System.Drawing.Size(63, 25);
            this.cbHeaderSize.TabIndex = 84;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(179, 19);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(44, 17);
            this.label18.TabIndex = 81;
            this.label18.Text = "位置：";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(287, 19);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(68, 17);
            this.label19.TabIndex = 83;
            this.label19.Text = "字体大小：";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(6, 19);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(44, 17);
            this.label20.TabIndex = 80;
            this.label20.Text = "内容：";
            // 
            // cbPrintHeader
            // 
            this.cbPrintHeader.AutoSize = true;
            this.cbPrintHeader.Location = new System.Drawing.Point(419, 18);
            this.cbPrintHeader.Name = "cbPrintHeader";
            this.cbPrintHeader.Size = new System.Drawing.Size(75, 21);
            this.cbPrintHeader.TabIndex = 78;
            this.cbPrintHeader.Text = "打印页眉";
            this.cbPrintHeader.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.cbPageNumsStyle);
            this.groupBox13.Controls.Add(this.cbPageNumLocation);
            this.groupBox13.Controls.Add(this.label21);
            this.groupBox13.Controls.Add(this.label22);
            this.groupBox13.Controls.Add(this.cbPrintPageNum);
            this.groupBox13.Location = new System.Drawing.Point(10, 194);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(496, 52);
            this.groupBox13.TabIndex = 85;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "页码";
            // 
            // cbPageNumsStyle
            // 
            this.cbPageNumsStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPageNumsStyle.FormattingEnabled = true;
            this.cbPageNumsStyle.Items.AddRange(new object[] {
            "1",
            "-1-",
            "第 1 页",
            "第 1 页 共 1 页"});
            this.cbPageNumsStyle.Location = new System.Drawing.Point(220, 16);
            this.cbPageNumsStyle.Name = "cbPageNumsStyle";
            this.cbPageNumsStyle.Size = new System.Drawing.Size(116, 25);
            this.cbPageNumsStyle.TabIndex = 50;
            // 
            // cbPageNumLocation
            // 
            this.cbPageNumLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPageNumLocation.FormattingEnabled = true;
            this.cbPageNumLocation.Items.AddRange(new object[] {
            "页脚靠左",
            "页脚居中",
            "页脚靠右"});
            this.cbPageNumLocation.Location = new System.Drawing.Point(47, 16);
            this.cbPageNumLocation.Name = "cbPageNumLocation";
            this.cbPageNumLocation.Size = new System.Drawing.Size(126, 25);
            this.cbPageNumLocation.TabIndex = 48;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(179, 19);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(44, 17);
            this.label21.TabIndex = 49;
            this.label21.Text = "样式：";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(6, 19);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(44, 17);
            this.label22.TabIndex = 48;
            this.label22.Text = "位置：";
            // 
            // cbPrintPageNum
            // 
            this.cbPrintPageNum.AutoSize = true;
            this.cbPrintPageNum.Location = new System.Drawing.Point(418, 18);
            this.cbPrintPageNum.Name = "cbPrintPageNum";
            this.cbPrintPageNum.Size = new System.Drawing.Size(75, 21);
            this.cbPrintPageNum.TabIndex = 48;
            this.cbPrintPageNum.Text = "打印页码";
            this.cbPrintPageNum.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.numMarginBottom);
            this.groupBox14.Controls.Add(this.label24);
            this.groupBox14.Controls.Add(this.numMarginTop);
            this.groupBox14.Controls.Add(this.label23);
            this.groupBox14.Controls.Add(this.numMarginRight);
            this.groupBox14.Controls.Add(this.label25);
            this.groupBox14.Controls.Add(this.numMarginLeft);
            this.groupBox14.Controls.Add(this.label26);
            this.groupBox14.Location = new System.Drawing.Point(10, 252);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(496, 59);
            this.groupBox14.TabIndex = 86;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "页边距（mm）";
            // 
            // numMarginBottom
            // 
            this.numMarginBottom.Location = new System.Drawing.Point(440, 25);
            this.numMarginBottom.Name = "numMarginBottom";
            this.numMarginBottom.Size = new System.Drawing.Size(50, 23);
            this.numMarginBottom.TabIndex = 58;
            this.numMarginBottom.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(388, 27);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(56, 17);
            this.label24.TabIndex = 57;
            this.label24.Text = "下边距：";
            // 
            // numMarginTop
            // 
            this.numMarginTop.Location = new System.Drawing.Point(320, 25);
            this.numMarginTop.Name = "numMarginTop";
            this.numMarginTop.Size = new System.Drawing.Size(50, 23);
            this.numMarginTop.TabIndex = 56;
            this.numMarginTop.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(268, 27);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(56, 17);
            this.label23.TabIndex = 55;
            this.label23.Text = "上边距：";
            // 
            // numMarginRight
            // 
            this.numMarginRight.Location = new System.Drawing.Point(196, 25);
            this.numMarginRight.Name = "numMarginRight";
            this.numMarginRight.Size = new System.Drawing.Size(50, 23);
            this.numMarginRight.TabIndex = 54;
            this.numMarginRight.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(144, 27);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(56, 17);
            this.label25.TabIndex = 53;
            this.label25.Text = "右边距：";
            // 
            // numMarginLeft
            // 
            this.numMarginLeft.Location = new System.Drawing.Point(61, 25);
            this.numMarginLeft.Name = "numMarginLeft";
            this.numMarginLeft.Size = new System.Drawing.Size(50, 23);
            this.numMarginLeft.TabIndex = 52;
            this.numMarginLeft.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(9, 27);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(56, 17);
            this.label26.TabIndex = 51;
            this.label26.Text = "左边距：";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkParam7);
            this.groupBox2.Controls.Add(this.chkParam12);
            this.groupBox2.Controls.Add(this.chkParam2);
            this.groupBox2.Controls.Add(this.chkParam11);
            this.groupBox2.Controls.Add(this.chkParam10);
            this.groupBox2.Controls.Add(this.chkParam9);
            this.groupBox2.Controls.Add(this.chkParam8);
            this.groupBox2.Controls.Add(this.chkParam6);
            this.groupBox2.Controls.Add(this.chkParam5);
            this.groupBox2.Controls.Add(this.chkParam4);
            this.groupBox2.Controls.Add(this.chkParam3);
            this.groupBox2.Controls.Add(this.chkParam1);
            this.groupBox2.Location = new System.Drawing.Point(524, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(149, 188);
            this.groupBox2.TabIndex = 114;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Print Parameter";
            // 
            // chkParam7
            // 
            this.chkParam7.AutoSize = true;
            this.chkParam7.Location = new System.Drawing.Point(85, 22);
            this.chkParam7.Name = "chkParam7";
            this.chkParam7.Size = new System.Drawing.Size(48, 21);
            this.chkParam7.TabIndex = 1;
            this.chkParam7.Text = "RTL";
            this.chkParam7.UseVisualStyleBackColor = true;
            // 
            // chkParam12
            // 
            this.chkParam12.AutoSize = true;
            this.chkParam12.Location = new System.Drawing.Point(85, 152);
            this.chkParam12.Name = "chkParam12";
            this.chkParam12.Size = new System.Drawing.Size(52, 21);
            this.chkParam12.TabIndex = 1;
            this.chkParam12.Text = "DFN";
            this.chkParam12.UseVisualStyleBackColor = true;
            // 
            // chkParam2
            // 
            this.chkParam2.AutoSize = true;
            this.chkParam2.Location = new System.Drawing.Point(12, 48);
            this.chkParam2.Name = "chkParam2";
            this.chkParam2.Size = new System.Drawing.Size(40, 21);
            this.chkParam2.TabIndex = 1;
            this.chkParam2.Text = "JC";
            this.chkParam2.UseVisualStyleBackColor = true;
            // 
            // chkParam11
            // 
            this.chkParam11.AutoSize = true;
            this.chkParam11.Location = new System.Drawing.Point(85, 126);
            this.chkParam11.Name = "chkParam11";
            this.chkParam11.Size = new System.Drawing.Size(54, 21);
            this.chkParam11.TabIndex = 1;
            this.chkParam11.Text = "EMX";
            this.chkParam11.UseVisualStyleBackColor = true;
            // 
            // chkParam10
            // 
            this.chkParam10.AutoSize = true;
            this.chkParam10.Location = new System.Drawing.Point(85, 100);
            this.chkParam10.Name = "chkParam10";
            this.chkParam10.Size = new System.Drawing.Size(55, 21);
            this.chkParam10.TabIndex = 1;
            this.chkParam10.Text = "VMX";
            this.chkParam10.UseVisualStyleBackColor = true;
            // 
            // chkParam9
            // 
            this.chkParam9.AutoSize = true;
            this.chkParam9.Location = new System.Drawing.Point(85, 74);
            this.chkParam9.Name = "chkParam9";
            this.chkParam9.Size = new System.Drawing.Size(56, 21);
            this.chkParam9.TabIndex = 1;
            this.chkParam9.Text = "DMX";
            this.chkParam9.UseVisualStyleBackColor = true;
            // 
            // chkParam8
            // 
            this.chkParam8.AutoSize = true;
            this.chkParam8.Location = new System.Drawing.Point(85, 48);
            this.chkParam8.Name = "chkParam8";
            this.chkParam8.Size = new System.Drawing.Size(53, 21);
            this.chkParam8.TabIndex = 1;
            this.chkParam8.Text = "FMX";
            this.chkParam8.UseVisualStyleBackColor = true;
            // 
            // chkParam6
            // 
            this.chkParam6.AutoSize = true;
            this.chkParam6.Location = new System.Drawing.Point(12, 152);
            this.chkParam6.Name = "chkParam6";
            this.chkParam6.Size = new System.Drawing.Size(51, 21);
            this.chkParam6.TabIndex = 1;
            this.chkParam6.Text = "RSU";
            this.chkParam6.UseVisualStyleBackColor = true;
            // 
            // chkParam5
            // 
            this.chkParam5.AutoSize = true;
            this.chkParam5.Location = new System.Drawing.Point(12, 126);
            this.chkParam5.Name = "chkParam5";
            this.chkParam5.Size = new System.Drawing.Size(57, 21);
            this.chkParam5.TabIndex = 1;
            this.chkParam5.Text = "RMN";
            this.chkParam5.UseVisualStyleBackColor = true;
            // 
            // chkParam4
            // 
            this.chkParam4.AutoSize = true;
            this.chkParam4.Location = new System.Drawing.Point(12, 100);
            this.chkParam4.Name = "chkParam4";
            this.chkParam4.Size = new System.Drawing.Size(55, 21);
            this.chkParam4.TabIndex = 1;
            this.chkParam4.Text = "RMX";
            this.chkParam4.UseVisualStyleBackColor = true;
            // 
            // chkParam3
            // 
            this.chkParam3.AutoSize = true;
            this.chkParam3.Location = new System.Drawing.Point(12, 74);
            this.chkParam3.Name = "chkParam3";
            this.chkParam3.Size = new System.Drawing.Size(49, 21);
            this.chkParam3.TabIndex = 1;
            this.chkParam3.Text = "RSP";
            this.chkParam3.UseVisualStyleBackColor = true;
            // 
            // chkParam1
            // 
            this.chkParam1.AutoSize = true;
            this.chkParam1.Checked = true;
            this.chkParam1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkParam1.Enabled = false;
            this.chkParam1.Location = new System.Drawing.Point(12, 22);
            this.chkParam1.Name = "chkParam1";
            this.chkParam1.Size = new System.Drawing.Size(57, 21);
            this.chkParam1.TabIndex = 0;
            this.chkParam1.Text = "BETA";
            this.chkParam1.UseVisualStyleBackColor = true;
            // 
            // CYBENIAFrmReportSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 370);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnPrintPreview);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnPrint);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CYBENIAFrmReportSetup";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report";
            this.groupBox8.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMarginLeft)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnPrintPreview;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.ComboBox cbFooterSize;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbFooterLocation;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtFooterData;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox cbPrintFooter;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.ComboBox cbFieldSize;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.ComboBox cbHeaderLocation;
        private System.Windows.Forms.TextBox txtHeaderData;
        private System.Windows.Forms.ComboBox cbHeaderSize;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.CheckBox cbPrintHeader;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.ComboBox cbPageNumsStyle;
        private System.Windows.Forms.ComboBox cbPageNumLocation;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox cbPrintPageNum;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.NumericUpDown numMarginBottom;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.NumericUpDown numMarginTop;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown numMarginRight;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown numMarginLeft;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkParam5;
        private System.Windows.Forms.CheckBox chkParam4;
        private System.Windows.Forms.CheckBox chkParam3;
        private System.Windows.Forms.CheckBox chkParam1;
        private System.Windows.Forms.CheckBox chkParam7;
        private System.Windows.Forms.CheckBox chkParam12;
        private System.Windows.Forms.CheckBox chkParam11;
        private System.Windows.Forms.CheckBox chkParam10;
        private System.Windows.Forms.CheckBox chkParam9;
        private System.Windows.Forms.CheckBox chkParam8;
        private System.Windows.Forms.CheckBox chkParam6;
        private System.Windows.Forms.CheckBox chkParam2;

    }
}
