/*
 * Clicks the help and buy links of both builds through reflection and reads back, from the Server
 * log, the address each one logged after opening it. IsOpen tells whether the buy link also
 * brought up the key and contact forms.
 */
extern alias iDAT;
extern alias DAT;
using System.Windows.Forms;
using Xunit;

// 帮助链接与购买链接：浏览器替身打开地址，地址记到服务器
public class LinkTests
{
    /// <summary>
    /// Matches on Form.Name and ignores hidden forms.
    /// </summary>
    static bool IsOpen(string formName)
    {
        foreach (Form f in Application.OpenForms) if (f.Name == formName && f.Visible) return true;
        return false;
    }

    [Fact]
    public void IDatHelpLinkOpensItsPageWithTheAppNameAndLogsIt()
    {
        using (new Desk())
        using (var server = new Server())
        {
            var form = new iDAT::微信电脑版DAT图片转换.DATToJPG();
            // The handler gets a null sender and null args. iDAT logs the opened address, with its
            // query suffix, in the user_id field.
            Desk.Call(form, "findWg_LinkClicked", null, null);
            Assert.Equal("https://www.tools-demo.example/thread/15.html?道友兄弟=BRASAVO", server.Last("sendLinkLog")["user_id"]);
        }
    }

    [Fact]
    public void IDatBuyLinkShowsTheContactsAndOpensTheShopThatTheServerNames()
    {
        using (var desk = new Desk())
        using (var server = new Server())
        {
            var form = new iDAT::微信电脑版DAT图片转换.DATToJPG();
            Desk.Call(form, "txtBuy_LinkClicked", null, null);
            Assert.Equal(new[] { "需要购买请求联系客服\n\n手机：10000000000 微信：service_demo" }, desk.Messages);
            Assert.True(IsOpen("GetRegCode") && IsOpen("SomePeople"));
            // The buy link makes exactly these four requests, in this order. Server refuses
            // getAuth with 403, and the flow still reaches the log request.
            Assert.Equal("getAct getAuth getFakaLink sendLinkLog", server.Names());
            // The logged address is whatever getFakaLink answered, plus the same suffix.
            Assert.Equal(server.ShopAnswer + "?道友兄弟=BRASAVO", server.Last("sendLinkLog")["user_id"]);
        }
    }

    [Fact]
    public void DatHelpLinkBesideTheDateOpensItsPageWithTheAppNameAndLogsIt()
    {
        using (new Desk())
        using (var server = new Server())
        {
            var form = new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" });
            Desk.Call(form, "linkNeedHelp_LinkClicked", null, null);
            // DAT logs under apiUrl rather than user_id.
            Assert.Equal("http://4.service.example?道友兄弟=DAT图片转换", server.Last("sendLinkLog")["apiUrl"]);
        }
    }

    // 连不上服务器时，打开链接后记日志失败也不让程序出错
    [Fact]
    public void BothProgramsOpenAHelpLinkWhenTheServerCannotBeReached()
    {
        using (new Desk())
        {
            var idat = new iDAT::微信电脑版DAT图片转换.DATToJPG();
            var dat = new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" });
            // Desk.Call wraps a handler's exception in TargetInvocationException, so a null result
            // shows the handler threw nothing even with no listener on the port.
            Assert.Null(Record.Exception(() => Desk.Call(idat, "findWg_LinkClicked", null, null)));
            Assert.Null(Record.Exception(() => Desk.Call(dat, "linkNeedHelp_LinkClicked", null, null)));
        }
    }

    // DAT 只接受 http(s) 地址作商店链接，否则用默认商店
    [Theory]
    [InlineData(Server.Address + "shop", Server.Address + "shop")]
    [InlineData("商店维护中", "http://shop.service.example")]
    public void DatBuyLinkOpensTheServedShopOrFallsBackToTheDefault(string answer, string shop)
    {
        // An answer that is not an http(s) address is replaced by the default shop, so the second
        // row expects the fallback address.
        using (var desk = new Desk())
        using (var server = new Server())
        {
            server.ShopAnswer = answer;
            var form = new DAT::微信电脑版DAT图片转换.DATToJPG(new[] { "parse" });
            // Cleared after construction so that only the click's message is compared.
            desk.Messages.Clear();
            Desk.Call(form, "txtBuy_LinkClicked", null, null);
            Assert.Equal(new[] { "请在打开的页面购买授权码" }, desk.Messages);
            Assert.True(IsOpen("GetRegCode") && IsOpen("SomePeople"));
            Assert.Equal(shop + "?道友兄弟=DAT图片转换", server.Last("sendLinkLog")["apiUrl"]);
        }
    }
}
