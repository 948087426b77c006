/*
 * Checks that the key saved through each build's GetRegCode dialog is the one its main form reads
 * as appKey the next time it is constructed. config.ini in the Desk directory is the shared state:
 * construction reads its first line, and ReplaceText writes it.
 */
extern alias iDAT;
extern alias DAT;
using System.IO;
using System.Windows.Forms;
using Xunit;

// 两个程序与授权码对话框共用 config.ini
public class KeyFileTests
{
    // 在对话框里保存新授权码，写回 config.ini 的同一行（不走 Application.Restart）
    static void SaveInDialog(Form dialog, string oldKey, string newKey)
    {
        // The dialog fills txtReg from config.ini when it is created, which the next assertion
        // relies on.
        TextBox box = Desk.Get<TextBox>(dialog, "txtReg");
        Assert.Equal(oldKey, box.Text);
        box.Text = newKey;
        // ReplaceText is called directly with the new text, and it returns whether the write
        // succeeded.
        Assert.True((bool)Desk.Call(dialog, "ReplaceText", box.Text));
        Assert.Equal(newKey, File.ReadAllLines("config.ini")[0]);
    }

    [Fact]
    public void IDatReadsTheKeySavedInTheDialogAtNextStart()
    {
        using (var desk = new Desk())
        {
            // iDAT takes the whole first line as appKey, including its profile= prefix.
            File.WriteAllText("config.ini", "profile=old\r\n");
            Assert.Equal("profile=old", Desk.Get<string>(new iDAT::微信电脑版DAT图片转换.DATToJPG(), "appKey"));
            SaveInDialog(new iDAT::微信电脑版DAT图片转换.GetRegCode(), "profile=old", "profile=new");
            Assert.Equal("profile=new", Desk.Get<string>(new iDAT::微信电脑版DAT图片转换.DATToJPG(), "appKey"));
            Assert.Empty(desk.Messages);
        }
    }

    [Fact]
    public void DatReadsTheKeySavedInTheDialogAtNextStart()
    {
        using (var desk = new Desk())
        {
            File.WriteAllText("config.ini", "111111\r\n");
            var parse = new[] { "parse" };
            Assert.Equal("111111", Desk.Get<string>(new DAT::微信电脑版DAT图片转换.DATToJPG(parse), "appKey"));
            SaveInDialog(new DAT::微信电脑版DAT图片转换.GetRegCode(), "111111", "123456");
            Assert.Equal("123456", Desk.Get<string>(new DAT::微信电脑版DAT图片转换.DATToJPG(parse), "appKey"));
            Assert.Empty(desk.Messages);
        }
    }

    // 临时文件被别的程序占着时保存失败；放开后在同一个对话框里再保存就成功
    [Fact]
    public void ASaveThatFailedWhileTheTemporaryFileWasHeldSucceedsOnceItIsFree()
    {
        using (new Desk())
        {
            File.WriteAllText("config.ini", "111111\r\n");
            var dialog = new DAT::微信电脑版DAT图片转换.GetRegCode();
            // Holding the temporary file exclusively makes ReplaceText fail and return false. The
            // using block releases the file before the retry.
            using (File.Open("config.ini.tmp", FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                Assert.False((bool)Desk.Call(dialog, "ReplaceText", "123456"));
            // The box still shows the old key, so the failed attempt left the dialog's text
            // unchanged.
            SaveInDialog(dialog, "111111", "123456");
        }
    }

    [Fact]
    public void IDatReportsAndRebuildsAWrongKeyLine()
    {
        using (var desk = new Desk())
        {
            // When the first line lacks the expected form, iDAT reports it, rewrites the line to
            // profile=file and uses that as appKey.
            File.WriteAllText("config.ini", "wrong\r\n");
            Assert.Equal("profile=file", Desk.Get<string>(new iDAT::微信电脑版DAT图片转换.DATToJPG(), "appKey"));
            Assert.Equal(new[] { "密钥储存文件不存在，将自动为你创建" }, desk.Messages);
            Assert.Equal("profile=file", File.ReadAllLines("config.ini")[0]);
        }
    }
}
