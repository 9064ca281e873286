/*
 * Collects folders and encoding options from the form, validates them into a ProcessArgs and
 * drives ProcessCore through two phases. A click on the run button validates on the UI thread,
 * then queues the file search on the thread pool. When the search ends, setWorking and
 * startReEncodingImages are posted back through the captured SynchronizationContext. Those prompts
 * run on the UI thread and lead to doWork. ProcessCore reports back through preWork and postWork,
 * which also Post to the UI thread, while timer1 polls the shared ProcessCoreStatus every second
 * to draw progress and detect the end. A version check runs on its own thread at load.
 */
using TortaRelCSharpClass;
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using SlimJpegTool.src.slimJpegTool.core;
using SlimJpegTool.src.slimjpegtool.encodefix;

namespace SlimJpegTool
{
    public partial class FrmMain : Form, IProcessCoreCallback
    {
        /// <summary>
        /// Built in the constructor with this form as its callback; processCoreStatus holds the
        /// status object it exposes, which the click handlers and timer1_Tick read and write
        /// directly.
        /// </summary>
        ProcessCore processCore;
        ProcessCoreStatus processCoreStatus;

        /// <summary>
        /// Captured at the end of the constructor, after InitializeComponent has created the
        /// controls, on the thread that builds the form; every worker-to-UI hand-off in this class
        /// is a Post through it.
        /// </summary>
        private SynchronizationContext m_SyncContext = null;
        /// <summary>
        /// 静态全局对象
        /// </summary>
        public static FrmMain frmMain;
        /// <summary>
        /// Order matters here: controls must exist before any property is set, and processCore must
        /// be initialised before its ProcessCoreStatus is read. The window title gets the assembly
        /// version and the last write time of the assembly file appended.
        /// </summary>
        public FrmMain()
        {
            MainLogUtil.getLogger().logAndFlush("启动程序>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            InitializeComponent();
            processCore = new ProcessCore(this);
            processCore.init();
            processCoreStatus = processCore.ProcessCoreStatus;
            // Index 0 is the first run-mode item, so btnExec_Click parses run mode 1 unless the
            // user picks another.
            cbRunMode.SelectedIndex = 0;
            // This exact placeholder string means that no output path was chosen; btnExec_Click,
            // btnSetOutpuPath_Click and tbOutputPath_TextChanged all compare against it verbatim,
            // so it must stay identical in every place.
            tbOutputPath.Text = "(在原目录同级自动生成输出路径)";
            Text = Text + "(" + this.GetType().Assembly.GetName().Version.ToString() + ", BuildTime: " + System.IO.File.GetLastWriteTime(this.GetType().Assembly.Location).ToString() + ")";
            this.progressBar1.Visible = false;
            this.labPathAddTip.Text = $"点击增加路径按钮；拖拽文件夹到这里{Environment.NewLine}复制粘贴路径到这里；直接编辑删除";

            // 设置处理线程数量的方法
             cbThreadNum.SelectedIndex = 0;

            m_SyncContext = SynchronizationContext.Current;
            frmMain = this;
        }

        private void labTip_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The same button starts a run and stops one. While isExec is set it only asks processCore
        /// to stop. Otherwise every check below returns after showing a message, before any work is
        /// queued.
        /// </summary>
        private void btnExec_Click(object sender, EventArgs e)
        {
            if (processCoreStatus.isExec)
            {
                this.processCore.requestStop();
                return;
            }

            MainLogUtil.getLogger().logAndFlush("==每次点击批处理的分界线========================================================");
            ProcessArgs args = new ProcessArgs();

            // 统一换行
            resortPaths();

            // Takes the number before the first dash, e.g. "2-在原目录处理，备份到输出路径" gives 2. A dash at
            // position 0 or a parse failure leaves runMode at 1.
            String userSelectRunMode = cbRunMode.Text.Trim();
            int runMode = 1;
            try
            {
                if (userSelectRunMode.IndexOf("-") > 0)
                {
                    runMode = Int32.Parse(userSelectRunMode.Substring(0, userSelectRunMode.IndexOf("-")));
                }
                else
                {
                    runMode = Int32.Parse(userSelectRunMode);
                }

            }
            catch (Exception)
            {
                // do nothing
            }

            // Only 1 and 2 are mapped; any other number leaves currentRunMode at whatever
            // ProcessArgs starts with.
            switch (runMode)
            {
                case 1:
                    args.currentRunMode = RunMode.NewPathOnlyEncoded;
                    break;
                case 2:
                    args.currentRunMode = RunMode.OriginalPath;
                    break;
            }
            // Every mode other than NewPathOnlyEncoded counts as overwriting, which later triggers
            // the extra backup confirmation.
            if (args.currentRunMode == RunMode.NewPathOnlyEncoded)
            {
                args.bOverwrite = false;
            }
            else
            {
                args.bOverwrite = true;
            }

            // 参数检测
            // 待处理路径实际还至少一个存在才可以；
            int validPathCount = 0;
            if (tbPath.Lines.Length == 0)
            {
                MessageBox.Show(this, "请输入一个待处理的目录", "提示");
                return;
            }

            // 点击设置后，输出路径不应该能修改
            if (!"(在原目录同级自动生成输出路径)".Equals(tbOutputPath.Text.Trim()))
            {
                // Any text other than the placeholder is treated as an explicit output folder and
                // must already exist.
                args.outputPath = tbOutputPath.Text.Trim();
                // 输出路径的校验
                if (!Directory.Exists(args.outputPath))
                {
                    MessageBox.Show(this, "输出路径不存在", "提示");
                    args.outputPath = null;
                    return;
                }
            }
            else
            {
                args.outputPath = null;
            }

            // Every non-blank line must be an existing directory. The first missing one aborts the
            // whole run, and a DirectoryInfo constructor exception for a malformed path is
            // reported as a format error.
            foreach (string path in tbPath.Lines)
            {
                string pathTrim = path.Trim();
                if (pathTrim.Length == 0)
                {
                    continue;
                }
                try
                {
                    // 待处理的目录
                    DirectoryInfo doDir = new DirectoryInfo(pathTrim);
                    if (!doDir.Exists)
                    {
                        MessageBox.Show(this, "目录不存在: " + pathTrim, "提示");
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(this, "目录格式不正确: " + pathTrim, "提示");
                    return;
                }


                if (! string.IsNullOrEmpty(args.outputPath))
                {
                    // Only strings that are identical after lowercasing match, so a trailing
                    // separator or a subfolder of the output path is not caught here.
                    if (pathTrim.ToLower().Equals(args.outputPath.ToLower()))
                    {
                        MessageBox.Show(this, "不能将输出路径和待处理路径设置相同", "提示");
                        return;
                    }
                }
                validPathCount ++;

            }
            // Missing directories have already returned above, so this counts the lines that
            // passed every check.
            if (validPathCount == 0)
            {
                MessageBox.Show(this, "所有目录都不存在", "提示");
                return;
            }

            // 参数准备
            // 最大文件限制
            String curMinFileSize = cbMinFileSize.Text.Trim();
            try
            {
                // The box is in KB and the args are in bytes: "100" gives 102400. Zero or negative
                // input is rejected, and non-numeric input lands in the catch.
                args.fileSizeMin = Int32.Parse(curMinFileSize) * 1024;
                if (args.fileSizeMin <= 0)
                {
                    MessageBox.Show(this, "最大值不应小于0", "提示");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(this, "小文件限制设置有误，请输入纯数字", "提示");
                return;
            }
            String curMaxFileSize = cbMaxFileSize.Text.Trim();
            try
            {
                // The default "99999" gives 102,398,976 bytes; the upper bound must not be below
                // the lower bound.
                args.fileSizeMax = Int32.Parse(curMaxFileSize) * 1024;
                if (args.fileSizeMax < args.fileSizeMin)
                {
                    MessageBox.Show(this, "最大值不应小于最小值", "提示");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(this, "小文件限制设置有误，请输入纯数字", "提示");
                return;
            }

            // These lines were already lowercased, trimmed and deduplicated by resortPaths at the
            // start of this handler.
            args.paths = tbPath.Lines;
            args.bAutoFixFileExtName = chbAutoFixExtName.Checked;
            // Filters are lowercase with a leading dot; the jpg box adds both spellings. With no
            // box checked the filter list is left empty.
            args.fileExtNameFilter.Clear();
            if (chbJpeg.Checked)
            {
                args.fileExtNameFilter.Add(".jpeg");
                args.fileExtNameFilter.Add(".jpg");
            }
            if (chbPng.Checked)
            {
                args.fileExtNameFilter.Add(".png");
            }
            if (chbHeic.Checked)
            {
                args.fileExtNameFilter.Add(".heic");
            }

            args.bHeicExtAppendIOS = chbHeicExtAppendIOS.Checked;
            args.bMovToMp4 = chbMovToMp4.Checked;

            String curQuality = cbQuality.Text.Trim();
            // Parsed like the run mode: the initial text " 75-默认" trims to "75-默认" and gives 75.
            // Unparsable text silently keeps defaultQuality, and no range is checked.
            args.quality = args.defaultQuality;
            try
            {
                if (curQuality.IndexOf("-")>0)
                {
                    args.quality = Int32.Parse(curQuality.Substring(0, curQuality.IndexOf("-")));
                }
                else
                {
                    args.quality = Int32.Parse(curQuality);
                }
                
            }
            catch (Exception)
            {
            }


            args.bKeepCreateTime = chbKeepCreateTime.Checked;
            args.bKeepModTime = chbKeepModTime.Checked;
             

            // 线程数量
            int maxThreadCount = System.Environment.ProcessorCount;
            // With 8 processors the options give 1, 4, 6 and 12 threads for choices 1 to 4. A
            // parse failure leaves 1.
            args.taskThreadNum = 1;
            try
            {
                int threadNum = 1;
                String tn = cbThreadNum.Text.Trim();
                if (tn.IndexOf("-") > 0)
                {
                    threadNum = Int32.Parse(tn.Substring(0, tn.IndexOf("-")));
                }
                else
                {
                    threadNum = Int32.Parse(tn);
                }
                if (threadNum == 2)
                {
                    args.taskThreadNum = maxThreadCount / 2;
                }
                if (threadNum == 3)
                {
                    args.taskThreadNum = maxThreadCount - 2;
                }
                if (threadNum == 4)
                {
                    args.taskThreadNum =  (int) (maxThreadCount * 1.5);
                }
                // 处理器少时，2、3 算出来可能是 0 或负数，至少 1 个线程
                args.taskThreadNum = Math.Max(1, args.taskThreadNum);
            }
            catch (Exception)
            {
            }

            // 流程开始控制
            this.processCoreStatus.curStep = ProcessCoreStatus.Step.FindFiles;
            // Cleared before the search so that startReEncodingImages only reacts to an extension
            // fix made during this run.
            processCoreStatus.hasAutoFixedFileExtName = false;
            MainLogUtil.getLogger().logAndFlush("开始查找文件");
            // Inputs stay disabled until findAndCheckFiles posts setWorking(false) after the
            // search.
            setWorking(true);
            // The search runs on a pool thread so the form keeps pumping messages; args travels as
            // the work item state.
            ThreadPool.QueueUserWorkItem(new WaitCallback(findAndCheckFiles), args);
        }





        /// <summary>
        /// Takes object so it fits the SendOrPostCallback signature used by Post; obj is a boxed
        /// bool.
        /// </summary>
        private void setWorking(object obj)
        {
            if ((bool)obj)
            {
                this.tbPath.Enabled = false;
                this.btnExec.Enabled = false;
                this.btnAdd.Enabled = false;
                this.labProgressStatus.Visible = true;
                this.labProgressStatus.Text = "请稍等...";
            }
            else
            {
                this.tbPath.Enabled = true;
                this.btnExec.Enabled = true;
                this.btnAdd.Enabled = true;
                this.labProgressStatus.Visible = false;
                this.labProgressStatus.Text = "";
            }
        }

        /// <summary>
        /// Runs on a pool thread and blocks in findNeedFiles. It then queues two UI callbacks in
        /// this order: first re-enable the inputs, then ask the user about re-encoding.
        /// </summary>
        private void findAndCheckFiles(object obj)
        {
            ProcessArgs args = (ProcessArgs)obj;

            processCore.findNeedFiles(args);

            m_SyncContext.Post(setWorking, false);
            // ui线程可以操作
            m_SyncContext.Post(startReEncodingImages, args);

            
        }

        /**
         * run in ui thread!!!
         */
        private void startReEncodingImages(object obj)
        {
            // Runs on the UI thread after the search. It returns without work when no file was
            // found, when the user declines after an extension fix, or when either confirmation is
            // cancelled. Only after every prompt passes does it switch the step and call doWork.
            ProcessArgs args = (ProcessArgs)obj;
            if (processCoreStatus.fileStatVO.count == 0)
            {
                MessageBox.Show(this, "没有找的待处理的文件", "提示");
                return;
            }

            if (processCoreStatus.hasAutoFixedFileExtName)
            {
                MainLogUtil.getLogger().logAndFlush("发现扩展名有误的文件，已完成自动修复");
                if (MessageBox.Show(this, "发现扩展名有误的文件，已完成自动修复，可点击【查看日志】打开“主日志/log.log”查看修复记录。" + Environment.NewLine + Environment.NewLine + "是否继续压缩处理？", "提示", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            DialogResult result = MessageBox.Show(this, "当前选择的质量为：" + args.quality + ", 找到需要处理的文件有 " + processCoreStatus.fileStatVO.count + " 个, 共 " + (processCoreStatus.fileStatVO.size / 1024 / 1024) + " MB, 线程数：" + args.taskThreadNum + ",  是否开始执行？", "提示", MessageBoxButtons.OKCancel);
            if (!result.Equals(DialogResult.OK))
            {
                return;
            }

            // The second confirmation appears only in overwrite mode, where originals are replaced
            // and backed up.
            if (args.bOverwrite)
            {
                result = MessageBox.Show(this, "覆盖原文件，会自动备份，请注意磁盘空间, 是否开始执行？", "提示", MessageBoxButtons.OKCancel);
                if (!result.Equals(DialogResult.OK))
                {
                    return;
                }
            }

            this.processCoreStatus.curStep = ProcessCoreStatus.Step.ReEncode;
            processCore.doWork(args);
        }


        /// <summary>
        /// Callback from ProcessCore that may arrive on any thread; the report is marshalled to the
        /// UI thread and shown by onFinishReport.
        /// </summary>
        public void postWork(String reportMessage)
        {
            m_SyncContext.Post(onFinishReport, reportMessage);
        }

        /// <summary>
        /// Normalises the path box: each line is lowercased and trimmed, blank lines are dropped,
        /// and duplicates collapse in the HashSet. For example "D:\Pics", " d:\pics " and "" become
        /// one line "d:\pics". HashSet does not promise first-seen order, so lines may be
        /// reordered.
        /// </summary>
        private void resortPaths()
        {
            HashSet<string> tempSet = new HashSet<string>();
            foreach (string path in tbPath.Lines)
            {
                string validPath = path.ToLower().Trim();
                if (validPath.Length > 0)
                {
                    tempSet.Add(validPath);
                }
            }

            string nowText = "";
            foreach (string temp in tempSet)
            {
                if (nowText.Length == 0)
                {
                    nowText = temp;
                }
                else
                {
                    nowText += Environment.NewLine + temp;
                }
            }

            tbPath.Text = nowText;
        }

        private void pathsAdd(string newPath)
        {
            // The assignment inside the condition trims newPath in place; null or whitespace-only
            // input adds nothing.
            if (newPath == null || (newPath = newPath.Trim()).Length == 0)
            {
                return;
            }
            newPath = newPath.ToLower();
            // Existing lines are normalised first, but the new path is appended without a
            // duplicate check; the next resortPaths, run by btnExec_Click, removes any repeat.
            resortPaths();


            if (tbPath.Text.Length == 0)
            {
                tbPath.Text = newPath;
            }
            else
            {
                tbPath.Text = tbPath.Text + Environment.NewLine + newPath;
            }
        }
        /**
         * 根据main logic thread 前置准备工作
         */
        private void preWorking(object o)
        {
            // 关闭编辑！
            tbPath.Enabled = false;
            // 启动定时器
            timer1.Enabled = true;
            // 启动进度框
            progressBar1.Value = 0;
            progressBar1.Visible = true;

            // 页面对象调整
            btnExec.Text = "停止";
            labTipProgress.Text = "";
            labTipProgress.Visible = true;
            btnCloseTip.Visible = false;
            labProgressInfo.Visible = true;
            labProgressInfo.Text = "";
            labProgressStatus.Text = "燃脂中";
            labProgressStatus.Visible = true;
        }
        #region IProcessCoreCallback 成员

        /// <summary>
        /// do preWorking on main logic thread
        /// </summary>
        public void preWork()
        {
            // ProcessCore may call this from a worker thread, so the control changes in preWorking
            // are posted to the UI thread instead of being run here.
            m_SyncContext.Post(preWorking, null);
        }

        #endregion

        private void chbOverwrite_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Polls the shared status once a second while timer1 is enabled. When isExec is false it
        /// switches to the finished state and stops the timer. The rest of this tick still runs
        /// once more, so the final numbers are drawn. btnExec stays disabled until
        /// btnCloseTip_Click.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!processCoreStatus.isExec)
            {
                this.btnExec.Text = "批处理";
                this.btnExec.Enabled = false;
                labTipProgress.Text = "";
                labTipProgress.Visible = false;
                this.timer1.Enabled = false;
                this.btnCloseTip.Visible = true;
                this.labProgressStatus.Text = "减肥成功";
            }
            // The detail text refreshes only while the bar is below 100, which is why reaching 100
            // below refreshes it one last time.
            if (progressBar1.Value < 100)
            {
                labTipProgress.Text = this.processCore.getProgressInfo();
            }

            // 进度采用文件计数
            int nextPercentage = processCoreStatus.processedCount * 100 / processCoreStatus.totalCount;
            // Integer percent of files, e.g. 37 of 120 gives 30. The bar only moves forward, and
            // it jumps to 100 once every file is counted.
            if (nextPercentage > progressBar1.Value)
            {
                if (processCoreStatus.processedCount >= processCoreStatus.totalCount)
                {
                    progressBar1.Value = 100;
                    labTipProgress.Text = this.processCore.getProgressInfo();
                }
                else
                {
                    progressBar1.Value = nextPercentage;
                }
            }

            // 最新体重： md mb
            double totalOldMb = (processCoreStatus.totalOldSizeByte ) * 1.0 / 1024 / 1024;
            // 已减掉           
            double hasCutMb = (processCoreStatus.totalCutSizeByte ) * 1.0 / 1024 / 1024;
            // Saving as a share of original bytes, e.g. 30 MB cut from 120 MB gives 25.00%.
            double percentage = (processCoreStatus.totalCutSizeByte * 100.0 / processCoreStatus.totalOldSizeByte);
            labProgressInfo.Text = String.Format("体重：{0:0.0} MB，已减掉 {1:0.0} MB， 减重 {2:0.00}%" + "\r\n" + WorkingSlogan.getSlogan(), totalOldMb, hasCutMb, percentage);

        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            MainLogUtil.getLogger().logAndFlush("主窗体开始加载");

            // The update check does network I/O, so it runs on a separate thread to keep the form
            // from waiting on it while loading.
            Thread thread = new Thread(() =>
            {
                this.checkUpdateVersion();
            });
            thread.Start();
        }

        private void labOutPath_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Acts as a toggle. When a path is set it offers to go back to the placeholder; otherwise
        /// it opens a folder picker and stores the choice.
        /// </summary>
        private void btnSetOutpuPath_Click(object sender, EventArgs e)
        {
            // 如果之前设置了，then reset
            if (!"(在原目录同级自动生成输出路径)".Equals(tbOutputPath.Text.Trim()))
            {
                DialogResult r = MessageBox.Show(this, "是否清空输出路径，在原目录同级自动生成输出路径。", "提示", MessageBoxButtons.OKCancel);
                if (r == DialogResult.OK)
                {
                    tbOutputPath.Text = "(在原目录同级自动生成输出路径)";
                    btnSetOutpuPath.Text = "设置输出路径";
                }
            }
            else // 设置路径
            {
                FolderBrowserDialog folder = new FolderBrowserDialog();
                folder.Description = "选择输出的路径";
                DialogResult result = folder.ShowDialog();
                if (result == DialogResult.OK)
                {
                    tbOutputPath.Text = folder.SelectedPath;
                    btnSetOutpuPath.Text = "清空设置路径";
                }
            }
        }

        private void tbOutputPath_TextChanged(object sender, EventArgs e)
        {
            // The placeholder is not a directory, so the open button stays disabled until a real,
            // existing folder is entered. The button label follows the text even when it is typed
            // by hand.
            btnOpenOutputPath.Enabled = Directory.Exists(tbOutputPath.Text.Trim());
            if ("(在原目录同级自动生成输出路径)".Equals(tbOutputPath.Text.Trim()))
            {
                btnSetOutpuPath.Text = "设置输出路径";
            }
            else
            {
                btnSetOutpuPath.Text = "清空设置路径";
            }
        }

        private void btnOpenOutputPath_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("Explorer.exe", tbOutputPath.Text.Trim());
        }

        private void btnViewLog_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("Explorer.exe", processCore.logPath);
        }




        /// <summary>
        /// Runs on the thread started in FrmMain_Load. It fetches and deserialises the version JSON
        /// and compares versionCode with the local one. Every exception is logged and swallowed,
        /// and a null result returns quietly.
        /// </summary>
        private void checkUpdateVersion()
        {
            try
            {
                MainLogUtil.getLogger().logAndFlush("检查新版本，检测地址：" + ConfigVO.UpdateJSONURL);
                HttpHelper h = new HttpHelper();
                string json = h.HttpGet(ConfigVO.UpdateJSONURL);

                UpdateVersionVO v = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateVersionVO>(json);
                if (v == null)
                {
                    return;
                }
                if (v.versionCode > ConfigVO.localVersionCode)
                {
                    MainLogUtil.getLogger().logAndFlush("检测到新版本 " + v.versionName);
                    // 在 UI 线程弹出提示，本线程等待结果
                    DialogResult dr = (DialogResult)this.Invoke(new Func<DialogResult>(() => MessageBox.Show(this, "检测到新版本 " + v.versionName + "，下载安装？", "更新提醒", MessageBoxButtons.OKCancel)));
                    if (DialogResult.OK == dr)
                    {
                        System.Diagnostics.Process.Start("Explorer.exe", ConfigVO.ToolWebHomePage);
                    }
                }
                else
                {
                    MainLogUtil.getLogger().logAndFlush("当前已经是最新版 ");
                }
            }
            catch(Exception e)
            {
                MainLogUtil.getLogger().logAndFlush("检查新版本失败！" + e.Message);
            }


        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = "选择输出的路径";
            DialogResult result = folder.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The chosen folder goes through pathsAdd, so it is lowercased and joins the
                // existing lines.
                pathsAdd(folder.SelectedPath);
            }
        }

        private void labProgressStatus_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Restores the idle layout after the finished state set by timer1_Tick; this is where
        /// btnExec is enabled again after a run.
        /// </summary>
        private void btnCloseTip_Click(object sender, EventArgs e)
        {
            progressBar1.Visible = false;
            
            labProgressStatus.Visible = false;
            labProgressInfo.Visible = false;
            btnCloseTip.Visible = false;

            tbPath.Enabled = true;
            btnExec.Enabled = true;
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the confirmation keeps the form open, so FrmMain_FormClosed and the log
            // close do not run.
            DialogResult r = MessageBox.Show(this, "是否关闭", "提示", MessageBoxButtons.OKCancel);
            if(r == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        private void tbPath_DragEnter(object sender, DragEventArgs e)
        {
            // Only file-drop data is accepted; dropping text or other formats shows the no-drop
            // cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void tbPath_DragDrop(object sender, DragEventArgs e)
        {
            // Each dropped item, file or folder, is added as a line. Non-directories are only
            // rejected later in btnExec_Click.
            foreach (String dirFile in (Array)e.Data.GetData(DataFormats.FileDrop))
            {
                pathsAdd(dirFile);
            }
        }

        private void tbPath_TextChanged(object sender, EventArgs e)
        {
            // The drag-and-drop hint shows only while the box holds nothing but whitespace.
            labPathAddTip.Visible = tbPath.Text.Trim().Length == 0;
        }

        private void chbAutoFixExtName_MouseHover(object sender, EventArgs e)
        {
            toolTip1.SetToolTip(this.chbAutoFixExtName, "原图片文件的扩展名可能与实际格式不一样，可以处理之前，自动修正。");
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 关闭窗体的时候做一些事儿
            MainLogUtil.getLogger().logAndFlush("程序关闭");
            // Closing the logger is the last step, after the closing message has been written.
            MainLogUtil.getLogger().close();
        }
        private void onFinishReport(object o)
        {
            // Uses the static form reference as owner; it is posted from postWork, so it runs on
            // the UI thread.
            MessageBox.Show(FrmMain.frmMain, (String) o, "提示");
        }

        private void btnResize_Click(object sender, EventArgs e)
        {
        }

        private void chbHeicExtAppendIOS_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cbRunMode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void chbKeepCreateTime_CheckedChanged(object sender, EventArgs e)
        {
            // Checking "keep create time" sets "keep mod time" to the same state; the latter can
            // still be changed on its own afterwards.
            chbKeepModTime.Checked = chbKeepCreateTime.Checked;
        }

        private void chbHeic_CheckedChanged(object sender, EventArgs e)
        {
            // Turning HEIC on or off sets the IOS suffix option to match.
            chbHeicExtAppendIOS.Checked = chbHeic.Checked;
        }

        /// <summary>
        /// The button is hidden in the designer. It asks for a log file, then a target folder, then
        /// confirmation, and runs ExecLog.execLog on a pool thread. The "running" message appears
        /// at once, without waiting for the work to finish.
        /// </summary>
        private void btnExecLog_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.Title = "请选择执行日志输出文件out.log";
            DialogResult dr = fileDlg.ShowDialog(this);
            if (dr == DialogResult.OK)
            {
                FolderBrowserDialog folder = new FolderBrowserDialog();
                folder.Description = "请选择out.log里编码后的文件的存放目录";
                DialogResult result = folder.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    if (MessageBox.Show("是否将[" + fileDlg.FileName + "]应用到["+ folder.SelectedPath + "]？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // 开始解析
                         ExecLog.ExecLogArg execLogArg = new ExecLog.ExecLogArg();
                        execLogArg.logFileName = fileDlg.FileName;
                        execLogArg.outPath = folder.SelectedPath;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(ExecLog.execLog), execLogArg);
                        MessageBox.Show("正在后台执行，请稍等！");
                    }
                }
            }
        }


        /// <summary>
        /// Counts clicks on the quality label. From the third click on, the hidden MOV-to-MP4
        /// option is shown, and the count is never reset.
        /// </summary>
        int count = 0;
        private void label2_Click(object sender, EventArgs e)
        {
            count ++;
            if (count>=3) 
            {
                this.chbMovToMp4.Visible = true;
            }
        }
    }
}
