/*
 * Builds a fixed-size dialog holding a picture, a borderless text box and a blue label, with
 * control names and the text box's content fetched through GetText by numeric id.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net.Http;

namespace 微信电脑版DAT图片转换
{
    public class SomePeople : Form
    {
        private IContainer components = null;
        private PictureBox pictureBox1;
        private TextBox textBox1;
        private Label label1;

        public SomePeople()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates textBox1; before that call the
            // field is null.
            textBox1.Text = GetText(4012);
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SomePeople));
            this.pictureBox1 = new PictureBox();
            textBox1 = new TextBox();
            this.label1 = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            SuspendLayout();

            resources.ApplyResources(pictureBox1, GetText(4266));
            this.pictureBox1.Name = GetText(4266);
            this.pictureBox1.TabStop = false;

            textBox1.BackColor = SystemColors.ButtonFace;
            textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(textBox1, GetText(4292));
            textBox1.Name = GetText(4292);

            resources.ApplyResources(label1, GetText(2054));
            this.label1.ForeColor = Color.Blue;
            this.label1.Name = GetText(2054);

            resources.ApplyResources(this, GetText(4312));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(textBox1);
            Controls.Add(pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = GetText(4326);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        internal static string GetText(int id)
        {
            // Every id lookup goes to ResourceTable.GetString.
            return ResourceTable.GetString(id);
        }
    }
}
