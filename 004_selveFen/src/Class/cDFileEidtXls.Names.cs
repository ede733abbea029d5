using System.Linq;

namespace selveFen.Class
{
    public static partial class cDFileEidtXls
    {
        /// <summary>
        /// 工作表名称：去掉 Excel 不允许的字符 []:*?/\，最长31个字符，为空时用 Sheet1
        /// </summary>
        private static string SanitizeSheetName(string name)
        {
            string cleaned = new string((name ?? "").Where(c => "[]:*?/\\".IndexOf(c) < 0).ToArray()).Trim();
            if (cleaned.Length > 31)
            {
                cleaned = cleaned.Substring(0, 31);
            }
            return cleaned.Length == 0 ? "Sheet1" : cleaned;
        }

        /// <summary>
        /// 是否含有 \/:"*?<>| 等非法字符
        /// </summary>
        private static bool ContainsInvalidCharacters(string text)
        {
            return text.IndexOfAny("\\/:\"*?<>|".ToCharArray()) >= 0;
        }
    }
}
