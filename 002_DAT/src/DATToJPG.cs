/*
 * Decodes DAT image files in a chosen folder into image files and manages a usage allowance
 * fetched from a remote API. Construction and each conversion run call startIni, which reads a
 * local key, asks the server for the account's state and lets setUserInfo set the size limit and
 * the visible purchase prompts. btnGoDecode_Click lists files through Service, skips oversized
 * ones, and awaits doConvert for each, which XORs every byte with a per-file key and writes the
 * result. Per-run counters (usedNum, allNum, decodeNum) are shared between the loop, the progress
 * label and the usage report, and are reset afterwards. Link handlers open pages and log each
 * click.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace 微信电脑版DAT图片转换
{
    public partial class DATToJPG : Form
    {
        /// <summary>
        /// Base address that every relative "Api/..." path below is appended to before a request.
        /// </summary>
        private string url;
        private string getAuth;
        private string getAct;
        private string sendUseNum;
        private string sendLinkLog;
        private string sendFilesLog;
        private string getFakaLink;
        private int appId;
        private int appVer;
        private string appName;
        private string appToken;
        /// <summary>
        /// Largest file size in bytes that will be converted; starts at 102400 (100 KiB) and is
        /// raised to 629145600 (600 MiB) by setUserInfo when the account has remaining uses.
        /// </summary>
        private int maxFile;
        /// <summary>
        /// Number of files above 100 KiB converted in the current run; sent to the server as
        /// use_num after the loop.
        /// </summary>
        private int usedNum;
        /// <summary>
        /// allNum is the number of listed files whose path contains ".dat"; decodeNum is the number
        /// actually converted. Both are per-run and reset in the click handler's finally block.
        /// </summary>
        private int allNum;
        private int decodeNum;
        private string appKey;
        private string[] args;

        /// <summary>
        /// Ends the process immediately, so the form can only be built through the constructor that
        /// takes arguments.
        /// </summary>
        public DATToJPG()
        {
            url = "http://5.service.example/";
            maxFile = 102400;
            usedNum = 0;
            allNum = 0;
            decodeNum = 0;
            sendLinkLog = "Api/sendLinkLog";
            sendFilesLog = "Api/sendFilesLog";
            sendUseNum = "Api/sendUseNum";
            getAuth = "Api/getAuth";
            getAct = "Api/getAct";
            getFakaLink = "Api/getFakaLink";
            appId = 3;
            appVer = 9;
            appName = "DAT图片转换";
            args = null;
            appToken = "微信电脑版DAT";
            Environment.Exit(0);
        }

        /// <summary>
        /// Builds the form only when the first argument is "parse"; any other value ends the
        /// process before any control exists. The url setting in the application config overrides
        /// the default base address.
        /// </summary>
        public DATToJPG(string[] args)
        {
            url = ConfigurationManager.AppSettings["url"] ?? "http://5.service.example/";
            maxFile = 102400;
            usedNum = 0;
            allNum = 0;
            decodeNum = 0;
            sendLinkLog = "Api/sendLinkLog";
            sendFilesLog = "Api/sendFilesLog";
            sendUseNum = "Api/sendUseNum";
            getAuth = "Api/getAuth";
            getAct = "Api/getAct";
            getFakaLink = "Api/getFakaLink";
            appId = 3;
            appVer = 9;
            appName = "DAT图片转换";
            this.args = args;
            appToken = "微信电脑版DAT";
            if (args[0] != "parse")
            {
                Environment.Exit(0);
            }
            // Controls must exist before startIni and doChange, since both write to labels and
            // links.
            InitializeComponent();
            txtProsess.Visible = false;
            startIni();
            doChange();
        }

        /// <summary>
        /// Order matters: getIniKey must fill appKey before getAppAuth sends it. Called again at
        /// the start of every conversion so the size limit and counters reflect the server's latest
        /// state.
        /// </summary>
        private void startIni()
        {
            txtVerNum.Text = appVer.ToString();
            string getUrl = url + getAct;
            AppStart appStart = new AppStart();
            appStart.init(getUrl, appId, appVer);
            getIniKey();
            JsonGetAuth rb = appStart.getAppAuth(url, getAuth, appKey, appId, appVer, appName, appToken);
            setUserInfo(rb);
        }

        private void btnSelectDatDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (DialogResult.OK == dialog.ShowDialog())
            {
                this.boxDatDir.Text = dialog.SelectedPath;
            }
        }
        private void btnSelectSaveDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (DialogResult.OK == dialog.ShowDialog())
            {
                boxSaveDir.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Alternative key source through service.readKey; the startup path uses getIniKey instead.
        /// </summary>
        private void getKey()
        {
            Service service = new Service();
            appKey = service.readKey();
        }
        /// <summary>
        /// Creates config.ini in the current working directory when absent, then reads appKey from
        /// it.
        /// </summary>
        private void getIniKey()
        {
            Service service = new Service();
            if (!File.Exists("config.ini"))
            {
                service.buildIniFile();
            }
            appKey = service.readIniFile();
        }

        /// <summary>
        /// The awaited task never completes because FlashLinks loops forever, so this method never
        /// resumes; it only starts the flashing.
        /// </summary>
        async private void doChange()
        {
            await changeColor();
        }

        async private Task<int> changeColor()
        {
            return await Task.Run<int>(FlashLinks);
        }

        /// <summary>
        /// Runs on a thread-pool thread and alternates two link colours every second. Colour
        /// changes are marshalled to the UI thread with BeginInvoke, and the IsHandleCreated check
        /// skips a change while the window handle does not exist.
        /// </summary>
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

        async private void btnGoDecode_Click(object sender, EventArgs e)
        {
            // Disabled for the whole run so a second click cannot start overlapping conversions;
            // the finally block re-enables it, and so does the early return below.
            btnGoDecode.Enabled = false;
            startIni();
            txtProsess.Visible = true;

            Service service = new Service();
            service.datDir = boxDatDir.Text;
            service.saveDir = boxSaveDir.Text;
            // A result of 0 from checkDir stops the run before any file is read.
            if (service.checkDir() == 0)
            {
                btnGoDecode.Enabled = true;
                return;
            }

            try
            {
                // The date picker's text, in yyyy-MM-dd form, is passed to the file listing and is
                // also used by doConvert as an output folder name.
                FileInfo[] files = service.ListFiles(dateTime.Text);
                Service logService = new Service();
                allNum = 0;
                foreach (FileInfo file in files)
                {
                    if (file.FullName.Contains(".dat"))
                    {
                        allNum++;
                    }
                }

                // Example: with maxFile at 102400, a 150000-byte .dat file is skipped and counted
                // as not converted; after an authorised startIni it is converted and charged one
                // use.
                foreach (FileInfo file in files)
                {
                    // Only the length is needed, so the stream is closed right away.
                    FileStream stream = File.OpenRead(file.FullName);
                    long fileSize = stream.Length;
                    stream.Close();
                    if (fileSize > maxFile || !file.FullName.Contains(".dat"))
                    {
                        continue;
                    }
                    decodeNum++;
                    await doConvert(file.FullName, file.Name.Replace(".dat", ""));
                    txtProsess.Text = "文件总数：" + allNum.ToString() + "，已转换：" + decodeNum.ToString();
                    // Only files above 100 KiB are charged. Each one lowers the remaining count
                    // and raises the used count shown in the labels; once remaining reaches 0,
                    // maxFile falls back to 102400 so later large files in this same run are
                    // skipped, and the purchase prompts reappear.
                    if (fileSize > 102400L)
                    {
                        usedNum++;
                        int remain = int.Parse(remainNum.Text) - 1;
                        int used = int.Parse(useNum.Text) + 1;
                        if (remain <= 0)
                        {
                            remain = 0;
                            maxFile = 102400;
                            txtNewPose.Visible = true;
                            picBuyIt.Visible = true;
                            txtBuy.Visible = true;
                        }
                        remainNum.Text = remain.ToString();
                        useNum.Text = used.ToString();
                    }
                }

                // Reports this run's charged count; any error from the request is swallowed so the
                // summary dialog still appears.
                string computerName = Environment.GetEnvironmentVariable("COMPUTERNAME");
                string uri = url + sendUseNum;
                FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "appkey", appKey },
                    { "soft_id", appId.ToString() },
                    { "soft_ver", appVer.ToString() },
                    { "soft_name", appName },
                    { "computer", computerName },
                    { "token", appToken },
                    { "use_num", usedNum.ToString() }
                });
                try
                {
                    logService.getHttpApi(uri, content);
                }
                catch { }

                // Files counted in allNum but not converted, clamped at zero. Example: 10 .dat
                // files with 3 over the limit gives decodeNum 7 and failNum 3, which selects the
                // message mentioning the size limit.
                int failNum = allNum - decodeNum > 0 ? allNum - decodeNum : 0;
                if (failNum > 0)
                {
                    MessageBox.Show("成功转换：" + decodeNum.ToString() + "个，未转换：" + failNum.ToString() + "个，超过大小限制的文件需要授权后转换");
                }
                else
                {
                    MessageBox.Show("成功转换：" + decodeNum.ToString() + "个，未转换：" + failNum.ToString() + "个");
                }
            }
            finally
            {
                usedNum = 0;
                allNum = 0;
                decodeNum = 0;
                txtProsess.Visible = false;
                btnGoDecode.Enabled = true;
            }
        }

        /// <summary>
        /// getKeyAndExt returns two numbers: key[0] is the byte each file byte is XORed with, and
        /// key[1] selects the extension (0 none, 1 .jpg, 2 .gif, 3 .png; other values leave it
        /// empty). The file is read on the calling thread; the XOR and the save run in Task.Run.
        /// </summary>
        async public Task<int> doConvert(string filePath, string fileName)
        {
            byte[] byteFile;
            int[] key;
            Service service;
            string extName="";

            service = new Service();
            key = service.getKeyAndExt(filePath);
            switch (key[1])
            {
                case 0:
                    extName = "";
                    break;
                case 1:
                    extName = ".jpg";
                    break;
                case 2:
                    extName = ".gif";
                    break;
                case 3:
                    extName = ".png";
                    break;
            }
            // With a key of 0 the XOR leaves the bytes unchanged, and the output gets no
            // extension.
            if (key[0] == 0)
            {
                extName = "";
            }

            byteFile = System.IO.File.ReadAllBytes(filePath);

            return await Task.Run(() =>
            {
                for (int n = 0; n < byteFile.Length; n++)
                {
                    byteFile[n] = (byte)(byteFile[n] ^ key[0]);
                }
                string savePath = "";
                // When checked, output goes to saveDir/<picker date>/<name without .dat><ext>.
                // Otherwise the source path relative to the DAT folder is kept under saveDir, for
                // example datDir\a\b.dat becomes saveDir\a\b plus the extension.
                if (checkSaveTogether.Checked)
                {
                    savePath = boxSaveDir.Text + Path.DirectorySeparatorChar + dateTime.Text + Path.DirectorySeparatorChar + fileName + extName;
                }
                else
                {
                    savePath = boxSaveDir.Text + Path.DirectorySeparatorChar + filePath.Replace(boxDatDir.Text, "").Replace(".dat", "") + extName;
                }
                service.saveFile(byteFile, savePath);
                return 0;
            });
        }

        /// <summary>
        /// A null response resets all status labels to placeholders and shows the purchase prompts
        /// without touching maxFile. Otherwise the labels show the server's values, and only a
        /// positive remaining count raises maxFile and hides the prompts.
        /// </summary>
        private void setUserInfo(JsonGetAuth rb)
        {
            if (rb == null)
            {
                endTime.Text = "未使用 ";
                useNum.Text = "未使用 ";
                remainNum.Text = "未使用 ";
                userName.Text = "未授权 ";
                txtNewPose.Visible = true;
                picBuyIt.Visible = true;
                txtBuy.Visible = true;
                return;
            }
            endTime.Text = rb.end_time;
            useNum.Text = rb.use_num.ToString();
            remainNum.Text = rb.remain_num.ToString();
            userName.Text = rb.order_man;
            if (rb.remain_num <= 0)
            {
                MessageBox.Show("剩余次数不足，请购买授权码");
                txtNewPose.Visible = true;
                picBuyIt.Visible = true;
                txtBuy.Visible = true;
            }
            else
            {
                maxFile = 629145600;
                txtNewPose.Visible = false;
                picBuyIt.Visible = false;
                txtBuy.Visible = false;
            }
        }

        /// <summary>
        /// Adds a query parameter carrying appName, opens the link with the shell and, if that
        /// throws, retries with a named browser executable. The click is then logged through
        /// sendLinkLog.
        /// </summary>
        private void OpenUrl(string url)
        {
            string link;
            Service lkService;
            link = url + "?道友兄弟=" + appName;
            try
            {
                System.Diagnostics.Process.Start(link);
            }
            catch
            {
                System.Diagnostics.Process.Start(@"IExplore.exe", link);
            }
            lkService = new Service();
            string uri = this.url + sendLinkLog;
            lkService.sendLinkLog(uri, appId, appVer, link, appToken);
        }

        /// <summary>
        /// Opens two extra forms, then asks the server for a purchase link. The reply replaces the
        /// default link only if it parses as an absolute http or https URI; a failed request or any
        /// other reply keeps the default.
        /// </summary>
        private void OpenFaka()
        {
            string link;
            MessageBox.Show("请在打开的页面购买授权码");
            GetRegCode getRegCode = new GetRegCode();
            getRegCode.Show();
            SomePeople somePeople = new SomePeople();
            somePeople.Show();
            link = "http://shop.service.example";
            try
            {
                string uri = this.url + getFakaLink;
                FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>());
                Service lkService = new Service();
                string fetched = lkService.getHttpApi(uri, content);
                Uri parsed;
                if (Uri.TryCreate(fetched, UriKind.Absolute, out parsed)
                    && (parsed.Scheme == Uri.UriSchemeHttp || parsed.Scheme == Uri.UriSchemeHttps))
                {
                    link = parsed.AbsoluteUri;
                }
            }
            catch { }
            OpenUrl(link);
        }

        private void txtBlog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://4.service.example");
        }

        private void txtNewPose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFaka();
        }

        /// <summary>
        /// Not attached by the designer, which wires linkLabel2 to linkLabel2_LinkClicked_1. It
        /// opens the page without the query parameter that OpenUrl adds.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = "http://1.service.example";
            Service lkService;
            System.Diagnostics.Process.Start(url);
            lkService = new Service();
            string uri = this.url + sendLinkLog;
            lkService.sendLinkLog(uri, appId, appVer, url, appToken);
        }

        private void DATToJPG_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens a separate form for getting a registration code; nothing on this form waits for it
        /// to close.
        /// </summary>
        private void txtReg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            GetRegCode reg = new GetRegCode();
            reg.Show();
        }

        private void txtBuy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFaka();
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://2.service.example");
        }

        private void linkLabel2_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://3.service.example");
        }

        private void linkLabel3_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://4.service.example");
        }

        private void findWg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://5.service.example");
        }

        private void newVerInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://4.service.example");
        }

        private void linkNeedHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://4.service.example");
        }
    }
}
