/*
 * Json.NET fills these public fields by matching the reply's keys to their names.
 */
namespace 微信电脑版DAT图片转换
{
    // 授权查询的回答
    class JsonGetAuth
    {
        public string end_time;
        public int use_num;
        public int remain_num;
        public string order_man;
    }
}
