/*
 * Converts XOR-masked image files: getKeyAndExt recovers a one-byte key and an image type from a
 * file's first two bytes, and saveFile writes whatever bytes the caller supplies. Directory paths
 * come through the public datDir and saveDir fields, which checkDir tests before getFilesName
 * lists the source files. A config.ini in the working directory holds a profile line and is
 * rebuilt with a default when its first line is unusable. Two reporting methods post form data,
 * including the processor identifier, to a given URL and ignore any failure.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace 微信电脑版DAT图片转换
{
    class Service
    {
        /**
         * 图片头部代码
         * 已知代码如下：
         * JPG：(255, 216)
         * PNG：(137, 80)
         * GIF：(71, 73)
         * BMP：(66, 77)
         * */
        static int[] jpgVar;
        static int[] gifVar;
        static int[] pngVar;

        public string datDir;
        public string saveDir;

        /// <summary>
        /// Each array holds the first two bytes of an unmasked file of that type, which
        /// getKeyAndExt compares against the masked bytes.
        /// </summary>
        static Service() {
            jpgVar = new int[]{ 255, 216 };
            gifVar = new int[]{ 71, 73 };
            pngVar = new int[]{ 137, 80 };
        }

        private FileInfo[] getDirFiles(string dirPath) {
            DirectoryInfo dicInfo = new DirectoryInfo(dirPath);
            FileInfo[] files = dicInfo.GetFiles();
            return files;
        }

        /// <summary>
        /// Returns 0 after showing a prompt if either directory field is empty, otherwise 1; it
        /// does not check that the paths exist.
        /// </summary>
        public int checkDir() {
            if (datDir == "" || saveDir == "") {
                MessageBox.Show("请先选择目录", "提示");
                return 0;
            }
            return 1;
        }

        // 检查目录是否有文件，若无则提示
        private void checkHasFiles() {
            FileInfo[] files = getDirFiles(datDir);
            if (files.Length == 0) MessageBox.Show("目录里没有文件");
        }

        /// <summary>
        /// The empty-directory warning only informs: the directory is listed again and the array,
        /// possibly empty, is still returned, holding only top-level files.
        /// </summary>
        public FileInfo[] getFilesName() {
            this.checkHasFiles();
            FileInfo[] files = getDirFiles(datDir);
            return files;
        }

        // 获得文件前两个字节
        private int[] readFileTwoByte(string filePath) {
            using (FileStream fs = File.OpenRead(filePath)) {
                // ReadByte returns -1 past the end of the stream, so a file shorter than two bytes
                // yields -1 entries instead of throwing.
                int[] keys = { fs.ReadByte(), fs.ReadByte() };
                return keys;
            }
        }

        // 找出当前解密密钥同时获取文件后缀
        public int[] getKeyAndExt(string filePath) {
            int[] fileTwoByte = readFileTwoByte(filePath);

            int[] keyAndExt = new int[2];

            // XOR with a one-byte key changes both header bytes the same way, so a type matches
            // when both bytes give the same key. For example, bytes (238, 201) give 238^255 = 17
            // and 201^216 = 17, so the key is 17 and the type is JPG.
            bool isJpgs = (fileTwoByte[0] ^ jpgVar[0]) == (fileTwoByte[1] ^ jpgVar[1]);
            bool isGifs = (fileTwoByte[0] ^ gifVar[0]) == (fileTwoByte[1] ^ gifVar[1]);
            bool isPngs = (fileTwoByte[0] ^ pngVar[0]) == (fileTwoByte[1] ^ pngVar[1]);

            // At most one test can hold, because each needs byte0^byte1 to equal that header's own
            // XOR (39, 14 or 217); with no match the result stays {0, 0}.
            if (isJpgs) {
                // 获得异或后的值(密钥)
                keyAndExt[0] = fileTwoByte[0] ^ jpgVar[0];
                // 对文件后缀做个标记,用于文件生成做备注, 1:jpg,2:gif,3:png
                keyAndExt[1] = 1;
            }
            if (isGifs) {
                keyAndExt[0] = fileTwoByte[0] ^ gifVar[0];
                keyAndExt[1] = 2;
            }
            if (isPngs) {
                keyAndExt[0] = fileTwoByte[0] ^ pngVar[0];
                keyAndExt[1] = 3;
            }
            return keyAndExt;
        }

        public void saveFile(byte[] file, string savePath) {
            // 将文件保存为指定位置
            using (FileStream saveFs = new FileStream(savePath, FileMode.Create, FileAccess.Write))
            {
                BinaryWriter writer = new BinaryWriter(saveFs);
                writer.Write(file);
                writer.Close();
            }
        }

        public void buildIniFile() {
            // OpenOrCreate does not truncate an existing file, which is why readIniFile deletes
            // the old file before calling this.
            FileStream fs = new FileStream("config.ini", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            StreamWriter sw = new StreamWriter(fs);
            sw.WriteLine("profile=file\r\n");
            sw.Close();
        }

        /**
        * 此方法读取上次的解密密钥
        */
        public string readKey() {
            // The path is relative to the working directory, and only the first line is returned.
            FileStream fs = new FileStream("config.ini", FileMode.Open, FileAccess.Read);
            // 读取上次解密密钥
            StreamReader reader = new StreamReader(fs);
            string key = reader.ReadLine();
            reader.Close();
            return key;
        }

        /**
        * 读取密钥储存文件
        */
        public string readIniFile() {
            string key = readKey();
            string keyExp = "profile=.*";

            // Because IsMatch is unanchored, any first line containing profile= is kept; a missing
            // or non-matching line is replaced, and the reread line becomes profile=file.
            if (key == null || !Regex.IsMatch(key, keyExp)) {
                MessageBox.Show("密钥储存文件不存在，将自动为你创建");
                File.Delete("config.ini");
                buildIniFile();
                key = readKey();
            }

            return key;
        }

        // 获取api响应
        public String getHttpApi(string urlString, FormUrlEncodedContent content)
        {
            // This sets TLS 1.2 for the whole process, not only for this request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // Blocks on Result until the response arrives, then returns the body whatever the HTTP
            // status code.
            using (HttpClient client = new HttpClient())
            using (HttpResponseMessage Response = client.PostAsync(urlString, content).Result)
            {
                string result = Response.Content.ReadAsStringAsync().Result;
                return result;
            }
        }

        /// <summary>
        /// The urlString argument is sent as user_id, and any failure of the request is swallowed,
        /// so the caller gets no sign of it.
        /// </summary>
        public void sendLinkLog(string apiUrl, int soft_id, int soft_ver, string urlString, string appToken)
        {
            string cpu_info = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
            var formUrlEncode = new FormUrlEncodedContent(new Dictionary<string, string>() {
                {"soft_id", soft_id.ToString()},
                {"soft_ver",soft_ver.ToString()},
                {"cpu_info",cpu_info},
                {"user_id",urlString},
                { "token", appToken}
            });
            try
            {
                getHttpApi(apiUrl, formUrlEncode);
            }
            catch
            {
                // 啥也不干
            }
        }

        /// <summary>
        /// Unlike sendLinkLog, the form is built inside the try, so errors while building it are
        /// swallowed as well.
        /// </summary>
        public void sendUseFiles(string apiUrl, int appId, int appVer, string appKey, string filesNameRecord, string filesLengthRecord, string appToken)
        {
            string cpu_info = Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER");
            try
            {
                var formUrlEncode = new FormUrlEncodedContent(new Dictionary<string, string>() {
                    {"soft_id", appId.ToString()},
                    {"soft_ver", appVer.ToString()},
                    {"cpu_info",cpu_info},
                    { "key", appKey},
                    { "filesNameRecord", filesNameRecord},
                    { "filesLengthRecord", filesLengthRecord},
                    { "token", appToken}
                });
                getHttpApi(apiUrl, formUrlEncode);
            }
            catch
            {
                // 啥也不干
            }
        }
    }
}
