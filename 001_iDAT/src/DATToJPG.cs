/*
 * Converts .dat files from a chosen folder into image files by XOR-ing every byte with a per-file
 * key, within a usage quota that a remote server reports. On construction the form reads a local
 * key, asks the server for the account's status through AppStart, and sets the size limit maxFile
 * and the purchase controls from the answer. The convert button repeats that check, walks the
 * folder's files through Service, and hands each qualifying file to a DecodeWorker on the thread
 * pool, one at a time. It then updates the quota labels and posts the usage count back. The
 * counters usedNum, allNum and decodeNum are shared across these steps and reset when a run ends,
 * while a background loop flashes two links for the life of the form.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace 微信电脑版DAT图片转换
{
    public class DATToJPG : Form
    {

        /// <summary>
        /// Server base address, read from the "url" appSetting when present, otherwise the built-in
        /// fallback; each endpoint path below is appended to it.
        /// </summary>
        string url = ConfigurationManager.AppSettings["url"] ?? "https://api.tools-demo.example";
        string getAuth = "/client/app/getAuth";
        string getAct = "/client/app/getAct";
        string sendUseNum = "/client/userInfo/sendUseNum";
        string sendLinkLog = "/client/app/sendLinkLog";
        string sendFilesLog = "/client/app/sendFilesLog";
        string getFakaLink = "/client/app/getFakaLink";
        int appId = 3;
        int appVer = 9;
        string appName = "BRASAVO";
        string appToken = "YOUR_APP_TOKEN";
        /// <summary>
        /// Largest file, in bytes, that a run will convert: 100 * 1024 = 102400 by default.
        /// setUserInfo raises it to 629145600 (600 * 1024 * 1024) only while the server reports
        /// quota left.
        /// </summary>
        int maxFile = 100 * 1024;
        /// <summary>
        /// Number of files over 102400 bytes converted in the current run; it is sent to the server
        /// and reset in the finally block.
        /// </summary>
        int usedNum = 0;//转换量接口 - 已转换量
        int allNum = 0;//总计
        int decodeNum = 0;//已完成转换
        /// <summary>
        /// Filled by getIniKey and sent with both the auth request and the usage report, so it must
        /// be set before either call.
        /// </summary>
        string appKey;


        /// <summary>
        /// InitializeComponent must run first because every later step touches controls. startIni
        /// does its network check synchronously here, so the window appears only after it returns.
        /// doChange is async void and returns at its first await, which leaves the flashing loop
        /// running in the background.
        /// </summary>
        public DATToJPG()
        {
            InitializeComponent();
            txtProsess.Hide();
            startIni();
            doChange();
        }

        /// <summary>
        /// getIniKey has to run before getAppAuth, because the auth call reads appKey. The result
        /// then decides maxFile and which purchase controls are shown.
        /// </summary>
        private void startIni()
        {
            string act;
            txtVerNum.Text = appVer.ToString();
            act = url + getAct;
            AppStart start = new AppStart();
            start.init(act, appId, appVer);
            getIniKey();
            JsonGetAuth rb = start.getAppAuth(url, getAuth, appKey, appId, appVer, appName, appToken);
            setUserInfo(rb);
        }

        private void btnSelectDatDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                boxDatDir.Text = folder.SelectedPath;
            }
        }

        private void btnSelectSaveDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            if (folder.ShowDialog() == DialogResult.OK)
            {
                boxSaveDir.Text = folder.SelectedPath;
            }
        }

        private void getKey()
        {
            Service service = new Service();
            appKey = service.readKey();
        }

        /// <summary>
        /// config.ini is a relative path, so it resolves against the current working directory. If
        /// the file is missing it is built first, so readIniFile always has a file to read.
        /// </summary>
        private void getIniKey()
        {
            Service service = new Service();
            if (!File.Exists(@"config.ini"))
            {
                service.buildIniFile();
            }
            appKey = service.readIniFile();
        }



        private async void doChange()
        {
            await changeColor();
        }

        /// <summary>
        /// FlashLinks never returns, so this task never completes and the await in doChange never
        /// resumes.
        /// </summary>
        private async Task<int> changeColor()
        {
            return await Task.Run<int>(FlashLinks);
        }

        /// <summary>
        /// A null result, taken as no connection, leaves maxFile unchanged, so only files up to
        /// 102400 bytes can be converted. Any other result shows the account fields, and the size
        /// limit is lifted only when remain_num is above zero. For example, remain_num 5 sets
        /// maxFile to 629145600, while remain_num 0 shows the message and keeps the current limit.
        /// </summary>
        private void setUserInfo(JsonGetAuth rb)
        {
            if (rb == null)
            {
                endTime.Text = "请联网后重新打开软件";
                useNum.Text = "请联网后重新打开软件";
                userName.Text = "请联网后重新打开软件";
                remainNum.Text = "请联网后重新打开软件";
                txtNewPose.Show();
                picBuyIt.Show();
                txtBuy.Show();
            }
            else
            {
                endTime.Text = rb.end_time;
                useNum.Text = rb.use_num.ToString();
                remainNum.Text = rb.remain_num.ToString();
                userName.Text = rb.order_man;

                if (rb.remain_num <= 0)
                {
                    MessageBox.Show("您的额度已用完请联系客服购买更多额度,手机：10000000000 微信：service_demo");
                    txtNewPose.Show();
                    picBuyIt.Show();
                    txtBuy.Show();
                }
                else
                {
                    maxFile = 629145600;//600M
                    txtNewPose.Hide();
                    picBuyIt.Hide();
                    txtBuy.Hide();
                }
            }

        }



        /// <summary>
        /// The url parameter hides the field of the same name: the link is built from the
        /// parameter, and the log call uses this.url. The browser is opened only for an absolute
        /// http or https address, and if the default handler throws, Internet Explorer is tried
        /// instead. The link is logged whether or not it was opened.
        /// </summary>
        private void OpenUrl(string url)
        {
            string fakaLink;
            fakaLink = url + GetResourceString(1324) + appName;
            Uri linkUri;
            if (Uri.TryCreate(fakaLink, UriKind.Absolute, out linkUri)
                && (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps))
            {
                try
                {
                    Process.Start(fakaLink);
                }
                catch
                {
                    Process.Start("IExplore.exe", linkUri.AbsoluteUri);
                }
            }

            Service service = new Service();
            service.sendLinkLog(this.url + sendLinkLog, appId, appVer, fakaLink, appToken);


        }

        /// <summary>
        /// The default link is used when the server request throws; any exception is swallowed.
        /// Whichever link results then goes through OpenUrl, which appends a further suffix before
        /// opening it.
        /// </summary>
        private void OpenFaka()
        {
            MessageBox.Show("需要购买请求联系客服\n\n手机：10000000000 微信：service_demo");
            GetRegCode getRegCode = new GetRegCode();
            getRegCode.Show();
            SomePeople somePeople = new SomePeople();
            somePeople.Show();
            string fakaLink = "https://www.tools-demo.example/thread/27.html";
            try
            {
                string fakaUrl = url + getFakaLink;
                FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>());
                Service service = new Service();
                fakaLink = service.getHttpApi(fakaUrl, content);
            }
            catch
            {
                
            }
            OpenUrl(fakaLink);
        }

        private void txtBlog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("https://www.tools-demo.example/category/8.html");
        }

        private void txtNewPose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFaka();
        }

        private void DATToJPG_Load(object sender, EventArgs e)
        {

        }

        private void txtReg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetRegCode getRegCode = new GetRegCode();
            getRegCode.Show();
        }

        private void txtBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFaka();
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("https://www.tools-demo.example/thread/30.html");
        }

        private void linkLabel2_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("https://www.tools-demo.example/thread/23.html");
        }

        private void linkLabel3_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("https://www.tools-demo.example/thread/35.html");
        }

        private void findWg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("https://www.tools-demo.example/thread/15.html");
        }

        private void newVerInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("https://www.tools-demo.example/thread/24.html");
        }

        /// <summary>
        /// The app exits right after starting the process, without waiting for it.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (!File.Exists("710weixindet.exe"))
            {
                MessageBox.Show("微信电脑端数据转换器可能被杀毒软件删除，请到下载站（download-site.example）重新下载");
                return;
            }
            MessageBox.Show("7-10用于解压微信电脑端数据转换器，若已安装，可直接运行微信电脑端数据转换器");
            Process p = new Process();
            p.StartInfo.FileName = "winrar-x64-650sc.exe";
            p.StartInfo.Arguments = "";
            p.Start();
            Application.Exit();
        }


        /// <summary>
        /// 颜色闪烁
        /// </summary>
        /// <returns></returns>
        private int FlashLinks()
        {
            while (true)
            {
                if (IsHandleCreated) BeginInvoke((Action)(() =>
                {
                    txtNewPose.LinkColor = Color.Magenta;
                    newVerInfo.LinkColor = Color.Magenta;
                }));
                Thread.Sleep(1000);
                if (IsHandleCreated) BeginInvoke((Action)(() =>
                {
                    txtNewPose.LinkColor = Color.Blue;
                    newVerInfo.LinkColor = Color.Blue;
                }));
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// The first key value is the XOR byte, and the second chooses the extension: 0 gives none,
        /// 1 .jpg, 2 .gif, 3 .png, and any other value also leaves it empty. For example, a key of
        /// {x, 3} with x not zero yields ".png", and a first value of 0 forces no extension. The
        /// whole file is read into memory before decoding.
        /// </summary>
        public async Task<int> doConvert(String filePath, String fileName)
        {
            DecodeWorker worker = new DecodeWorker();
            worker.Owner = this;
            worker.fileName = fileName;
            worker.service = new Service();
            worker.extName = "";//扩展名
            worker.key = worker.service.getKeyAndExt(filePath);//解码key
            switch (worker.key[1])
            {
                case 0:
                    worker.extName = "";
                    break;
                case 1:
                    worker.extName = ".jpg";
                    break;
                case 2:
                    worker.extName = ".gif";
                    break;
                case 3:
                    worker.extName = ".png";
                    break;
            }
            if (worker.key[0] == 0)
            {
                worker.extName = "";
            }
            worker.byteFile = File.ReadAllBytes(filePath);
            return await Task.Run<int>(worker.Decode);
        }

        /// <summary>
        /// The button stays disabled until the finally block, which blocks a second run from
        /// starting while one is in progress. startIni is re-run first so the quota is fresh. If
        /// checkDir returns 0, the method returns at once and re-enables the button.
        /// </summary>
        private async void btnGoDecode_Click(object sender, EventArgs e)
        {
            btnGoDecode.Enabled = false;
            startIni();
            txtProsess.Show();
            Service service = new Service();
            service.datDir = boxDatDir.Text;
            service.saveDir = boxSaveDir.Text;
            if (service.checkDir() == 0)
            {
                btnGoDecode.Enabled = true;
                return;
            }
            if (boxDatDir.Text.Contains(GetResourceString(4118)))
            {
                MessageBox.Show(GetResourceString(4132));
            }
            try
            {
                FileInfo[] files = service.getFilesName();
                Service logService = new Service();
                // allNum counts every file whose path passes the name filter, regardless of size.
                // The report at the end compares this total with decodeNum.
                allNum = 0;
                foreach (FileInfo file in files)
                {
                    if (file.FullName.Contains(GetResourceString(4276)))
                    {
                        allNum++;
                    }
                }
                foreach (FileInfo file in files)
                {
                    FileStream fileStream = File.OpenRead(file.FullName);
                    long fileLength = fileStream.Length;
                    fileStream.Close();
                    // Files over maxFile or failing the name filter are skipped and never counted
                    // in decodeNum. They therefore appear as not converted in the final message.
                    if (fileLength > maxFile || !file.FullName.Contains(GetResourceString(4276)))
                    {
                        continue;
                    }
                    decodeNum = decodeNum + 1;
                    // Each conversion is awaited before the next file begins, so files are decoded
                    // one at a time, and the UI thread stays responsive between them.
                    await doConvert(file.FullName, file.Name.Replace(GetResourceString(4286), ""));
                    txtProsess.Text = "转换完成，转换数量：" + allNum + "，生成数量：" + decodeNum;
                    // Only files over 102400 bytes use quota. Such files pass the maxFile check
                    // only after setUserInfo has raised the limit, so both labels then hold
                    // numbers written from the auth result. When the remaining count reaches 0,
                    // maxFile drops back to 102400, and larger files later in the same run are
                    // skipped.
                    if (fileLength > 100 * 1024)
                    {
                        usedNum++;//已转换量
                        int decodeRemainNum = int.Parse(remainNum.Text) - 1;//剩余次数
                        int createNum = int.Parse(useNum.Text) + 1;
                        if (decodeRemainNum <= 0)
                        {
                            decodeRemainNum = 0;
                            maxFile = 100 * 1024;
                            txtNewPose.Show();
                            picBuyIt.Show();
                            txtBuy.Show();
                        }
                        remainNum.Text = decodeRemainNum.ToString();
                        useNum.Text = createNum.ToString();
                    }
                }

                string charInfo = Environment.GetEnvironmentVariable(GetResourceString(184));
                var postData = new Dictionary<string, string>(){
                    { "app_key", appKey},
                    { "soft_id", appId.ToString()},
                    { "soft_ver", appVer.ToString()},
                    { GetResourceString(270), appName},
                    { GetResourceString(292), charInfo},
                    { "mac_info", appToken},
                    { GetResourceString(4340), usedNum.ToString()},
                };
                FormUrlEncodedContent content = new FormUrlEncodedContent(postData);
                // A failed usage report is ignored, so the result message is still shown.
                try
                {
                    logService.getHttpApi(url + sendUseNum, content);
                }
                catch
                {
                    // 连不上服务器也照常给出转换结果
                }

                // Clamped at 0. For example, allNum 10 and decodeNum 7 give 3, which selects the
                // first message; 10 and 10 give 0, which selects the second.
                int notConvertNum = allNum - decodeNum > 0 ? allNum - decodeNum : 0;
                if (notConvertNum > 0)
                {
                    MessageBox.Show(GetResourceString(4358) + decodeNum.ToString() + GetResourceString(4376) + notConvertNum.ToString() + GetResourceString(4396));
                }
                else
                {
                    MessageBox.Show(GetResourceString(4358) + decodeNum.ToString() + GetResourceString(4376) + notConvertNum.ToString() + GetResourceString(4436));
                }
            }
            finally
            {
                // Resetting here, even after an exception, gives every run counters that start at
                // 0.
                usedNum = 0;
                allNum = 0;
                decodeNum = 0;
                txtProsess.Hide();
                btnGoDecode.Enabled = true;
            }
        }

        /// <summary>
        /// Looks up a text from ResourceTable by its numeric id; the meaning of each id is held in
        /// that table.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return ResourceTable.GetString(id);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 系统生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DATToJPG));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.boxDatDir = new System.Windows.Forms.TextBox();
            this.boxSaveDir = new System.Windows.Forms.TextBox();
            this.btnSelectDatDir = new System.Windows.Forms.Button();
            this.btnSelectSaveDir = new System.Windows.Forms.Button();
            this.btnGoDecode = new System.Windows.Forms.Button();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.txtBlog = new System.Windows.Forms.LinkLabel();
            this.userName = new System.Windows.Forms.Label();
            this.remainNum = new System.Windows.Forms.Label();
            this.endTime = new System.Windows.Forms.Label();
            this.txtNewPose = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtVerNum = new System.Windows.Forms.Label();
            this.txtReg = new System.Windows.Forms.LinkLabel();
            this.txtBuy = new System.Windows.Forms.LinkLabel();
            this.txtProsess = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.picBuyIt = new System.Windows.Forms.PictureBox();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.findWg = new System.Windows.Forms.LinkLabel();
            this.useNum = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.newVerInfo = new System.Windows.Forms.LinkLabel();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picBuyIt)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 157);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "微信数据目录";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 190);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "图片保存目录";
            // 
            // boxDatDir
            // 
            this.boxDatDir.Location = new System.Drawing.Point(106, 153);
            this.boxDatDir.Name = "boxDatDir";
            this.boxDatDir.Size = new System.Drawing.Size(640, 21);
            this.boxDatDir.TabIndex = 2;
            // 
            // boxSaveDir
            // 
            this.boxSaveDir.Location = new System.Drawing.Point(106, 186);
            this.boxSaveDir.Name = "boxSaveDir";
            this.boxSaveDir.Size = new System.Drawing.Size(640, 21);
            this.boxSaveDir.TabIndex = 3;
            // 
            // btnSelectDatDir
            // 
            this.btnSelectDatDir.Location = new System.Drawing.Point(752, 152);
            this.btnSelectDatDir.Name = "btnSelectDatDir";
            this.btnSelectDatDir.Size = new System.Drawing.Size(75, 23);
            this.btnSelectDatDir.TabIndex = 4;
            this.btnSelectDatDir.Text = "选择";
            this.btnSelectDatDir.UseVisualStyleBackColor = true;
            this.btnSelectDatDir.Click += new System.EventHandler(this.btnSelectDatDir_Click);
            // 
            // btnSelectSaveDir
            // 
            this.btnSelectSaveDir.Location = new System.Drawing.Point(752, 185);
            this.btnSelectSaveDir.Name = "btnSelectSaveDir";
            this.btnSelectSaveDir.Size = new System.Drawing.Size(75, 23);
            this.btnSelectSaveDir.TabIndex = 5;
            this.btnSelectSaveDir.Text = "选择";
            this.btnSelectSaveDir.UseVisualStyleBackColor = true;
            this.btnSelectSaveDir.Click += new System.EventHandler(this.btnSelectSaveDir_Click);
            // 
            // btnGoDecode
            // 
            this.btnGoDecode.Location = new System.Drawing.Point(329, 241);
            this.btnGoDecode.Name = "btnGoDecode";
            this.btnGoDecode.Size = new System.Drawing.Size(193, 54);
            this.btnGoDecode.TabIndex = 6;
            this.btnGoDecode.Text = "转换";
            this.btnGoDecode.UseVisualStyleBackColor = true;
            this.btnGoDecode.Click += new System.EventHandler(this.btnGoDecode_Click);
            // 
            // txtBlog
            // 
            this.txtBlog.AutoSize = true;
            this.txtBlog.Location = new System.Drawing.Point(773, 428);
            this.txtBlog.Name = "txtBlog";
            this.txtBlog.Size = new System.Drawing.Size(89, 12);
            this.txtBlog.TabIndex = 9;
            this.txtBlog.TabStop = true;
            this.txtBlog.Text = "velnonex-空空";
            this.txtBlog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtBlog_LinkClicked);
            // 
            // userName
            // 
            this.userName.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.userName.Location = new System.Drawing.Point(367, 26);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(442, 36);
            this.userName.TabIndex = 17;
            this.userName.Text = "请联网后重新打开软件";
            this.userName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // remainNum
            // 
            this.remainNum.AutoSize = true;
            this.remainNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.remainNum.Location = new System.Drawing.Point(13, 412);
            this.remainNum.Name = "remainNum";
            this.remainNum.Size = new System.Drawing.Size(11, 12);
            this.remainNum.TabIndex = 14;
            this.remainNum.Text = "请联网后重新打开软件";
            this.remainNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // endTime
            // 
            this.endTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.endTime.Location = new System.Drawing.Point(41, 26);
            this.endTime.Name = "endTime";
            this.endTime.Size = new System.Drawing.Size(290, 36);
            this.endTime.TabIndex = 16;
            this.endTime.Text = "请联网后重新打开软件";
            this.endTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtNewPose
            // 
            this.txtNewPose.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNewPose.LinkColor = System.Drawing.Color.Magenta;
            this.txtNewPose.Location = new System.Drawing.Point(253, 373);
            this.txtNewPose.Name = "txtNewPose";
            this.txtNewPose.Size = new System.Drawing.Size(346, 22);
            this.txtNewPose.TabIndex = 18;
            this.txtNewPose.TabStop = true;
            this.txtNewPose.Text = "获取最新版";
            this.txtNewPose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtNewPose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtNewPose_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 428);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "版本";
            // 
            // txtVerNum
            // 
            this.txtVerNum.AutoSize = true;
            this.txtVerNum.Location = new System.Drawing.Point(39, 428);
            this.txtVerNum.Name = "txtVerNum";
            this.txtVerNum.Size = new System.Drawing.Size(11, 12);
            this.txtVerNum.TabIndex = 20;
            this.txtVerNum.Text = "0";
            // 
            // txtReg
            // 
            this.txtReg.AutoSize = true;
            this.txtReg.Location = new System.Drawing.Point(56, 428);
            this.txtReg.Name = "txtReg";
            this.txtReg.Size = new System.Drawing.Size(65, 12);
            this.txtReg.TabIndex = 21;
            this.txtReg.TabStop = true;
            this.txtReg.Text = "激活/购买";
            this.txtReg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtReg_LinkClicked);
            // 
            // txtBuy
            // 
            this.txtBuy.AutoSize = true;
            this.txtBuy.Location = new System.Drawing.Point(553, 69);
            this.txtBuy.Name = "txtBuy";
            this.txtBuy.Size = new System.Drawing.Size(77, 12);
            this.txtBuy.TabIndex = 22;
            this.txtBuy.TabStop = true;
            this.txtBuy.Text = "购买账号";
            this.txtBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtBuy_LinkClicked);
            // 
            // txtProsess
            // 
            this.txtProsess.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtProsess.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtProsess.Location = new System.Drawing.Point(27, 102);
            this.txtProsess.Name = "txtProsess";
            this.txtProsess.Size = new System.Drawing.Size(800, 46);
            this.txtProsess.TabIndex = 50;
            this.txtProsess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // linkLabel1
            // 
            this.linkLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(86)))), ((int)(((byte)(255)))));
            this.linkLabel1.LinkColor = System.Drawing.Color.White;
            this.linkLabel1.Location = new System.Drawing.Point(506, 412);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(236, 28);
            this.linkLabel1.TabIndex = 84;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "》》如何使用软件《《";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // linkLabel2
            // 
            this.linkLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(86)))), ((int)(((byte)(255)))));
            this.linkLabel2.LinkColor = System.Drawing.Color.White;
            this.linkLabel2.Location = new System.Drawing.Point(329, 412);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(171, 28);
            this.linkLabel2.TabIndex = 84;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "修改微信保存路径";
            this.linkLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked_1);
            // 
            // picBuyIt
            // 
            this.picBuyIt.Image = ((System.Drawing.Image)(resources.GetObject("picBuyIt.Image")));
            this.picBuyIt.Location = new System.Drawing.Point(173, 241);
            this.picBuyIt.Name = "picBuyIt";
            this.picBuyIt.Size = new System.Drawing.Size(120, 120);
            this.picBuyIt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBuyIt.TabIndex = 85;
            this.picBuyIt.TabStop = false;
            // 
            // linkLabel3
            // 
            this.linkLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(86)))), ((int)(((byte)(255)))));
            this.linkLabel3.LinkColor = System.Drawing.Color.White;
            this.linkLabel3.Location = new System.Drawing.Point(157, 412);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(166, 28);
            this.linkLabel3.TabIndex = 84;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "微信聊天次数查看";
            this.linkLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel3_LinkClicked_1);
            // 
            // findWg
            // 
            this.findWg.AutoSize = true;
            this.findWg.Location = new System.Drawing.Point(809, 412);
            this.findWg.Name = "findWg";
            this.findWg.Size = new System.Drawing.Size(53, 12);
            this.findWg.TabIndex = 9;
            this.findWg.TabStop = true;
            this.findWg.Text = "视频教程";
            this.findWg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.findWg_LinkClicked);
            // 
            // useNum
            // 
            this.useNum.AutoSize = true;
            this.useNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.useNum.Location = new System.Drawing.Point(13, 400);
            this.useNum.Name = "useNum";
            this.useNum.Size = new System.Drawing.Size(11, 12);
            this.useNum.TabIndex = 15;
            this.useNum.Text = "0";
            this.useNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(158, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "总共次数";
            // 
            // newVerInfo
            // 
            this.newVerInfo.LinkColor = System.Drawing.Color.Blue;
            this.newVerInfo.Location = new System.Drawing.Point(27, 214);
            this.newVerInfo.Name = "newVerInfo";
            this.newVerInfo.Size = new System.Drawing.Size(800, 23);
            this.newVerInfo.TabIndex = 87;
            this.newVerInfo.TabStop = true;
            this.newVerInfo.Text = "附件为最新版本，点此下载";
            this.newVerInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.newVerInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.newVerInfo_LinkClicked);
            // 
            // button1
            // 
            this.button1.ForeColor = System.Drawing.Color.BlueViolet;
            this.button1.Location = new System.Drawing.Point(329, 301);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(193, 59);
            this.button1.TabIndex = 6;
            this.button1.Text = "密码：6666  微信电脑端数据 及 转换器，3.3M左右";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // DATToJPG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 450);
            this.Controls.Add(this.newVerInfo);
            this.Controls.Add(this.picBuyIt);
            this.Controls.Add(this.linkLabel3);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.txtProsess);
            this.Controls.Add(this.txtBuy);
            this.Controls.Add(this.txtReg);
            this.Controls.Add(this.txtVerNum);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNewPose);
            this.Controls.Add(this.userName);
            this.Controls.Add(this.remainNum);
            this.Controls.Add(this.useNum);
            this.Controls.Add(this.endTime);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.findWg);
            this.Controls.Add(this.txtBlog);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnGoDecode);
            this.Controls.Add(this.btnSelectSaveDir);
            this.Controls.Add(this.btnSelectDatDir);
            this.Controls.Add(this.boxSaveDir);
            this.Controls.Add(this.boxDatDir);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "DATToJPG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BRASAVO";
            this.Load += new System.EventHandler(this.DATToJPG_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picBuyIt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox boxDatDir;
        private System.Windows.Forms.TextBox boxSaveDir;
        private System.Windows.Forms.Button btnSelectDatDir;
        private System.Windows.Forms.Button btnSelectSaveDir;
        private System.Windows.Forms.Button btnGoDecode;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.LinkLabel txtBlog;
        private System.Windows.Forms.Label userName;
        private System.Windows.Forms.Label remainNum;
        private System.Windows.Forms.Label endTime;
        private System.Windows.Forms.LinkLabel txtNewPose;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label txtVerNum;
        private System.Windows.Forms.LinkLabel txtReg;
        private System.Windows.Forms.LinkLabel txtBuy;
        private System.Windows.Forms.Label txtProsess;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.PictureBox picBuyIt;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.LinkLabel findWg;
        private System.Windows.Forms.Label useNum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.LinkLabel newVerInfo;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// Holds everything needed to decode one file, so that Decode can run on the thread pool
        /// without parameters. Owner gives access to the save-folder text box.
        /// </summary>
        private sealed class DecodeWorker
        {
            public byte[] byteFile;
            public int[] key;
            public DATToJPG Owner;
            public string fileName;
            public string extName;
            public Service service;

            /// <summary>
            /// Decodes byteFile in place, replacing each byte with byte XOR key[0]; for example,
            /// 0x12 XOR 0x34 = 0x26. It saves the result to the save folder as fileName plus
            /// extName, so fileName "a" with ".jpg" becomes "a.jpg" there. It always returns 0.
            /// </summary>
            internal int Decode()
            {
                for (int i = 0; i < byteFile.Length; i++)
                {
                    byteFile[i] = (byte)(byteFile[i] ^ key[0]);//异或
                }
                string savePath = Owner.boxSaveDir.Text + Path.DirectorySeparatorChar + fileName + extName;
                service.saveFile(byteFile, savePath);
                return 0;
            }
        }
    }
}
