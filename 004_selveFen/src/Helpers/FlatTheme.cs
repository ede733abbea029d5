/*
 * Holds the shared palette and fonts as static, writable fields; assigning one changes the value
 * every later reader gets, and nothing here applies them to controls.
 */
using System.Drawing;

namespace selveFen.Helpers
{
    /// <summary>
    /// 扁平化主题样式配置
    /// </summary>
    public static class FlatTheme
    {
        // 主色调 - 深蓝灰色调
        public static Color DeepBlueGray = Color.FromArgb(44, 62, 80);
        /// <summary>
        /// Each channel is a little above DeepBlueGray, giving a lighter shade of the same hue.
        /// </summary>
        public static Color LightBlueGray = Color.FromArgb(52, 73, 94);

        // 銀灰色調 - 輔助色
        public static Color BrightSilver = Color.FromArgb(236, 240, 241);
        public static Color MatteSilver = Color.FromArgb(149, 165, 166);

        // 金黃色調 - 點綴色
        public static Color AmberGold = Color.FromArgb(243, 156, 18);

        // 背景色
        public static Color BackgroundColor = Color.FromArgb(236, 240, 241);
        /// <summary>
        /// BackgroundColor has the same RGB as BrightSilver; AltBackgroundColor is slightly
        /// lighter.
        /// </summary>
        public static Color AltBackgroundColor = Color.FromArgb(245, 247, 250);

        // 文字色
        public static Color PrimaryText = Color.FromArgb(44, 62, 80);
        public static Color SecondaryText = Color.FromArgb(127, 140, 141);
        public static Color InverseText = Color.White;

        // 狀態色
        public static Color Success = Color.FromArgb(39, 174, 96);
        /// <summary>
        /// Same RGB as AmberGold.
        /// </summary>
        public static Color Warning = Color.FromArgb(243, 156, 18);
        public static Color Danger = Color.FromArgb(231, 76, 60);
        public static Color Info = Color.FromArgb(52, 152, 219);

        // 字體配置
        public static Font HeaderFont = new Font("JhengHei", 14, FontStyle.Bold);
        public static Font TitleFont = new Font("JhengHei", 11, FontStyle.Bold);
        public static Font NormalFont = new Font("JhengHei", 9);
        public static Font SmallFont = new Font("JhengHei", 8);
    }
}
