/*
 * Holds a fixed table from integer ids to the text, file names, control names and messages that
 * the forms look up by number. GetString is the only way in, and the table is filled once, when
 * the class is first used.
 */
using System.Collections.Generic;

namespace 微信电脑版DAT图片转换
{
    // 字符串表：GetRegCode、SomePeople 与 iDAT 的 DATToJPG 按编号取字符串
    internal static class ResourceTable
    {
        /// <summary>
        /// Ids are sparse and unordered, and several ids carry identical text, so a lookup by value
        /// would not give back a single id.
        /// </summary>
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>()
        {
            // iDAT 的 DATToJPG
            { 184, "COMPUTERNAME" },
            { 270, "soft_name" },
            { 292, "computer" },
            { 4340, "use_num" },
            { 1324, "?道友兄弟=" },
            { 4276, ".dat" },
            { 4286, ".dat" },
            { 4358, "成功转换：" },
            { 4376, "个，未转换：" },
            { 4396, "个，超过大小限制的文件需要授权后转换" },
            { 4436, "个" },
            { 4118, "Thumb" },
            { 4132, "您选择的是缩略图目录（Thumb），转换出来的是缩略图，原图请选择Image目录" },
            // GetRegCode
            { 1222, "config.ini" },
            { 3582, "config.ini" },
            { 3606, "config.ini.tmp" },
            { 3450, "保存失败，请手动修改config.ini文件" },
            { 3566, "保存成功，程序将重新启动" },
            { 2642, "txtReg" },
            { 3618, "btnReg" },
            { 3634, "保存" },
            { 2054, "label1" },
            { 2492, "宋体" },
            { 3648, "请输入授权码" },
            { 3674, "GetRegCode" },
            { 2658, "输入授权码" },
            // SomePeople
            { 4012, "需要购买请联系客服\r\n\r\n手机：10000000000\r\n微信：service_demo" },
            { 4266, "pictureBox1" },
            { 4292, "textBox1" },
            { 4312, "$this" },
            { 4326, "SomePeople" },
        };

        internal static string GetString(int id)
        {
            // Because this indexes instead of using TryGetValue, an id missing from the table
            // throws KeyNotFoundException rather than yielding null.
            return strings[id];
        }
    }
}
