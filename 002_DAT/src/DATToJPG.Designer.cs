using System.Drawing;
using System.Windows.Forms;

namespace 微信电脑版DAT图片转换
{
    partial class DATToJPG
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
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
            this.linkNeedHelp = new System.Windows.Forms.LinkLabel();
            this.dateTime = new System.Windows.Forms.DateTimePicker();
            this.checkSaveTogether = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBuyIt)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(25, 128);
            this.label1.Name = "label1"; 
            this.label1.Size = new System.Drawing.Size(96, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "源文件保存目录：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(27, 161);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "解密后保存目录：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // boxDatDir
            // 
            this.boxDatDir.ForeColor = System.Drawing.Color.Crimson;
            this.boxDatDir.Location = new System.Drawing.Point(128, 124);
            this.boxDatDir.Name = "boxDatDir";
            this.boxDatDir.Size = new System.Drawing.Size(520, 21);
            this.boxDatDir.TabIndex = 2;
            this.boxDatDir.Text = @"保存图片的目录";
            // 
            // boxSaveDir
            // 
            this.boxSaveDir.Location = new System.Drawing.Point(128, 157);
            this.boxSaveDir.Name = "boxSaveDir";
            this.boxSaveDir.Size = new System.Drawing.Size(600, 21);
            this.boxSaveDir.TabIndex = 3;
            // 
            // btnSelectDatDir
            // 
            this.btnSelectDatDir.Location = new System.Drawing.Point(734, 123);
            this.btnSelectDatDir.Name = "btnSelectDatDir";
            this.btnSelectDatDir.Size = new System.Drawing.Size(55, 23);
            this.btnSelectDatDir.TabIndex = 4;
            this.btnSelectDatDir.Text = "选择";
            this.btnSelectDatDir.UseVisualStyleBackColor = true;
            this.btnSelectDatDir.Click += new System.EventHandler(this.btnSelectDatDir_Click);
            // 
            // btnSelectSaveDir
            // 
            this.btnSelectSaveDir.Location = new System.Drawing.Point(734, 156);
            this.btnSelectSaveDir.Name = "btnSelectSaveDir";
            this.btnSelectSaveDir.Size = new System.Drawing.Size(55, 23);
            this.btnSelectSaveDir.TabIndex = 5;
            this.btnSelectSaveDir.Text = "选择";
            this.btnSelectSaveDir.UseVisualStyleBackColor = true;
            this.btnSelectSaveDir.Click += new System.EventHandler(this.btnSelectSaveDir_Click);
            // 
            // btnGoDecode
            // 
            this.btnGoDecode.Location = new System.Drawing.Point(329, 241);
            this.btnGoDecode.Name = "btnGoDecode";
            this.btnGoDecode.Size = new System.Drawing.Size(193, 71);
            this.btnGoDecode.TabIndex = 6;
            this.btnGoDecode.Text = "开始转换";
            this.btnGoDecode.UseVisualStyleBackColor = true;
            this.btnGoDecode.Click += new System.EventHandler(this.btnGoDecode_Click);
            // 
            // folderBrowser
            // 
            // 
            // txtBlog
            // 
            this.txtBlog.AutoSize = true;
            this.txtBlog.Location = new System.Drawing.Point(773, 428);
            this.txtBlog.Name = "txtBlog";
            this.txtBlog.Size = new System.Drawing.Size(89, 12);
            this.txtBlog.TabIndex = 9;
            this.txtBlog.TabStop = true;
            this.txtBlog.Text = "微信电脑版DAT转换";
            this.txtBlog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtBlog_LinkClicked);
            // 
            // userName
            // 
            this.userName.Font = new Font("微软雅黑", 21.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));  
            this.userName.Location = new System.Drawing.Point(367, 26);
            this.userName.Name = "userName";
            this.userName.Size = new System.Drawing.Size(442, 36);
            this.userName.TabIndex = 17;
            this.userName.Text = "未授权 ";
            this.userName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // remainNum
            // 
            this.remainNum.AutoSize = true;
            this.remainNum.Font = new Font("微软雅黑", 9F); 
            this.remainNum.Location = new System.Drawing.Point(13, 412);
            this.remainNum.Name = "remainNum";
            this.remainNum.Size = new System.Drawing.Size(11, 12);
            this.remainNum.TabIndex = 14;
            this.remainNum.Text = "未使用 ";
            this.remainNum.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // endTime
            // 
            this.endTime.Font = new Font("微软雅黑", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));  
            this.endTime.Location = new System.Drawing.Point(41, 26);
            this.endTime.Name = "endTime";
            this.endTime.Size = new System.Drawing.Size(290, 36);
            this.endTime.TabIndex = 16;
            this.endTime.Text = "未使用 ";
            this.endTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtNewPose
            // 
            this.txtNewPose.Font = new Font("微软雅黑", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));  
            this.txtNewPose.LinkColor = Color.Magenta;
            this.txtNewPose.Location = new System.Drawing.Point(255, 363);
            this.txtNewPose.Name = "txtNewPose";
            this.txtNewPose.Size = new System.Drawing.Size(346, 22);
            this.txtNewPose.TabIndex = 18;
            this.txtNewPose.TabStop = true;
            this.txtNewPose.Text = "2022年6月1日起，mirror-site.example停止放置本程序。";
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
            this.txtReg.Text = "获取授权码";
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
            this.txtBuy.Text = "购买授权码";
            this.txtBuy.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.txtBuy_LinkClicked);
            // 
            // txtProsess
            // 
            this.txtProsess.Font = new Font("微软雅黑", 12F);  
            this.txtProsess.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtProsess.Location = new System.Drawing.Point(27, 95);
            this.txtProsess.Name = "txtProsess";
            this.txtProsess.Size = new System.Drawing.Size(800, 26);
            this.txtProsess.TabIndex = 50;
            this.txtProsess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter; 
            // 
            // linkLabel1
            // 
            this.linkLabel1.BackColor = Color.FromArgb(60, 86, 255);
            this.linkLabel1.LinkColor = Color.White;
            this.linkLabel1.Location = new System.Drawing.Point(506, 412);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(236, 28);
            this.linkLabel1.TabIndex = 84;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "【按键精灵零基础入门与提高活动】";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter; 
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // linkLabel2
            // 
            this.linkLabel2.BackColor = Color.FromArgb(60, 86, 255);
            this.linkLabel2.LinkColor = Color.White;
            this.linkLabel2.Location = new System.Drawing.Point(329, 412);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(171, 28);
            this.linkLabel2.TabIndex = 84;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "告诉朋友本程序好用";
            this.linkLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter; 
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked_1);
            // 
            // picBuyIt
            // 
            this.picBuyIt.Image = ((System.Drawing.Image)(resources.GetObject("picBuyIt.Image")));
            this.picBuyIt.Location = new System.Drawing.Point(203, 241);
            this.picBuyIt.Name = "picBuyIt";
            this.picBuyIt.Size = new System.Drawing.Size(120, 120);
            this.picBuyIt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picBuyIt.TabIndex = 85;
            this.picBuyIt.TabStop = false;
            // 
            // linkLabel3
            // 
            this.linkLabel3.BackColor = System.Drawing.Color.FromArgb(60, 86, 255);
            this.linkLabel3.LinkColor = Color.White;
            this.linkLabel3.Location = new System.Drawing.Point(157, 412);
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.Size = new System.Drawing.Size(166, 28);
            this.linkLabel3.TabIndex = 84;
            this.linkLabel3.TabStop = true;
            this.linkLabel3.Text = "【免费视频教程】";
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
            this.findWg.Text = "挖框助手";
            this.findWg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.findWg_LinkClicked);
            // 
            // useNum
            // 
            this.useNum.AutoSize = true;
            this.useNum.Font = new Font("微软雅黑", 9F); 
            this.useNum.Location = new System.Drawing.Point(13, 400);
            this.useNum.Name = "useNum";
            this.useNum.Size = new System.Drawing.Size(11, 12);
            this.useNum.TabIndex = 15;
            this.useNum.Text = "未使用 ";
            this.useNum.TextAlign =  System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(158, 69);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "本次限充";
            // 
            // newVerInfo
            // 
            this.newVerInfo.LinkColor = Color.Blue;
            this.newVerInfo.Location = new System.Drawing.Point(28, 212);
            this.newVerInfo.Name = "newVerInfo";
            this.newVerInfo.Size = new System.Drawing.Size(818, 23);
            this.newVerInfo.TabIndex = 87;
            this.newVerInfo.TabStop = true;
            this.newVerInfo.Text = "本次限充";
            this.newVerInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.newVerInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.newVerInfo_LinkClicked);
            // 
            // linkNeedHelp
            // 
            this.linkNeedHelp.AutoSize = true;
            this.linkNeedHelp.Location = new System.Drawing.Point(793, 128);
            this.linkNeedHelp.Name = "linkNeedHelp";
            this.linkNeedHelp.Size = new System.Drawing.Size(65, 12);
            this.linkNeedHelp.TabIndex = 22;
            this.linkNeedHelp.TabStop = true;
            this.linkNeedHelp.Text = "获取授权码";
            this.linkNeedHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNeedHelp_LinkClicked);
            // 
            // dateTime
            // 
            this.dateTime.CustomFormat = "yyyy-MM-dd"; 
            this.dateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTime.Location = new System.Drawing.Point(654, 124);
            this.dateTime.Name = "dateTime";
            this.dateTime.ShowUpDown = true;
            this.dateTime.Size = new System.Drawing.Size(74, 21);
            this.dateTime.TabIndex = 89;
            this.dateTime.Value = new System.DateTime(2022, 6, 1, 0, 0, 0, 0);
            // 
            // checkSaveTogether
            // 
            this.checkSaveTogether.AutoSize = true;
            this.checkSaveTogether.Checked = true;
            this.checkSaveTogether.CheckState = CheckState.Checked;
            this.checkSaveTogether.Location = new System.Drawing.Point(128, 185);
            this.checkSaveTogether.Name = "checkSaveTogether";
            this.checkSaveTogether.Size = new System.Drawing.Size(480, 16);
            this.checkSaveTogether.TabIndex = 90;
            this.checkSaveTogether.Text = "保留目录结构（如1个源文件包含1个子目录，新子目录会放在【解密后保存目录】里>";
            this.checkSaveTogether.UseVisualStyleBackColor = true;
            // 
            // DATToJPG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 450);
            this.Controls.Add(this.checkSaveTogether);
            this.Controls.Add(this.dateTime);
            this.Controls.Add(this.newVerInfo);
            this.Controls.Add(this.picBuyIt);
            this.Controls.Add(this.linkLabel3);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.txtProsess);
            this.Controls.Add(this.linkNeedHelp);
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
            this.Name = "微信电脑版DAT图片转换";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微信电脑版DAT图片转换";
            this.Load += new System.EventHandler(this.DATToJPG_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picBuyIt)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private Label label2;
        private TextBox boxDatDir;
        private TextBox boxSaveDir;
        private Button btnSelectDatDir;
        private Button btnSelectSaveDir;
        private Button btnGoDecode;
        private FolderBrowserDialog folderBrowser;
        private LinkLabel txtBlog;
        private Label userName;
        private Label remainNum;
        private Label endTime;
        private LinkLabel txtNewPose;
        private Label label3;
        private Label txtVerNum;
        private LinkLabel txtReg;
        private LinkLabel txtBuy;
        private Label txtProsess;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private PictureBox picBuyIt;
        private LinkLabel linkLabel3;
        private LinkLabel findWg;
        private Label useNum;
        private Label label6;
        private LinkLabel newVerInfo;
        private LinkLabel linkNeedHelp;
        private DateTimePicker dateTime;
		private CheckBox checkSaveTogether;
    }
}
