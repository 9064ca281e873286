namespace SlimJpegTool
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.btnExec = new System.Windows.Forms.Button();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.labTip = new System.Windows.Forms.Label();
            this.cbQuality = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chbKeepCreateTime = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labTipProgress = new System.Windows.Forms.Label();
            this.cbThreadNum = new System.Windows.Forms.ComboBox();
            this.chbJpeg = new System.Windows.Forms.CheckBox();
            this.chbPng = new System.Windows.Forms.CheckBox();
            this.chbHeic = new System.Windows.Forms.CheckBox();
            this.cbRunMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labOutPath = new System.Windows.Forms.Label();
            this.btnViewLog = new System.Windows.Forms.Button();
            this.btnSetOutpuPath = new System.Windows.Forms.Button();
            this.tbOutputPath = new System.Windows.Forms.TextBox();
            this.btnOpenOutputPath = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cbMinFileSize = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labProgressStatus = new System.Windows.Forms.Label();
            this.labProgressInfo = new System.Windows.Forms.Label();
            this.btnCloseTip = new System.Windows.Forms.Button();
            this.labPathAddTip = new System.Windows.Forms.Label();
            this.chbAutoFixExtName = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnResize = new System.Windows.Forms.Button();
            this.chbHeicExtAppendIOS = new System.Windows.Forms.CheckBox();
            this.chbKeepModTime = new System.Windows.Forms.CheckBox();
            this.btnExecLog = new System.Windows.Forms.Button();
            this.cbMaxFileSize = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chbMovToMp4 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnExec
            // 
            this.btnExec.Location = new System.Drawing.Point(593, 267);
            this.btnExec.Name = "btnExec";
            this.btnExec.Size = new System.Drawing.Size(75, 23);
            this.btnExec.TabIndex = 0;
            this.btnExec.Text = "批处理";
            this.btnExec.UseVisualStyleBackColor = true;
            this.btnExec.Click += new System.EventHandler(this.btnExec_Click);
            // 
            // tbPath
            // 
            this.tbPath.AllowDrop = true;
            this.tbPath.Location = new System.Drawing.Point(15, 87);
            this.tbPath.Multiline = true;
            this.tbPath.Name = "tbPath";
            this.tbPath.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbPath.Size = new System.Drawing.Size(655, 173);
            this.tbPath.TabIndex = 1;
            this.tbPath.TextChanged += new System.EventHandler(this.tbPath_TextChanged);
            this.tbPath.DragDrop += new System.Windows.Forms.DragEventHandler(this.tbPath_DragDrop);
            this.tbPath.DragEnter += new System.Windows.Forms.DragEventHandler(this.tbPath_DragEnter);
            // 
            // labTip
            // 
            this.labTip.AutoSize = true;
            this.labTip.Location = new System.Drawing.Point(12, 63);
            this.labTip.Name = "labTip";
            this.labTip.Size = new System.Drawing.Size(143, 12);
            this.labTip.TabIndex = 2;
            this.labTip.Text = "待处理的目录(每行一个）";
            this.labTip.Click += new System.EventHandler(this.labTip_Click);
            // 
            // cbQuality
            // 
            this.cbQuality.FormattingEnabled = true;
            this.cbQuality.Items.AddRange(new object[] {
            "10-能看出是啥就行",
            "20-极小体积",
            "30-小体积（低保真需求）",
            "50-中等（一般资料存档，低保真需求）",
            "60",
            "75-默认-画质较好（高保真需求）",
            "85-画质较好（高清照片，高保真需求）",
            "90-极高画质"});
            this.cbQuality.Location = new System.Drawing.Point(71, 270);
            this.cbQuality.Name = "cbQuality";
            this.cbQuality.Size = new System.Drawing.Size(209, 20);
            this.cbQuality.TabIndex = 5;
            this.cbQuality.Text = " 75-默认";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(13, 273);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "质量选项";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // chbKeepCreateTime
            // 
            this.chbKeepCreateTime.AutoSize = true;
            this.chbKeepCreateTime.Location = new System.Drawing.Point(295, 271);
            this.chbKeepCreateTime.Name = "chbKeepCreateTime";
            this.chbKeepCreateTime.Size = new System.Drawing.Size(96, 16);
            this.chbKeepCreateTime.TabIndex = 8;
            this.chbKeepCreateTime.Text = "保留创建时间";
            this.chbKeepCreateTime.UseVisualStyleBackColor = true;
            this.chbKeepCreateTime.CheckedChanged += new System.EventHandler(this.chbKeepCreateTime_CheckedChanged);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(253, 160);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(173, 32);
            this.progressBar1.Step = 5;
            this.progressBar1.TabIndex = 9;
            this.progressBar1.Value = 1;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // labTipProgress
            // 
            this.labTipProgress.BackColor = System.Drawing.SystemColors.Control;
            this.labTipProgress.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labTipProgress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labTipProgress.Location = new System.Drawing.Point(13, 316);
            this.labTipProgress.Name = "labTipProgress";
            this.labTipProgress.Size = new System.Drawing.Size(658, 20);
            this.labTipProgress.TabIndex = 10;
            this.labTipProgress.Text = "100 / 200";
            this.labTipProgress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labTipProgress.Visible = false;
            // 
            // cbThreadNum
            // 
            this.cbThreadNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThreadNum.FormattingEnabled = true;
            this.cbThreadNum.Items.AddRange(new object[] {
            "1-单线程",
            "2-半数线程",
            "3-全部线程",
            "4-极限"});
            this.cbThreadNum.Location = new System.Drawing.Point(397, 270);
            this.cbThreadNum.Name = "cbThreadNum";
            this.cbThreadNum.Size = new System.Drawing.Size(109, 20);
            this.cbThreadNum.TabIndex = 11;
            // 
            // chbJpeg
            // 
            this.chbJpeg.AutoSize = true;
            this.chbJpeg.Checked = true;
            this.chbJpeg.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbJpeg.Location = new System.Drawing.Point(498, 62);
            this.chbJpeg.Name = "chbJpeg";
            this.chbJpeg.Size = new System.Drawing.Size(54, 16);
            this.chbJpeg.TabIndex = 12;
            this.chbJpeg.Text = "*.jpg";
            this.chbJpeg.UseVisualStyleBackColor = true;
            // 
            // chbPng
            // 
            this.chbPng.AutoSize = true;
            this.chbPng.Location = new System.Drawing.Point(555, 62);
            this.chbPng.Name = "chbPng";
            this.chbPng.Size = new System.Drawing.Size(54, 16);
            this.chbPng.TabIndex = 13;
            this.chbPng.Text = "*.png";
            this.chbPng.UseVisualStyleBackColor = true;
            // 
            // chbHeic
            // 
            this.chbHeic.AutoSize = true;
            this.chbHeic.Location = new System.Drawing.Point(612, 62);
            this.chbHeic.Name = "chbHeic";
            this.chbHeic.Size = new System.Drawing.Size(60, 16);
            this.chbHeic.TabIndex = 14;
            this.chbHeic.Text = "*.heic";
            this.chbHeic.UseVisualStyleBackColor = true;
            this.chbHeic.CheckedChanged += new System.EventHandler(this.chbHeic_CheckedChanged);
            // 
            // cbRunMode
            // 
            this.cbRunMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRunMode.FormattingEnabled = true;
            this.cbRunMode.Items.AddRange(new object[] {
            "1-输出到新目录（仅处理过的图片）",
            "2-在原目录处理，备份到输出路径"});
            this.cbRunMode.Location = new System.Drawing.Point(81, 7);
            this.cbRunMode.Margin = new System.Windows.Forms.Padding(2);
            this.cbRunMode.Name = "cbRunMode";
            this.cbRunMode.Size = new System.Drawing.Size(234, 20);
            this.cbRunMode.TabIndex = 15;
            this.cbRunMode.SelectedIndexChanged += new System.EventHandler(this.cbRunMode_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "工作模式";
            // 
            // labOutPath
            // 
            this.labOutPath.AutoSize = true;
            this.labOutPath.Location = new System.Drawing.Point(15, 39);
            this.labOutPath.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labOutPath.Name = "labOutPath";
            this.labOutPath.Size = new System.Drawing.Size(53, 12);
            this.labOutPath.TabIndex = 17;
            this.labOutPath.Text = "输出路径";
            this.labOutPath.Click += new System.EventHandler(this.labOutPath_Click);
            // 
            // btnViewLog
            // 
            this.btnViewLog.Location = new System.Drawing.Point(594, 5);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(75, 23);
            this.btnViewLog.TabIndex = 18;
            this.btnViewLog.Text = "查看日志";
            this.btnViewLog.UseVisualStyleBackColor = true;
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            // 
            // btnSetOutpuPath
            // 
            this.btnSetOutpuPath.Location = new System.Drawing.Point(320, 4);
            this.btnSetOutpuPath.Margin = new System.Windows.Forms.Padding(2);
            this.btnSetOutpuPath.Name = "btnSetOutpuPath";
            this.btnSetOutpuPath.Size = new System.Drawing.Size(86, 23);
            this.btnSetOutpuPath.TabIndex = 20;
            this.btnSetOutpuPath.Text = "设置输出路径";
            this.btnSetOutpuPath.UseVisualStyleBackColor = true;
            this.btnSetOutpuPath.Click += new System.EventHandler(this.btnSetOutpuPath_Click);
            // 
            // tbOutputPath
            // 
            this.tbOutputPath.Location = new System.Drawing.Point(81, 35);
            this.tbOutputPath.Margin = new System.Windows.Forms.Padding(2);
            this.tbOutputPath.Name = "tbOutputPath";
            this.tbOutputPath.Size = new System.Drawing.Size(506, 21);
            this.tbOutputPath.TabIndex = 21;
            this.tbOutputPath.TextChanged += new System.EventHandler(this.tbOutputPath_TextChanged);
            // 
            // btnOpenOutputPath
            // 
            this.btnOpenOutputPath.Enabled = false;
            this.btnOpenOutputPath.Location = new System.Drawing.Point(594, 33);
            this.btnOpenOutputPath.Name = "btnOpenOutputPath";
            this.btnOpenOutputPath.Size = new System.Drawing.Size(75, 23);
            this.btnOpenOutputPath.TabIndex = 22;
            this.btnOpenOutputPath.Text = "查看输出";
            this.btnOpenOutputPath.UseVisualStyleBackColor = true;
            this.btnOpenOutputPath.Click += new System.EventHandler(this.btnOpenOutputPath_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(159, 59);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 23;
            this.btnAdd.Text = "增加目录";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cbMinFileSize
            // 
            this.cbMinFileSize.FormattingEnabled = true;
            this.cbMinFileSize.Items.AddRange(new object[] {
            "50",
            "100",
            "200",
            "300",
            "500"});
            this.cbMinFileSize.Location = new System.Drawing.Point(332, 61);
            this.cbMinFileSize.Name = "cbMinFileSize";
            this.cbMinFileSize.Size = new System.Drawing.Size(66, 20);
            this.cbMinFileSize.TabIndex = 24;
            this.cbMinFileSize.Text = "100";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(248, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 25;
            this.label3.Text = "文件过滤(KB)";
            // 
            // labProgressStatus
            // 
            this.labProgressStatus.AutoSize = true;
            this.labProgressStatus.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labProgressStatus.Location = new System.Drawing.Point(291, 129);
            this.labProgressStatus.Name = "labProgressStatus";
            this.labProgressStatus.Size = new System.Drawing.Size(72, 27);
            this.labProgressStatus.TabIndex = 26;
            this.labProgressStatus.Text = "燃脂中";
            this.labProgressStatus.Visible = false;
            this.labProgressStatus.Click += new System.EventHandler(this.labProgressStatus_Click);
            // 
            // labProgressInfo
            // 
            this.labProgressInfo.AutoSize = true;
            this.labProgressInfo.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labProgressInfo.Location = new System.Drawing.Point(133, 196);
            this.labProgressInfo.Name = "labProgressInfo";
            this.labProgressInfo.Size = new System.Drawing.Size(434, 27);
            this.labProgressInfo.TabIndex = 27;
            this.labProgressInfo.Text = "体重： xxx MB， 已减掉 xxx MB，   减重 23%";
            this.labProgressInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labProgressInfo.Visible = false;
            // 
            // btnCloseTip
            // 
            this.btnCloseTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCloseTip.Location = new System.Drawing.Point(407, 130);
            this.btnCloseTip.Name = "btnCloseTip";
            this.btnCloseTip.Size = new System.Drawing.Size(75, 25);
            this.btnCloseTip.TabIndex = 28;
            this.btnCloseTip.Text = "我好棒！";
            this.btnCloseTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCloseTip.UseVisualStyleBackColor = true;
            this.btnCloseTip.Visible = false;
            this.btnCloseTip.Click += new System.EventHandler(this.btnCloseTip_Click);
            // 
            // labPathAddTip
            // 
            this.labPathAddTip.AutoSize = true;
            this.labPathAddTip.BackColor = System.Drawing.Color.Transparent;
            this.labPathAddTip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labPathAddTip.Location = new System.Drawing.Point(161, 172);
            this.labPathAddTip.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labPathAddTip.Name = "labPathAddTip";
            this.labPathAddTip.Size = new System.Drawing.Size(373, 25);
            this.labPathAddTip.TabIndex = 29;
            this.labPathAddTip.Text = "可以拖拽需要处理的文件夹到这里；也可以";
            this.labPathAddTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chbAutoFixExtName
            // 
            this.chbAutoFixExtName.AccessibleDescription = "12314";
            this.chbAutoFixExtName.AutoSize = true;
            this.chbAutoFixExtName.Location = new System.Drawing.Point(426, 9);
            this.chbAutoFixExtName.Name = "chbAutoFixExtName";
            this.chbAutoFixExtName.Size = new System.Drawing.Size(144, 16);
            this.chbAutoFixExtName.TabIndex = 30;
            this.chbAutoFixExtName.Text = "自动修正原文件扩展名";
            this.chbAutoFixExtName.UseVisualStyleBackColor = true;
            this.chbAutoFixExtName.MouseHover += new System.EventHandler(this.chbAutoFixExtName_MouseHover);
            // 
            // btnResize
            // 
            this.btnResize.Location = new System.Drawing.Point(512, 268);
            this.btnResize.Name = "btnResize";
            this.btnResize.Size = new System.Drawing.Size(75, 23);
            this.btnResize.TabIndex = 31;
            this.btnResize.Text = "原尺寸";
            this.btnResize.UseVisualStyleBackColor = true;
            this.btnResize.Visible = false;
            this.btnResize.Click += new System.EventHandler(this.btnResize_Click);
            // 
            // chbHeicExtAppendIOS
            // 
            this.chbHeicExtAppendIOS.AutoSize = true;
            this.chbHeicExtAppendIOS.Location = new System.Drawing.Point(397, 293);
            this.chbHeicExtAppendIOS.Name = "chbHeicExtAppendIOS";
            this.chbHeicExtAppendIOS.Size = new System.Drawing.Size(150, 16);
            this.chbHeicExtAppendIOS.TabIndex = 32;
            this.chbHeicExtAppendIOS.Text = "为Heic文件增加IOS后缀";
            this.chbHeicExtAppendIOS.UseVisualStyleBackColor = true;
            this.chbHeicExtAppendIOS.CheckedChanged += new System.EventHandler(this.chbHeicExtAppendIOS_CheckedChanged);
            // 
            // chbKeepModTime
            // 
            this.chbKeepModTime.AutoSize = true;
            this.chbKeepModTime.Location = new System.Drawing.Point(295, 293);
            this.chbKeepModTime.Name = "chbKeepModTime";
            this.chbKeepModTime.Size = new System.Drawing.Size(96, 16);
            this.chbKeepModTime.TabIndex = 33;
            this.chbKeepModTime.Text = "保留修改时间";
            this.chbKeepModTime.UseVisualStyleBackColor = true;
            // 
            // btnExecLog
            // 
            this.btnExecLog.Location = new System.Drawing.Point(593, 290);
            this.btnExecLog.Name = "btnExecLog";
            this.btnExecLog.Size = new System.Drawing.Size(75, 23);
            this.btnExecLog.TabIndex = 34;
            this.btnExecLog.Text = "处理LOG";
            this.btnExecLog.UseVisualStyleBackColor = true;
            this.btnExecLog.Visible = false;
            this.btnExecLog.Click += new System.EventHandler(this.btnExecLog_Click);
            // 
            // cbMaxFileSize
            // 
            this.cbMaxFileSize.FormattingEnabled = true;
            this.cbMaxFileSize.Items.AddRange(new object[] {
            "50",
            "100",
            "200",
            "300",
            "500"});
            this.cbMaxFileSize.Location = new System.Drawing.Point(410, 62);
            this.cbMaxFileSize.Name = "cbMaxFileSize";
            this.cbMaxFileSize.Size = new System.Drawing.Size(82, 20);
            this.cbMaxFileSize.TabIndex = 35;
            this.cbMaxFileSize.Text = "99999";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(399, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 25;
            this.label4.Text = "~";
            // 
            // chbMovToMp4
            // 
            this.chbMovToMp4.AutoSize = true;
            this.chbMovToMp4.Location = new System.Drawing.Point(15, 294);
            this.chbMovToMp4.Name = "chbMovToMp4";
            this.chbMovToMp4.Size = new System.Drawing.Size(156, 16);
            this.chbMovToMp4.TabIndex = 33;
            this.chbMovToMp4.Text = "重新封装mov为mp4[BETA]";
            this.chbMovToMp4.UseVisualStyleBackColor = true;
            this.chbMovToMp4.Visible = false;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(685, 341);
            this.Controls.Add(this.cbMaxFileSize);
            this.Controls.Add(this.btnExecLog);
            this.Controls.Add(this.chbMovToMp4);
            this.Controls.Add(this.chbKeepModTime);
            this.Controls.Add(this.chbHeicExtAppendIOS);
            this.Controls.Add(this.btnResize);
            this.Controls.Add(this.chbAutoFixExtName);
            this.Controls.Add(this.btnCloseTip);
            this.Controls.Add(this.labProgressStatus);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.labPathAddTip);
            this.Controls.Add(this.labProgressInfo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbMinFileSize);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnOpenOutputPath);
            this.Controls.Add(this.tbOutputPath);
            this.Controls.Add(this.btnSetOutpuPath);
            this.Controls.Add(this.btnViewLog);
            this.Controls.Add(this.labOutPath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbRunMode);
            this.Controls.Add(this.chbHeic);
            this.Controls.Add(this.chbPng);
            this.Controls.Add(this.chbJpeg);
            this.Controls.Add(this.cbThreadNum);
            this.Controls.Add(this.labTipProgress);
            this.Controls.Add(this.chbKeepCreateTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbQuality);
            this.Controls.Add(this.labTip);
            this.Controls.Add(this.tbPath);
            this.Controls.Add(this.btnExec);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "瘦图-衣带渐宽终不悔";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnExec;
        private System.Windows.Forms.TextBox tbPath;
        private System.Windows.Forms.Label labTip;
        private System.Windows.Forms.ComboBox cbQuality;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chbKeepCreateTime;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label labTipProgress;
        private System.Windows.Forms.ComboBox cbThreadNum;
        private System.Windows.Forms.CheckBox chbJpeg;
        private System.Windows.Forms.CheckBox chbPng;
        private System.Windows.Forms.CheckBox chbHeic;
        private System.Windows.Forms.ComboBox cbRunMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labOutPath;
        private System.Windows.Forms.Button btnViewLog;
        private System.Windows.Forms.Button btnSetOutpuPath;
        private System.Windows.Forms.TextBox tbOutputPath;
        private System.Windows.Forms.Button btnOpenOutputPath;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ComboBox cbMinFileSize;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labProgressStatus;
        private System.Windows.Forms.Label labProgressInfo;
        private System.Windows.Forms.Button btnCloseTip;
        private System.Windows.Forms.Label labPathAddTip;
        private System.Windows.Forms.CheckBox chbAutoFixExtName;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnResize;
        private System.Windows.Forms.CheckBox chbHeicExtAppendIOS;
        private System.Windows.Forms.CheckBox chbKeepModTime;
        private System.Windows.Forms.Button btnExecLog;
        private System.Windows.Forms.ComboBox cbMaxFileSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chbMovToMp4;
    }
}
