/*
 * Static helpers that pick a heading out of a string and turn it into an output file name. A
 * caller sets a regex and a filter list, then counts matches in a string. It reads the title and
 * the chapter number from the first match, tests whether a line is blank after filtering, and
 * builds a .txt name from a template. It can also convert traditional to simplified characters
 * through the native OpenCC library. The regex, the last matches, the filter list and the OpenCC
 * handle are static and shared, so SetRegex must run before GetMatchesCount, which must run before
 * GetMatchTitle or GetChaptorNum, and SetFilters must run before IsSpaceLine.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace ChapCuttor
{
    class clsFunc
    {
        /// <summary>
        /// Matches only tab characters; IsSpaceLine uses it to strip tabs left inside a line after
        /// Trim.
        /// </summary>
        private static Regex rSpace = new Regex("[\t]");
        /// <summary>
        /// The character at index i in each digit string stands for digit i+1, so these strings
        /// must stay nine characters long and in order.
        /// </summary>
        private const string STR_NumN = @"１２３４５６７８９";
        private const string STR_NumF = "壹贰叁肆伍陆柒捌玖";
        private const string STR_Num = "一二三四五六七八九";
        private const string STR_Zero = "零○Ｏ０";

        static string[] sFilters;
        static Regex rg;
        /// <summary>
        /// Holds the matches from the last GetMatchesCount call; GetMatchTitle and GetChaptorNum
        /// read its first match.
        /// </summary>
        static MatchCollection m;

        public static void SetFilters(string str)
        {
            // Empty entries are kept here and skipped wherever the filters are applied.
            sFilters  = str.Split('\n');
        }

        
        /// <summary>
        /// Turns a numeral into an int. Each numeral becomes the digit of its place in the digit
        /// strings and the unit signs are dropped: 一百二十三 -&gt; 1百2十3 -&gt; "123" -&gt; 123.
        /// </summary>
        private static int ConvertToChaptor(string s)
        {

            s = s.Trim();
            if (s.Length == 0)
                return 0;

            // A leading ten or hundred sign gets an implied one, so 十二 becomes 1十二 and then "12".
            string sTmp = s.Substring(0, 1);
            if (sTmp == "十"
                || sTmp == "拾"
                || sTmp == "百"
                || sTmp == "佰"
                )
                s = "1" + s;
            
            // A trailing unit sign is padded with zeros: 二十 becomes "20" and 三百 becomes "300".
            sTmp = s.Substring(s.Length - 1, 1);
            if (sTmp == "十" || sTmp == "拾")
                s = s + "0";
            else if (sTmp == "百" || sTmp == "佰")
                s = s + "00";

            for (int i = 0; i < STR_Num.Length; i++)
            {
                s = s.Replace(STR_Num.Substring(i, 1), (i + 1).ToString());
                s = s.Replace(STR_NumN.Substring(i, 1), (i + 1).ToString());
                s = s.Replace(STR_NumF.Substring(i, 1), (i + 1).ToString());
            }

            // An inner zero keeps its place, so 一百零五 becomes 1百05 and then "105".
            for (int i = 0; i < STR_Zero.Length; i++)
            {
                s = s.Replace(STR_Zero.Substring(i, 1), "0");
            }

            s = s.Replace("十", "");
            s = s.Replace("拾", "");
            s = s.Replace("百", "");
            s = s.Replace("佰", "");
            // Drops every remaining non-digit, such as 第 or 章 around the number.
            Regex re = new Regex("[^0-9]");
            s = re.Replace(s, "");

            if (s.Length == 0)
                return 0;

            // A digit string beyond the int range makes int.Parse throw; GetChaptorNum catches
            // this and returns 0.
            return int.Parse(s);
        }

        /// <summary>
        /// Returns false as soon as any character that the OS forbids in file names is found.
        /// </summary>
        public static bool CheckFileName(string str)
        {
            char[] arrInvalidFromOS = Path.GetInvalidFileNameChars();
            foreach (char c in arrInvalidFromOS)
            {
                if (str.IndexOf(c) >= 0)
                    return false;
            }
            return true; 
        }

        public static void SetRegex(string pattern)
        {
            // Matching ignores case; an invalid pattern throws here and is not caught.
            rg = new Regex(pattern, RegexOptions.IgnoreCase);
        }

        public static int GetMatchesCount(string s)
        {
            // If matching fails, the error is shown in a message box and 0 is returned.
            try
            {
                m = rg.Matches(s);
                return m.Count;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message,
                    "获取匹配数",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return 0;
            }

        }

        public static string GetMatchTitle()
        {
            try
            {
                // The pattern must define a group named TitleText. If there was no match, the
                // exception is caught and an empty title is returned.
                return m[0].Groups["TitleText"].Value;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message,
                    "获取标题",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return "";
            }
        }

        public static int GetChaptorNum()
        {
            try
            {
                // The Chaptor group text is converted to a number, so "二十三" gives 23.
                string strChaptor = m[0].Groups["Chaptor"].Value;
                return ConvertToChaptor(strChaptor);
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message,
                    "获取章节号",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return 0;
            }
        }
        /// <summary>
        /// Returns true when nothing is left after trimming, removing CR, LF and tabs, and removing
        /// each non-empty filter. With the filter "※", the line "  ※ \r\n" is blank.
        /// </summary>
        public static bool IsSpaceLine(string s)
        {
            s = s.Trim();
            s = s.Replace("\r", "");
            s = s.Replace("\n", "");
            s = rSpace.Replace(s, "");
            for (int i = 0; i < sFilters.Length; i++)
            {
                if (sFilters[i].Length > 0)
                {
                    s = s.Replace(sFilters[i], "");
                }
            }
            
            

            if (s.Length == 0)
                return true;

            return false;
		}


        public static string ReplaceFileName(
            string strOutFile,
            int iFileNum,
            int iSelected,
            string strSelected
            )
        {
            // d3 pads to three digits, so file 7 and chapter 12 give "007" and "012". Larger
            // numbers keep all their digits.
            strOutFile = strOutFile.Replace("%id%", iFileNum.ToString("d3"));
            strOutFile = strOutFile.Replace("%chap%", iSelected.ToString("d3"));
            strOutFile = strOutFile.Replace("%title%", strSelected);

            // The title is substituted first, so any forbidden characters it brings in are removed
            // too.
            char[] arrInvalidFromOS = Path.GetInvalidFileNameChars();
            foreach (char c in arrInvalidFromOS)
            {
                if (strOutFile.IndexOf(c) >= 0)
                {
                    strOutFile = strOutFile.Replace(c.ToString(), "");
                }
            }
            
            return (strOutFile + ".txt");
        }

        public static string FilterString(string strIn, string strFilters)
        {
            // Each non-empty line of strFilters is removed from strIn in list order.
            string[] arrFilters = strFilters.Split('\n');
            for (int i = 0; i < arrFilters.Length; i++)
            {
                if (arrFilters[i].Length > 0)
                {
                    strIn = strIn.Replace(arrFilters[i], "");
                }
            }

            return strIn;
        }

        /// <summary>
        /// Native OpenCC entry points. The converted text comes back as a zero-terminated UTF-8
        /// buffer owned by the library.
        /// </summary>
        [DllImport("opencc")]
        private static extern IntPtr opencc_open(string strConfig);

        [DllImport("opencc")]
        private static extern IntPtr opencc_convert_utf8(IntPtr ipOpenCC, byte[] bInput, UIntPtr iLength);

        [DllImport("opencc")]
        private static extern void opencc_convert_utf8_free(IntPtr ipOutput);

        /// <summary>
        /// Opened on first use and shared by all later calls; this class never closes it.
        /// </summary>
        static IntPtr ipOpenCC = IntPtr.Zero;

        /// <summary>
        /// Converts traditional characters to simplified ones through OpenCC's t2s.json, opened
        /// once; OpenCC takes and returns UTF-8.
        /// </summary>
        public static string ConvertToSimple(string strIn)
        {
            if (ipOpenCC == IntPtr.Zero)
                ipOpenCC = opencc_open("t2s.json");
            byte[] bInput = Encoding.UTF8.GetBytes(strIn);
            IntPtr ipOutput = opencc_convert_utf8(ipOpenCC, bInput, (UIntPtr)bInput.Length);
            int iLength = 0;
            // The output length is found by scanning for the terminating zero byte.
            while (Marshal.ReadByte(ipOutput, iLength) != 0)
                iLength++;
            byte[] bOutput = new byte[iLength];
            Marshal.Copy(ipOutput, bOutput, 0, iLength);
            // The buffer is released only after its bytes have been copied into managed memory.
            opencc_convert_utf8_free(ipOutput);
            return Encoding.UTF8.GetString(bOutput);
        }

    }
}
