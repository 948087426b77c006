extern alias iDAT;
extern alias DAT;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    static void AssertUnauthorised(Form form, string userText, int maxFile)
    {
        // The form is shown so the Visible checks reflect the real controls.
        form.Show();
        // The version label matches the soft_ver that iDAT sends in getAct.
        Assert.Equal("9", Desk.Get<Label>(form, "txtVerNum").Text);
        Assert.Equal(userText, Desk.Get<Label>(form, "userName").Text);
        Assert.True(Desk.Get<PictureBox>(form, "picBuyIt").Visible);
        Assert.True(Desk.Get<LinkLabel>(form, "txtBuy").Visible);
        Assert.True(Desk.Get<LinkLabel>(form, "txtNewPose").Visible);
        // Both programs cap files at 100 * 1024 = 102400 bytes when unauthorised.
        Assert.Equal(maxFile, Desk.Get<int>(form, "maxFile"));
    }

    [Fact]
    public void IDatReportsItsStartAndStaysUnauthorisedWhenTheLicenceIsRefused()
    {
        using (var desk = new Desk())
        using (var server = new Server())
        {
            AssertUnauthorised(new iDAT::微信电脑版DAT图片转换.DATToJPG(), "请联网后重新打开软件", 100 * 1024);
            // Startup makes exactly these two requests, in this order.
            Assert.Equal("getAct getAuth", server.Names());
            Assert.Equal("9", server.Last("getAct")["soft_ver"]);
            // With no config.ini, iDAT sends profile=file as its key and shows no message.
            Assert.Equal("profile=file", server.Last("getAuth")["key"]);
            Assert.Empty(desk.Messages);
        }
    }

    [Fact]
    public void DatReportsItsStartAndStaysUnauthorisedWhenTheLicenceIsRefused()
    {
        using (var desk = new Desk())
        using (var server = new Server())
        {
            // DAT sends the first line of config.ini as its key.
            File.WriteAllText("config.ini", "123456\r\n");
            AssertUnauthorised(new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" }), "未授权 ", 102400);
            Assert.Equal("getAct getAuth", server.Names());
            Assert.Equal("123456", server.Last("getAuth")["key"]);
            Assert.Empty(desk.Messages);
        }
    }

    [Fact]
    public void BothProgramsOpenUnauthorisedWhenTheServerCannotBeReached()
    {
        using (var desk = new Desk())
        {
            AssertUnauthorised(new iDAT::微信电脑版DAT图片转换.DATToJPG(), "请联网后重新打开软件", 100 * 1024);
            AssertUnauthorised(new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" }), "未授权 ", 102400);
            // Without a server, and with no config.ini, exactly one message appears across both
            // programs.
            Assert.Equal(new[] { "请检查运行目录下是否存在config.ini文件或其他不可预测的错误" }, desk.Messages);
        }
    }

    // “获取最新版”链接一直闪烁；打开跨线程检查（.NET 调试时的做法），颜色只能在窗口线程上改
    [Fact]
    public void BothProgramsKeepFlashingTheNewVersionLinkOnTheWindowThread()
    {
        using (var desk = new Desk())
        {
            // This switch is process-wide. The assembly disables parallel tests, and finally
            // resets it so later tests run with it off.
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                var changes = new Dictionary<LinkLabel, List<Color>>();
                foreach (Form form in new Form[] { new iDAT::微信电脑版DAT图片转换.DATToJPG(), new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" }) })
                {
                    form.Show();
                    LinkLabel link = Desk.Get<LinkLabel>(form, "txtNewPose");
                    // The first entry is the starting colour.
                    changes[link] = new List<Color> { link.LinkColor };
                }
                desk.Pump(() =>
                {
                    foreach (var seen in changes)
                        if (seen.Value[seen.Value.Count - 1] != seen.Key.LinkColor) seen.Value.Add(seen.Key.LinkColor);
                    // Three entries means the starting colour plus two changes.
                    return changes.Values.All(seen => seen.Count >= 3);
                });
                foreach (List<Color> seen in changes.Values) Assert.Equal(new[] { Color.Magenta, Color.Blue, Color.Magenta }, seen.GetRange(0, 3));
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
            }
        }
    }

    // DAT 的 Main：不带 parse 启动时窗体自行退出
    [Theory]
    [InlineData("")]
    [InlineData("foo")]
    public void DatWithoutParseExitsAtOnce(string args)
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DAT.exe");
        // DAT runs as its own process because its Main ends the process. The path is quoted in
        // case it contains spaces.
        using (Process dat = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false }))
        {
            // If it is still running after 20 seconds, WaitForExit returns false and the test
            // fails.
            Assert.True(dat.WaitForExit(20000));
            Assert.Equal(0, dat.ExitCode);
        }
    }
}
