/*
 * Shows the key that Service reads from its settings file and lets the user save a new one. The
 * constructor first makes sure the file exists and then reads the current key. Saving replaces the
 * old key with the text box contents, using a second file as a temporary copy. On success the
 * application restarts; on failure the user is shown a message and the file is opened.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 微信电脑版DAT图片转换
{
    public class GetRegCode : Form
    {
        private string nowKey = "";

        private IContainer components = null;

        private TextBox txtReg;

        private Button btnReg;

        private Label label1;

        public GetRegCode()
        {
            this.InitializeComponent();
            Service service = new Service();
            // This must run before readKey so that there is a file to read the key from.
            buildIniFile();
            nowKey = service.readKey();
            this.txtReg.Text = this.nowKey;
        }

        private void buildIniFile()
        {
            Service service = new Service();
            if (!File.Exists(LookupString(1222)))
            {
                service.buildIniFile();
            }
        }

        private void SaveKey(object sender, EventArgs e)
        {
            bool saved = ReplaceText(txtReg.Text);
            if (!saved)
            {
                MessageBox.Show(LookupString(3450));
                Process.Start(LookupString(1222));
            }
            else
            {
                MessageBox.Show(LookupString(3566));
                // nowKey is not updated after a save, so restarting keeps a second save from
                // searching for the old key.
                Application.Restart();
            }
        }

        private bool ReplaceText(string newKey)
        {
            StreamReader streamReader = null;
            StreamWriter writer = null;
            try
            {
                streamReader = new StreamReader(LookupString(3582), Encoding.UTF8);
                string text = streamReader.ReadToEnd();
                // Replace swaps every occurrence of the old key anywhere in the text, not only a
                // single field.
                text = text.Replace(nowKey, newKey);
                // The new text goes to a separate path first, then File.Copy overwrites the
                // original and the copy is deleted.
                writer = new StreamWriter(LookupString(3606), append: false, encoding: Encoding.UTF8);
                writer.Write(text);
                writer.Flush();
                writer.Close();
                // Both streams are closed before File.Copy so that neither file is still held
                // open.
                streamReader.Close();
                File.Copy(LookupString(3606), LookupString(3582), true);
                File.Delete(LookupString(3606));
                return true;
            }
            catch
            {
                // Any exception, including one from the copy or the delete, ends up here as an
                // unsuccessful save.
                return false;
            }
            finally
            {
                // 保存失败时也关上两个文件，config.ini 才能再保存或手动修改
                writer?.Close();
                streamReader?.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtReg = new TextBox();
            this.btnReg = new Button();
            this.label1 = new Label();
            this.SuspendLayout();
            this.txtReg.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtReg.Location = new Point(12, 45);
            this.txtReg.Name = LookupString(2642);
            this.txtReg.Size = new Size(288, 21);
            this.txtReg.TabIndex = 0;
            this.txtReg.TextAlign = HorizontalAlignment.Center;
            this.btnReg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.btnReg.Location = new Point(77, 77);
            this.btnReg.Name = LookupString(3618);
            this.btnReg.Size = new Size(159, 30);
            this.btnReg.TabIndex = 1;
            this.btnReg.Text = LookupString(3634);
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new EventHandler(SaveKey);
            this.label1.Font = new Font(LookupString(2492), 12f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            this.label1.ForeColor = Color.Blue;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = LookupString(2054);
            this.label1.Size = new Size(288, 23);
            this.label1.TabIndex = 3;
            this.label1.Text = LookupString(3648);
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(312, 124);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnReg);
            this.Controls.Add(this.txtReg);
            this.Name = LookupString(3674);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = LookupString(2658);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal static string LookupString(int id)
        {
            return ResourceTable.GetString(id);
        }
    }
}
