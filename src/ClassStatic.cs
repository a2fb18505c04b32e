/*
 * Static helpers and process-wide state shared by the rest of the program: login fields, one web
 * service client, MD5 hex hashing, regex checks for numeric text, path and filename splitting,
 * reading a file into bytes, IPv4 lookup, fetching a URL as UTF-8 text, and matching printer
 * driver names against a list of brand substrings. Most methods stand alone, but GetIP builds a
 * query with KEY and goes through GetUrlData, and ValidPrinter scans PrinterMain. The network
 * helpers catch exceptions and return an empty string instead of throwing. The static fields carry
 * no locking, so every caller reads and writes the same values.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Runtime.InteropServices;

namespace SeltaBex
{
    /// <summary>
    /// Every member is static, so callers reach it as ClassStatic.Member, and its fields act as
    /// global state for the running process.
    /// </summary>
    class ClassStatic
    {
        /// <summary>
        /// These start as 0 and empty strings; nothing in this class assigns them, so they hold
        /// whatever other code stores after login.
        /// </summary>
        public static int UID = 0;
        public static string UserName = string.Empty,UserPwd=string.Empty;
        /// <summary>
        /// One client is created when the type is first initialized, and that same instance is
        /// shared by all callers.
        /// </summary>
        public static SeltaBex.ServiceReference1.ClientServerSoapClient _WebService = new ServiceReference1.ClientServerSoapClient();
        /// <summary>
        /// Appended as the key query parameter in GetIP.
        /// </summary>
        public const string KEY = "YOUR_API_KEY";  //API秘钥
        //加密
        public static string Encrypt(string strPwd)
        {
            // The input is hashed from its UTF-8 bytes, so a non-ASCII password hashes its
            // multi-byte encoding; a null strPwd makes GetBytes throw.
            System.Security.Cryptography.MD5 md5Hasher = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] data = System.Text.Encoding.UTF8.GetBytes(strPwd);
            data = md5Hasher.ComputeHash(data);
            md5Hasher.Clear();
            string encryptedPwd = "";
            for (int i = 0; i < data.Length; i++)
            {
                // Format "x" drops the leading zero, so PadLeft keeps two characters per byte;
                // byte 10 gives "a" and then "0a", and the 16-byte digest always becomes 32
                // lowercase hex characters.
                encryptedPwd += data[i].ToString("x").PadLeft(2, '0');
            }
            return encryptedPwd;
        }
        //是否是数字
        public static bool IsNumeric(string value)
        {
            // The lookahead requires a digit either first or right after one dot, so "5", "-3.",
            // ".5" and "+1.25" match, while "", "." and "1e5" do not; a null value throws.
            return Regex.IsMatch(value, @"^[+-]?(?=[.]?\d)\d*[.]?\d*$");
        }
        //是否是整数
        public static bool IsInt(string value)
        {
            // Only an optional sign and digits are checked, with no length limit, so "99999999999"
            // passes even though parsing it as int would overflow.
            return Regex.IsMatch(value, @"^[+-]?\d+$");
        }

        [DllImport("wininet")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);

        public static bool IsOnline()
        {
            return true;
        }

        //获取文件名文通
        public static string GetFilenameByPath(string fullPath, string separate)
        {
            // RemoveEmptyEntries drops empty segments, so "a\b\" split on "\" yields the last
            // folder "b"; a path with no separator comes back whole, and an empty path is returned
            // unchanged.
            string[] parts = fullPath.Split(new string[] { separate }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 0)
            {
                return parts[parts.Length - 1];                
            }
            else
            {
                return fullPath;
            }           
        }
        //获取文件一扩展名名字
        public static string GetFilenameFullname(string fullName)
        {
            string[] parts = fullName.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            // Needs at least two non-empty parts: "qbj.png" and "a.b.c" qualify, while "name",
            // ".png" and "name." each split into one part and are returned as given.
            if (parts.Length >= 2)//qbj.png
            {
                // Cuts at the last dot only, so "a.b.c" becomes "a.b".
                return fullName.Substring(0, fullName.LastIndexOf('.'));//qbj
            }
            else
            {
                return fullName;//qbj
            }
        }
        
        //获取文件路经 去掉文件名
        public static string GetLastDirectory(string fullPath, string separate)
        {
            // Empty segments are removed here too, so a leading "\\" on "\\server\share\f" is lost
            // and the result is "server\share\".
            string[] parts = fullPath.Split(new string[] { separate }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 0)
            {
                string tmpDataPath = string.Empty;
                // Stops before the last part, so a single-segment input such as "file" yields an
                // empty string.
                for (int i = 0; i < parts.Length - 1; i++)
                {
                    // Always joins with a backslash whatever separate was, and ends with one:
                    // "C:/data/a.png" split on "/" becomes "C:\data\".
                    tmpDataPath += parts[i] + @"\";
                }
                return tmpDataPath;
            }
            else
            {
                return fullPath;
            }
        }


        //获取图片文件数据
        public static Byte[] GetPictureData(string imagepath)
        {
            // Not wrapped in try, so a missing or locked file throws to the caller.
            FileStream fs = new FileStream(imagepath, FileMode.Open, FileAccess.Read);

            // The array is sized to the whole file length at the moment it is opened.
            byte[] byData = new byte[fs.Length];

            fs.Read(byData, 0, byData.Length);

            fs.Close();

            return byData;
        }
        //获取本机IP
        public static string GetIP4Address()
        {
            try
            {
                // Resolves this machine's own name to get its address list.
                string hostName = Dns.GetHostName();     
                IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
                for (int i = 0; i < hostEntry.AddressList.Length; i++)
                {
                    // Returns the first IPv4 address in resolver order; IPv6 entries are skipped,
                    // and an empty string means none was found or the lookup threw.
                    if (hostEntry.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        return hostEntry.AddressList[i].ToString();
                    }
                }
                
                return "";
            }
            catch(Exception)
            {
                return "";                
            }
        }
        //获取互联网IP
        public static string GetIP()
        {
            string connTempIP = "";
            try
            {
                // The response body is returned as-is, untrimmed; because GetUrlData already
                // returns an empty string on failure, a failed call also leaves an empty result
                // here.
                connTempIP = ClassStatic.GetUrlData("http://www.score-service.example/ip.php?key=" + ClassStatic.KEY);
            }
            catch { }
            
            return connTempIP;
        }
        //获取网页
        public static string GetUrlData(string url)
        {
            // Declared outside the try so the catch block can close a response that was opened
            // before the failure.
            HttpWebResponse response = null;
            try
            {                              
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                response = (HttpWebResponse)webRequest.GetResponse();
                //输出
                Stream responseStream = response.GetResponseStream();
                int count = 0;
                // Fixed chunk size for each Read; chars is sized with GetMaxCharCount so one
                // decoded chunk always fits.
                byte[] buffer = new byte[10245];
                // Starts as null, but the loop runs at least once and null plus a string gives a
                // string, so a successful empty body returns "" rather than null.
                string tmpString = null;
                System.Text.UTF8Encoding encode = new System.Text.UTF8Encoding(false);
                // A Decoder keeps state between calls, so a multi-byte UTF-8 character split
                // across two reads is joined correctly instead of turning into replacement
                // characters.
                System.Text.Decoder decoder = encode.GetDecoder();
                char[] chars = new char[encode.GetMaxCharCount(buffer.Length)];
                do
                {
                    count = responseStream.Read(buffer, 0, buffer.Length);
                    // The flush flag is true only on the final zero-byte read, which emits any
                    // bytes the decoder was still holding.
                    tmpString += new string(chars, 0, decoder.GetChars(buffer, 0, count, chars, 0, count == 0));
                }
                while (count > 0);
                response.Close();
                return tmpString;
            }
            catch(Exception)
            {
                // GetResponse throws for error HTTP statuses as well as network failures, and
                // every case ends here, so callers cannot tell an empty page from a failed
                // request.
                if (response != null) response.Close();
                return string.Empty;
            }
        }
        //验证打印机名
        public static bool ValidPrinter(string driverName)
        {
            bool found = false;
            // Both sides are lowercased, making the match case-insensitive; a null driverName
            // throws here.
            driverName = driverName.ToLower();
            for (int i = 0; i < PrinterMain.Length; i++)
            {
                // A substring match anywhere in the name: "HP LaserJet" lowercases to "hp
                // laserjet", which contains "hp", so it is accepted. Short entries therefore match
                // any driver name containing those letters.
                if (driverName.IndexOf(PrinterMain[i].ToLower()) >= 0)
                {
                    found = true;
                    break;
                }
            }
            // True as soon as one list entry is found; false only after every entry has been
            // checked without a match.
            return found;
        }
        /// <summary>
        /// 打印机品牌及驱动名称
        /// </summary>
        static readonly string[] PrinterMain = {
                        //多功能一
                        "multi-",
                        "Ricoh", "理光",                        
                              "1200SU","Fuji",
                                      //施乐
                              "Xerox", "DocuPrint", "DocuCentre","富士施乐",                        
                                        //惠普
                              "HP", "IBM","惠普",
                              "brother", "兄弟",
                              "Lenovo", "联想",
                              "legend", 
                                        //爱普生
                              "Epson", "爱普生",
                              "KONICA", "MINOLTA", "柯尼卡美能达",
                              "JOlimark", "映美",
                              "OKI",

                                        //佳能
                              "Canon", "佳能",
                                        //日本松下
                              "Panasonic", "松下",
                                        //三星
                              "Samsung","三星",
                              "Zonerich","中崎",
                              "Start","实达",
                              "AIBAO","爱宝牌",
                              "芯烨","SPRT","思普瑞特",

                              "Wilion","惠朗",
                              
                            "Dell","戴尔",
                                        
                                        //丽辉
                              "Li Fei","丽辉",


                              "西通","雄彩",

                              "Inkwell","印维", "Magnetic", 
                              "万年声","Datasonic","德泰信尼",
                              "壹诺","色给丽","彩天下",             

                              "Deli","得力",
                            "另色鬼","艾格特",

                              "ZEBRA","斑马",
                            "Ctrl P","凯瑞德",
                              "YCN","雅柯莱",

                                        
                              "GPRINTER","Riehoo","睿浩",
                              "Cobol","高宝",

                              "Sharp","夏普","Comix","齐心",
                              "TSC","绘多彩","彩帝",

                              "PRINT－RITE","天威",
                              "金典","G&G","格之格","莱盛",
                              "Argox","立象科技",
                              "WonderTec",
                              "POLYTONER","宝利通",
                              "GODEX","迅美",
                              "Argox","立象",
                              "Xprinter","芯烨","华夏彩魔",

                              "DTECH","帝特",
                              "Right","莱特",
                              "HXYongLi","鸿兴永利",
                              "LOPAL","乐标",
                              "优越者","方菱","诚华","Toshiba","东芝",
                              "HF","慧峰",
                              "Lexmark","利盟",
                              "双鹅牌","优捷","Coloruni","惠力",
                              "云之彩",
                              "Gigabyte","技嘉",
                              "万年英雄",
                              "Inkool","丹瑞",
                              "Fujifilm","富士",
                              "CET","Casio","卡西欧",
                              "天威","知印",
                              "XINRUI INSTRUMENTS","昕瑞",
                              "巡优","YSY",
                              "南方煜森","Acanlogic",
                              "莱威","想印",
                              "Kair","凯尔",
                              "postek","博思得",
                              "SINMARK",
                              "欣码",
                              "存宝",
                              "PLCA","普利卡",
                              "Mt-Viki","迈拓维矩",
                              "KYN","科印",
                              "Fujitsu","富士通",
                              "Fangtek","莱特兄弟",
                              "TTR","The Best Color Cartridge",
                              "上彩","希码",
                              "KGL","凯归来",
                              "ilabel",
                              "爱雷博",
                              "凌峰",
                              "中盈",
                              "Rapbar",
                              "安汛电子",
                              "驰腾",
                              "GSAN",
                              "吉成",
                              "金美图",
                              "诚乐",
                              "环生",
                              "UhEsta","Hue Way","优锐","PFT","普飞",
                              "SUMMIT",
                              "辛美",
                              "科源",
                              "COMET",
                              "科密",
                              "家美逸",
                              "艾利",
                              "樱花","普霖",
                              "SEEBZ", "识别者",
                              "众焱",
                              "Choseal",
                              "秋叶原",
                              "鸿广达","四通",
                              "SUPVAN", "硕方",
                              "火鸡","劲牌","百强","汇集",
                              "Disney","迪士尼",
                              "yatun","雅顿",
                              "DASCOM","得实",
                              "FAGOO","法高",
                              "Aomya","奥美亚",
                              "冠墨",
                              "佳彩",
                              "增美耗材",
                              "Star",
                              "COLOR",
                              "墨哥",
                              "HY","皇原",
                              "HARD LINK","固网","埃特",
                              "MILLIONWELL TECHNOLOGY","金佳佰业",
                              "北洋",
                              "Dymo","达美",
                              "BBM","捷省",
                              "PK","网百",
                              "浩顺",
                              "五星",
                              "Cabel","凯标",
                              "志美","富强",
                              "欧普","玖六零","哈哈",
                              "衡欣仪表",
                              "CNCOB","金陵声宝",
                              "bestone","百事达",
                              "FB","沣标",
                              "威佳","日欧",
                              "KingRoad",
                              "康道",
                              "YG","宇光",
                              "Z－TEK","力特",
                              "山业",
                              "商宝通",
                              "商谊",
                              "捷能",
                              "Aisino",
                              "BNL",
                              "宝利隆",
                              "ewei","亿维",
                              "富杭",
                              "Philips",
                              "飞利浦",
                              "亚达","亨乐","致优","好搭档","开印",
                              "联畅","G·C·X",
                              "广昌兴",
                              "富士高",
                              "seenDa",
                              "Risym",
                              "GCBM","GRIS",
                              "E-bonny","易宝俐",
                              "CE－LINK",
                              "Redmax","杰钛",
                              "RiTEK","铼德",
                              "香海",
                              "盛世长缨","Leden","雷丹",
                              "绘威",
                              "驰鹏",
                              "BOSHI","博施",
                              "浩顺晶密","广印通",
                              "POSTOUCH",
                              "雅仕邦",
                              "FX ","kyocera","generic"
                                    };


    }



}
