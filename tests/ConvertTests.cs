/*
 * Drives both converter builds, bound through the iDAT and DAT extern aliases, end to end through
 * their forms. MakeDatFolder writes XOR-coded copies of three small generated pictures, plus an
 * oversized file and a non-.dat file. Convert fills the folder boxes by reflection and clicks the
 * button, and AssertPictures checks the output byte for byte. Every test runs inside a Desk, which
 * sets the working directory and records message-box text. Some also run inside a Server, whose
 * request log shows what the programs reported.
 */
extern alias iDAT;
extern alias DAT;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class ConvertTests
{
    /// <summary>
    /// Draws an 8×8 bitmap with one red pixel and encodes it, so each entry of pictures starts with
    /// the real signature bytes of its format, which the key detection depends on.
    /// </summary>
    static byte[] Picture(ImageFormat format)
    {
        using (var bitmap = new Bitmap(8, 8))
        using (var stream = new MemoryStream())
        {
            bitmap.SetPixel(3, 3, Color.Red);
            bitmap.Save(stream, format);
            return stream.ToArray();
        }
    }

    /// <summary>
    /// The keys double as output file names: AssertPictures expects a.dat to come back as a.jpg,
    /// b.dat as b.gif and c.dat as c.png, each with identical bytes.
    /// </summary>
    static readonly Dictionary<string, byte[]> pictures = new Dictionary<string, byte[]>
    {
        { "a.jpg", Picture(ImageFormat.Jpeg) },
        { "b.gif", Picture(ImageFormat.Gif) },
        { "c.png", Picture(ImageFormat.Png) },
    };

    /// <summary>
    /// XOR with a single byte is its own inverse, and only the low eight bits of key matter because
    /// the result is cast to byte.
    /// </summary>
    static byte[] Xor(byte[] bytes, int key)
    {
        var coded = new byte[bytes.Length];
        for (int i = 0; i < bytes.Length; i++) coded[i] = (byte)(bytes[i] ^ key);
        return coded;
    }

    // 每张图片用不同的密钥存成 .dat，再放一个 150 KB 的 .dat 和一个 .txt
    static string MakeDatFolder(string dir)
    {
        Directory.CreateDirectory(dir);
        // key is raised by 0x11 before each write, so the pictures are coded with 0x4b, 0x5c and
        // 0x6d in the order the dictionary yields them, and no two share a key.
        int key = 0x3a;
        foreach (var picture in pictures)
            File.WriteAllBytes(Path.Combine(dir, Path.GetFileNameWithoutExtension(picture.Key) + ".dat"), Xor(picture.Value, key += 0x11));
        // 150 × 1024 = 153,600 bytes. It begins with the JPEG bytes, so its key and kind can be
        // detected, and its zero tail codes to 0x3a. That makes it the one file the summary counts
        // as unconverted because it is over the size limit.
        var big = new byte[150 * 1024];
        Array.Copy(pictures["a.jpg"], big, pictures["a.jpg"].Length);
        File.WriteAllBytes(Path.Combine(dir, "big.dat"), Xor(big, 0x3a));
        // A .txt file is not a .dat, so it appears in neither count of the summary and not in the
        // output.
        File.WriteAllText(Path.Combine(dir, "note.txt"), "不是图片");
        return dir;
    }

    static void AssertPictures(string dir)
    {
        // The count check proves that neither big.dat nor note.txt produced an output file.
        Assert.Equal(pictures.Count, Directory.GetFiles(dir).Length);
        foreach (var picture in pictures) Assert.Equal(picture.Value, File.ReadAllBytes(Path.Combine(dir, picture.Key)));
    }

    // 点“转换”，处理窗口消息直到按钮重新可用
    static void Convert(Desk desk, Form form, string datDir, string saveDir)
    {
        form.Show();
        Desk.Get<TextBox>(form, "boxDatDir").Text = datDir;
        Desk.Get<TextBox>(form, "boxSaveDir").Text = saveDir;
        // Clearing first leaves in Messages only what this click caused.
        desk.Messages.Clear();
        Desk.Call(form, "btnGoDecode_Click", null, EventArgs.Empty);
        Button button = Desk.Get<Button>(form, "btnGoDecode");
        // Waits through Desk.Pump, so a conversion that never re-enables the button fails with the
        // timeout assertion after 20 seconds.
        desk.Pump(() => button.Enabled);
    }

    // “选择”：在目录对话框里选中个人目录并确定，就填进框里；取消时框里原来的路径不变
    [Fact]
    public void BothProgramsFillTheFolderBoxesFromTheDialogAndKeepThemWhenItIsCancelled()
    {
        using (var desk = new Desk())
        using (var dialogs = new Timer { Interval = 50 })
        {
            DialogResult answer = DialogResult.OK;
            // The timer ticks on the UI thread even while a modal folder dialog runs its own
            // message loop, which is how the test answers the dialogs that the btnSelect…_Click
            // handlers show and wait on.
            dialogs.Tick += (s, e) =>
            {
                // OpenForms is copied first because setting DialogResult closes the dialog and
                // changes the collection being enumerated.
                foreach (Form dialog in new ArrayList(Application.OpenForms))
                {
                    if (!dialog.Modal) continue;
                    TreeView tree = dialog.Controls.OfType<TreeView>().First();
                    // The first child of the first root node is expected to be the user's personal
                    // folder, which the OK assertion below compares against.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    // answer is read at tick time, so the value set just before each Call decides
                    // whether that dialog is confirmed or cancelled.
                    dialog.DialogResult = answer;
                }
            };
            dialogs.Start();
            // The DAT build is constructed with the argument parse here and in every other test.
            foreach (Form form in new Form[] { new iDAT::微信电脑版DAT图片转换.DATToJPG(), new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" }) })
            {
                form.Show();
                foreach (string name in new[] { "DatDir", "SaveDir" })
                {
                    TextBox box = Desk.Get<TextBox>(form, "box" + name);
                    answer = DialogResult.OK;
                    Desk.Call(form, "btnSelect" + name + "_Click", null, EventArgs.Empty);
                    Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), box.Text);
                    // Seeding a known path before the cancelled call is what makes the
                    // unchanged-on-cancel check meaningful.
                    box.Text = desk.Dir;
                    answer = DialogResult.Cancel;
                    Desk.Call(form, "btnSelect" + name + "_Click", null, EventArgs.Empty);
                    Assert.Equal(desk.Dir, box.Text);
                }
            }
        }
    }

    // 有文件超过大小限制时只给出说明原因的那一条结果
    static readonly string[] summary = { "成功转换：3个，未转换：1个，超过大小限制的文件需要授权后转换" };

    /// <summary>
    /// Each of the first three rows codes the first two signature bytes of JPEG (FF D8), GIF (47
    /// 49) or PNG (89 50) with a key. getKeyAndExt must return that key with kind 1, 2 or 3; for
    /// example, 0xFF ^ 0x5c on disk gives key 0x5c. The last row matches no signature and expects
    /// key 0 with kind 0.
    /// </summary>
    [Theory]
    [InlineData(0xFF ^ 0x5c, 0xD8 ^ 0x5c, 0x5c, 1)]
    [InlineData(0x47 ^ 0x21, 0x49 ^ 0x21, 0x21, 2)]
    [InlineData(0x89 ^ 0xA7, 0x50 ^ 0xA7, 0xA7, 3)]
    [InlineData('a', 'b', 0, 0)]
    public void BothServicesFindTheKeyAndThePictureKindFromTheFirstTwoBytes(int first, int second, int key, int kind)
    {
        using (new Desk())
        {
            File.WriteAllBytes("x.dat", new[] { (byte)first, (byte)second, (byte)7 });
            Assert.Equal(new[] { key, kind }, new iDAT::微信电脑版DAT图片转换.Service().getKeyAndExt("x.dat"));
            Assert.Equal(new[] { key, kind }, new DAT::微信电脑版DAT图片转换.Service().getKeyAndExt("x.dat"));
        }
    }

    // 像正在运行的聊天程序那样开着一个 .dat：只读，只让别人读
    static FileStream HoldOpen(bool heldOpen, string datFile)
    {
        // Returns null when the file is not held, which a using statement accepts, so one test
        // body covers both cases.
        return heldOpen ? File.Open(datFile, FileMode.Open, FileAccess.Read, FileShare.Read) : null;
    }

    // 开着一个 .dat 时照样转换；连不上服务器时照样结束转换
    [Theory]
    [InlineData(false, true)]
    [InlineData(true, true)]
    [InlineData(false, false)]
    public void IDatConvertsTheDatFilesOfAFolderUpToTheSizeLimit(bool heldOpen, bool serverUp)
    {
        // When serverUp is false the server is null, which using also accepts, and nothing listens
        // at the address the programs call.
        using (var desk = new Desk())
        using (var server = serverUp ? new Server() : null)
        using (HoldOpen(heldOpen, Path.Combine(MakeDatFolder(Path.Combine(desk.Dir, "src")), "a.dat")))
        {
            var form = new iDAT::微信电脑版DAT图片转换.DATToJPG();
            // The output folder is created beforehand and passed as a full path.
            Convert(desk, form, Path.Combine(desk.Dir, "src"), Directory.CreateDirectory(Path.Combine(desk.Dir, "out")).FullName);
            AssertPictures(Path.Combine(desk.Dir, "out"));
            Assert.Equal(summary, desk.Messages);
            // The label reports four files counted and three produced: big.dat is counted but not
            // written.
            Assert.Equal("转换完成，转换数量：4，生成数量：3", Desk.Get<Label>(form, "txtProsess").Text);
            // The finished conversion reports a use count of 0 in its sendUseNum request.
            if (serverUp) Assert.Equal("0", server.Last("sendUseNum")["use_num"]);
        }
    }

    // 同一窗口先勾选（全部存到 save/日期）再取消（保留源目录结构），只转换路径含所选日期的文件
    [Theory]
    [InlineData(false, true)]
    [InlineData(true, true)]
    [InlineData(false, false)]
    public void DatConvertsTheFilesOfThePickedDateInBothSaveLayouts(bool heldOpen, bool serverUp)
    {
        using (var desk = new Desk())
        using (var server = serverUp ? new Server() : null)
        using (HoldOpen(heldOpen, Path.Combine(MakeDatFolder(Path.Combine(desk.Dir, "src", "A", "2022-06-01")), "a.dat")))
        {
            string src = Path.Combine(desk.Dir, "src");
            // A second date folder under another parent gives the date filter something to
            // exclude.
            MakeDatFolder(Path.Combine(src, "B", "2022-06-02"));
            // Writes a key line, in the form this build reads, into config.ini before the form is
            // created.
            File.WriteAllText("config.ini", "123456\r\n");
            var form = new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" });
            Convert(desk, form, src, Path.Combine(desk.Dir, "together"));
            // With the save-together layout, the output lands directly in a folder named after the
            // date.
            AssertPictures(Path.Combine(desk.Dir, "together", "2022-06-01"));
            Assert.Equal(summary, desk.Messages);
            if (serverUp) Assert.Equal("0", server.Last("sendUseNum")["use_num"]);

            // The second run reuses the same form, so only the checkbox state differs from the
            // first run.
            Desk.Get<CheckBox>(form, "checkSaveTogether").Checked = false;
            Convert(desk, form, src, Path.Combine(desk.Dir, "tree"));
            AssertPictures(Path.Combine(desk.Dir, "tree", "A", "2022-06-01"));
            // Only A exists under tree, so the B branch with its other date produced nothing.
            Assert.Equal(new[] { "A" }, Array.ConvertAll(Directory.GetDirectories(Path.Combine(desk.Dir, "tree")), Path.GetFileName));
            Assert.Equal(summary, desk.Messages);
        }
    }

    // 有个 .dat 被别的程序独占着读不了：转换停下，按钮照样可用，进度行收起
    [Fact]
    public void BothProgramsGiveTheButtonBackWhenADatFileCannotBeRead()
    {
        // FileShare.None blocks every other open of a.dat, so reading it fails during conversion.
        using (var desk = new Desk())
        using (File.Open(Path.Combine(MakeDatFolder(Path.Combine(desk.Dir, "src", "2022-06-01")), "a.dat"), FileMode.Open, FileAccess.Read, FileShare.None))
        {
            foreach (Form form in new Form[] { new iDAT::微信电脑版DAT图片转换.DATToJPG(), new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" }) })
            {
                // Saves into desk.Dir itself. The button must still come back, or Convert's pump
                // times out.
                Convert(desk, form, Path.Combine(desk.Dir, "src", "2022-06-01"), desk.Dir);
                // After the failure, the progress label is expected to be hidden.
                Assert.False(Desk.Get<Label>(form, "txtProsess").Visible);
            }
        }
    }

    [Fact]
    public void EmptyFolderBoxesStopAtTheCheckMessage()
    {
        using (var desk = new Desk())
        using (var server = new Server())
        {
            // With both boxes empty, iDAT shows only its request to choose a folder.
            Convert(desk, new iDAT::微信电脑版DAT图片转换.DATToJPG(), "", "");
            Assert.Equal(new[] { "请先选择目录" }, desk.Messages);
            File.WriteAllText("config.ini", "123456\r\n");
            // DAT gets a source folder but no save folder, and it stops at its own check message.
            Convert(desk, new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" }), desk.Dir, "");
            Assert.Equal(new[] { "MessageText" }, desk.Messages);
            // Neither of the stopped runs reported a use count.
            Assert.DoesNotContain("sendUseNum", server.Names());
        }
    }

    [Fact]
    public void IDatWarnsAboutAThumbnailFolderAndGoesOn()
    {
        using (var desk = new Desk())
        using (var server = new Server())
        {
            // The folder is empty and its path contains Thumb. The three messages come in order:
            // the warning, the empty-folder notice and a zero summary, and the use count is still
            // sent.
            string thumb = Directory.CreateDirectory(Path.Combine(desk.Dir, "Image", "Thumb", "2022-06")).FullName;
            Convert(desk, new iDAT::微信电脑版DAT图片转换.DATToJPG(), thumb, desk.Dir);
            Assert.Equal(new[] { "您选择的是缩略图目录（Thumb），转换出来的是缩略图，原图请选择Image目录", "目录里没有文件", "成功转换：0个，未转换：0个" }, desk.Messages);
            Assert.Equal("0", server.Last("sendUseNum")["use_num"]);
        }
    }

    [Fact]
    public void IDatConverterPackageButtonWithoutThePackageOnlyTellsWhereToGetIt()
    {
        using (var desk = new Desk())
        {
            var form = new iDAT::微信电脑版DAT图片转换.DATToJPG();
            form.Show();
            // Without the converter package beside it, the click shows a single message and leaves
            // the main form open.
            Desk.Call(form, "button1_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "微信电脑端数据转换器可能被杀毒软件删除，请到下载站（download-site.example）重新下载" }, desk.Messages);
            Assert.True(form.Visible);
        }
    }
}
