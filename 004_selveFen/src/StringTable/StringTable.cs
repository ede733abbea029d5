// 混淆器的字符串表：编号是原字符串块中的偏移，取值按各调用处的用途确定
using System.Collections.Generic;

namespace StringTable
{
    public static class StringTable
    {
        private static readonly Dictionary<int, string> Values = new Dictionary<int, string>
        {
        };

        public static string zwj2Guw720(int id) => Values[id];

        public static string Get(int id) => Values[id];

        public static string GetString(int id) => Values[id];
    }
}
