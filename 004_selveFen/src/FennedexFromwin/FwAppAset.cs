namespace selveFen.FennedexFromwin
{
    /// <summary>
    /// 程序的公共设定
    /// </summary>
    public class FwAppAset
    {
        /// <summary>
        /// 程序名称及各窗体共用的名称
        /// </summary>
        public class C65AppName
        {
            /// <summary>
            /// 模块列表(Mskjsh1)中选为“是”、“绑定”的行写入 flid、Mrsz 的标记
            /// </summary>
            public static string mskjsh1ModuleName = "1";

            /// <summary>
            /// 提示框标题
            /// </summary>
            public static string MsgBoxTitle = "提示";
        }
    }
}
