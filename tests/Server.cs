/*
 * Runs an HttpListener on a fixed loopback port and logs each request's last path segment with its
 * decoded form fields. It answers getAuth with 403, getFakaLink with ShopAnswer and everything
 * else with ok. Names and Last let tests read the log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

// 测试自己的服务器，监听 App.config 里的地址：记下每个请求的表单，
// 与 stubs/server.py 一样拒绝 getAuth，getFakaLink 回答 ShopAnswer，其余回答 ok
sealed class Server : IDisposable
{
    public const string Address = "http://127.0.0.1:18765/";
    public string ShopAnswer = Address + "shop";
    readonly HttpListener listener = new HttpListener();
    readonly List<KeyValuePair<string, Dictionary<string, string>>> requests = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public Server()
    {
        listener.Prefixes.Add(Address);
        listener.Start();
        listener.BeginGetContext(Answer, null);
    }

    void Answer(IAsyncResult result)
    {
        HttpListenerContext context;
        // EndGetContext throws once Dispose has closed the listener, which ends the callback chain
        // quietly.
        try { context = listener.EndGetContext(result); } catch { return; }
        // Re-armed before handling, so the next request can be accepted while this one is
        // answered.
        listener.BeginGetContext(Answer, null);
        string name = context.Request.Url.AbsolutePath.Substring(context.Request.Url.AbsolutePath.LastIndexOf('/') + 1);
        string form = new StreamReader(context.Request.InputStream).ReadToEnd();
        // The lock guards requests against tests reading it from their own thread.
        lock (requests) requests.Add(new KeyValuePair<string, Dictionary<string, string>>(name, Fields(form)));
        context.Response.StatusCode = name == "getAuth" ? 403 : 200;
        context.Response.Close(Encoding.UTF8.GetBytes(name == "getAuth" ? "" : name == "getFakaLink" ? ShopAnswer : "ok"), false);
    }

    static Dictionary<string, string> Fields(string form)
    {
        var fields = new Dictionary<string, string>();
        // Empty pairs are dropped, and a repeated name keeps its last value; for example,
        // a=1&&b=x%20y gives a=1 and b=x y.
        foreach (string pair in form.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = pair.Split('=');
            fields[WebUtility.UrlDecode(kv[0])] = WebUtility.UrlDecode(kv[1]);
        }
        return fields;
    }

    // 按顺序列出收到的请求名
    public string Names()
    {
        lock (requests) return string.Join(" ", requests.ConvertAll(r => r.Key));
    }

    // 最近一次名为 name 的请求的表单
    public Dictionary<string, string> Last(string name)
    {
        // With no matching request, FindLast returns a default pair whose Value is null.
        lock (requests) return requests.FindLast(r => r.Key == name).Value;
    }

    public void Dispose()
    {
        listener.Close();
    }
}
