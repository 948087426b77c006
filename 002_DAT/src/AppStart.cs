/*
 * Sends launch notices and licence queries to a server as URL-encoded form posts through
 * Service.getHttpApi, creating a new Service for each call and catching every exception. init
 * discards the reply, and getAppAuth parses it as JSON into a JsonGetAuth.
 */
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace 微信电脑版DAT图片转换
{
    // 程序启动时向服务器报到并查询授权，两个程序共用
    class AppStart
    {
        // 告诉服务器程序已启动，没联网也照常打开
        public void init(string actUrl, int appId, int appVer)
        {
            try
            {
                var content = new FormUrlEncodedContent(new Dictionary<string, string>()
                {
                    { "soft_id", appId.ToString() },
                    { "soft_ver", appVer.ToString() }
                });
                // The reply is never read.
                new Service().getHttpApi(actUrl, content);
            }
            catch
            {
                // 啥也不干
            }
        }

        // 查询授权：服务器拒绝时回答为空，连不上或回答不是授权信息时也返回 null
        public JsonGetAuth getAppAuth(string url, string getAuth, string appKey, int appId, int appVer, string appName, string appToken)
        {
            try
            {
                var content = new FormUrlEncodedContent(new Dictionary<string, string>()
                {
                    { "key", appKey },
                    { "soft_id", appId.ToString() },
                    { "soft_ver", appVer.ToString() },
                    { "soft_name", appName },
                    { "token", appToken }
                });
                // The address is url and getAuth joined by plain concatenation, so any separating
                // slash must already be part of one of them.
                return JsonConvert.DeserializeObject<JsonGetAuth>(new Service().getHttpApi(url + getAuth, content));
            }
            catch
            {
                return null;
            }
        }
    }
}
