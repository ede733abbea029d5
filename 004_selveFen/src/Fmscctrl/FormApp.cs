namespace selveFen.Fmscctrl
{
    /// <summary>
    /// 窗体程序的公共方法
    /// </summary>
    public static class FormApp
    {
        /// <summary>
        /// 取得要提示的文字
        /// </summary>
        public static string AppMsgOrLog(string msg)
        {
            return msg;
        }
    }
}
