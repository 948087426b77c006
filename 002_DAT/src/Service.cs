/*
 * Finds encoded .dat files under a chosen folder and works out each file's single-byte XOR key and
 * image type from its first two bytes. It also writes output bytes to disk, keeps a key in
 * config.ini in the working directory, and posts usage records as form data over HTTP. Callers set
 * datDir and saveDir, can gate work on checkDir, then gather files with getFilesName or ListFiles.
 * getKeyAndExt only reports the key and type code, and saveFile writes whatever bytes it is
 * handed. readIniFile wraps readKey and rebuilds the file when its first line is unusable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Security.Policy;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace 微信电脑版DAT图片转换
{
    class Service
    {
        /// <summary>
        /// Both are set by the caller before use; datDir is the root that getFilesName and
        /// ListFiles search, while this class only checks saveDir for emptiness.
        /// </summary>
        public string datDir,saveDir;

        /// <summary>
        /// These hold the expected first two bytes of plain JPEG, GIF and PNG files; getKeyAndExt
        /// XORs a file's bytes against them to find its key.
        /// </summary>
        static int[] jpgVar,gifVar,pngVar;

        static Service()
        {
            jpgVar = new int[]{ 0xFF, 0xD8 };
            gifVar = new int[] { 0x47, 0x49 };
            pngVar = new int[] { 0x89, 0x50 };
        }

        private FileInfo[] getDirFiles(String dirPath)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(dirPath);
            FileInfo[] directoryFile = directoryInfo.GetFiles();
            return directoryFile;
        }

        public int checkDir()
        {
            // Only empty strings count as unset; the 0 or 1 result is the caller's signal to stop
            // or go on.
            if (datDir == "" || saveDir == "")
            {
                MessageBox.Show("MessageText", "CaptionText");
                return 0;
            }
            return 1;
        }

        private void checkHasFiles()//检查DAT目录是否存在文件
        {
            FileInfo[] files = getDirFiles(datDir);
            var noFiles = files.Length == 0;
            // The warning is the only effect, and control returns either way, so getFilesName
            // still lists the folder and may return an empty array.
            if (noFiles)
            {
                MessageBox.Show("您选择的目录中未发现DAT图片或视频文件，请确认后重新选择操作目录");
                return;
            }
        }

        public FileInfo[] getFilesName()
        {
            checkHasFiles();
            // The folder is read a second time here, without recursion, so files in subfolders are
            // not included.
            return getDirFiles(datDir);
        }

        //搜索文件夹，用于递归查找文件夹中所有的文件
        private static void GetFiles(string directory, string pattern, ref List<string> list)
        {
            // The search is depth-first: a folder's own matching files are added before it
            // recurses into each subfolder, so a parent's paths come before its children's in the
            // list.
            DirectoryInfo d = new DirectoryInfo(directory); 
            FileInfo[] files = d.GetFiles(pattern);
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo fi = files[i];
                list.Add(fi.FullName);
            }
            DirectoryInfo[] dires = d.GetDirectories();
            for (int x = 0; x < dires.Length; x++)
            {
                DirectoryInfo di = dires[x];
                GetFiles(di.FullName, pattern, ref list);
            }
            return;
        }

        public FileInfo[] ListFiles(String dateTime)//获取以时间戳分类的文件列表
        {
            List<string> filesArray = new List<string>();
            // Every file path under datDir at any depth is collected, and the filtering below
            // works on these full path strings.
            GetFiles(datDir, "*", ref filesArray);

            int filesLength = 0;

            foreach (var file in filesArray)
            {
                // Matching is by substring on the full path, so dateTime can hit a folder name or
                // a file name, and ".dat" can appear anywhere in the path, not only as the
                // extension.
                if (file.Contains(dateTime))
                {
                    if (!file.Contains("ExcludedText") && file.Contains(".dat"))
                    {
                        filesLength += 1;
                    }
                }
                else
                {
                    continue;
                }
            }

            // The first pass only counts matches so the array can be sized exactly; the second
            // pass must apply the same filter, or it would overrun the array or leave null slots.
            var destFiles = new FileInfo[filesLength];

            // The counter is reset here so it serves as the write index in the second pass.
            filesLength = 0;

            foreach (var file in filesArray)
            {
                // Every scanned path is echoed to the console, whether it matches or not.
                Console.WriteLine(file);
                if (file.Contains(dateTime))
                {
                    if (!file.Contains("ExcludedText") && file.Contains(".dat"))
                    {
                        destFiles[filesLength] = new FileInfo(file);
                        filesLength += 1;
                    }
                }
                else
                {
                    continue;
                }
            }

            return destFiles;
        }

        // 读取DAT文件的头两个字节
        private int[] readFileTwoByte(string filePath)
        {
            var fs = File.OpenRead(filePath);
            // ReadByte yields -1 past the end of the file, so an empty file gives {-1, -1}, which
            // matches no signature and makes getKeyAndExt return {0, 0}.
            var twoByte = new int[] { fs.ReadByte(), fs.ReadByte() };
            fs.Close();
            return twoByte;
        }

        // 根据字节差值获取异或密码
        public int[] getKeyAndExt(string filePath)
        {
            var tByte = readFileTwoByte(filePath);
            // The result is {key, type}, where type 1 is JPEG, 2 is GIF and 3 is PNG; {0, 0} stays
            // when nothing matches.
            var ret = new int[] { 0, 0 };
            // Each test holds exactly when tByte[0]^tByte[1] equals the signature's own XOR: 0x27
            // for JPEG, 0x0E for GIF, 0xD9 for PNG, so at most one is true. For example, bytes
            // 0x3C,0x1B give 0x3C^0xFF = 0xC3 and 0x1B^0xD8 = 0xC3, so the key is 0xC3 with type
            // 1.
            bool isjpg = (tByte[0] ^ jpgVar[0]) == (tByte[1] ^ jpgVar[1]);
            bool isgif = (tByte[0] ^ gifVar[0]) == (tByte[1] ^ gifVar[1]);
            bool ispng = (tByte[0] ^ pngVar[0]) == (tByte[1] ^ pngVar[1]);
            if (isjpg)
            {
                ret[0] = (tByte[0] ^ jpgVar[0]);
                ret[1] = 1;
            }
            else
            {
                if (isgif)
                {
                    ret[0] = (tByte[0] ^ gifVar[0]);
                    ret[1] = 2;
                }
                else
                {
                    if (ispng)
                    {
                        ret[0] = (tByte[0] ^ pngVar[0]);
                        ret[1] = 3;
                    }
                }
            }
            return ret;
        }

        //存储文件
        public void saveFile(byte[] file, String savePath)
        {
            try
            {
                // Missing parent folders are created first so that nested output paths can be
                // written.
                var directory = System.IO.Path.GetDirectoryName(savePath);
                bool exists = Directory.Exists(directory);
                if (!exists)
                {
                    Directory.CreateDirectory(directory);
                }
                // FileMode.Create truncates an existing file, so running again overwrites earlier
                // output.
                using (var fstream = new FileStream(savePath, FileMode.Create, FileAccess.Write))
                {
                    var bWriter = new BinaryWriter(fstream);
                    bWriter.Write(file);
                    bWriter.Close();
                }
            }
            catch(Exception ex) 
            {
                // Errors are shown and swallowed, so the caller gets no sign that the write
                // failed.
                MessageBox.Show(ex.Message);
            }
        }

        //生成config.ini文件
        public void buildIniFile()
        {
            // The relative path resolves against the current working directory. OpenOrCreate does
            // not truncate, which is why readIniFile deletes the old file before calling this.
            var iniFile = new FileStream("config.ini", FileMode.OpenOrCreate, FileAccess.ReadWrite);
            var sWriter = new StreamWriter(iniFile);
            sWriter.WriteLine("//请在此输入解码值，第一次运行，需自动捕获请清空本文件");
            sWriter.Close();
        }

        //读取KEY
        public string readKey()
        {
            // Only the first line is read; FileMode.Open throws if the file is absent, and an
            // empty file yields null.
            var fStream = new FileStream("config.ini", FileMode.Open, FileAccess.Read);
            var sReader = new StreamReader(fStream);

            var key = sReader.ReadLine();

            sReader.Close();

            return key;
        }

        //读取INI文件
        public string readIniFile()
        {
            string re_key,key;

            bool isWrongKey;

            key = readKey();

            re_key = "^([0-9]{3})";

            // The key is accepted when it starts with three digits: "195" and "195abc" pass, "95"
            // fails, and a null first line is treated as empty and fails.
            isWrongKey = !Regex.IsMatch(key??"", re_key);

            if (isWrongKey)
            {
                MessageBox.Show("请检查运行目录下是否存在config.ini文件或其他不可预测的错误");
                File.Delete("config.ini");
                buildIniFile();
                // After the rebuild, the first line is the instruction comment, which is returned
                // as is without being checked again.
                key = readKey();
            }

            return key;
        }

        public string getHttpApi(string urlString,FormUrlEncodedContent content)
        {
            // This sets the protocol for the whole process, not just this request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            using (HttpClient httpClient = new HttpClient())
            using (var httpResponse = httpClient.PostAsync(urlString, content).Result)
            {
                // .Result blocks the calling thread until the request completes. The body is
                // returned whatever the status code, and failures reach the caller as exceptions.
                var respStr = httpResponse.Content.ReadAsStringAsync().Result;
                return respStr;
            }
        }

        public void sendLinkLog(String apiUrl, int soft_id, int soft_ver, String urlString, String appToken)
        {
            // The processor architecture from the environment is sent in the "ver" field.
            string ver = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

            var content = new FormUrlEncodedContent(new Dictionary<String, String>()
            {
                { "soft_id",soft_id.ToString()},
                { "soft_ver",soft_ver.ToString()},
                { "ver",ver },
                { "apiUrl",urlString },
                { "token",appToken}
            });

            try
            {
                getHttpApi(apiUrl, content);
            }
            catch
            {
                // Any network or server error is discarded and the response is ignored, so logging
                // never interrupts the caller.
                return;
            }
        }

        public void sendUseFiles(String apiUrl, int appId, int appVer, string appKey, string filesNameRecord, string filesLengthRecord, string appToken)
        {
            string ver = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");

            // Building the form content is also inside the try, so a failure there is swallowed
            // too; file names and lengths are sent as the strings the caller formatted.
            try
            {
                var content = new FormUrlEncodedContent(new Dictionary<string, string>()
                {
                    {"soft_id", appId.ToString()},
                    {"soft_ver", appVer.ToString()},
                    {"ver", ver},
                    {"soft_token",appKey},
                    {"files_name_list",filesNameRecord},
                    {"files_length_list",filesLengthRecord},
                    {"token",appToken}
                });

                getHttpApi(apiUrl, content);
            }
            catch
            {
                return;
            }
        }
    }
}
