extern alias iDAT;
extern alias DAT;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void IDatOpensUnauthorisedWhenNoLicenceAnswers()
    {
        using (var desk = new Desk())
        {
            var form = new iDAT::微信电脑版DAT图片转换.DATToJPG();
            form.Show();
            Assert.Equal("9", Desk.Get<Label>(form, "txtVerNum").Text);
            Assert.Equal("请联网后重新打开软件", Desk.Get<Label>(form, "userName").Text);
            Assert.True(Desk.Get<PictureBox>(form, "picBuyIt").Visible);
            Assert.True(Desk.Get<LinkLabel>(form, "txtBuy").Visible);
            Assert.Equal(100 * 1024, Desk.Get<int>(form, "maxFile"));
            Assert.Empty(desk.Messages);
        }
    }

    [Fact]
    public void DatOpensUnauthorisedWhenNoLicenceAnswers()
    {
        using (var desk = new Desk())
        {
            var form = new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" });
            form.Show();
            Assert.Equal("9", Desk.Get<Label>(form, "txtVerNum").Text);
            Assert.Equal("未授权 ", Desk.Get<Label>(form, "userName").Text);
            Assert.True(Desk.Get<PictureBox>(form, "picBuyIt").Visible);
            Assert.True(Desk.Get<LinkLabel>(form, "txtBuy").Visible);
            Assert.Equal(102400, Desk.Get<int>(form, "maxFile"));
            Assert.Equal(new[] { "请检查运行目录下是否存在config.ini文件或其他不可预测的错误" }, desk.Messages);
        }
    }
}
