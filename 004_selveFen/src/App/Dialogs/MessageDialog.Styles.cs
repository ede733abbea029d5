namespace App.Dialogs
{
    /// <summary>按钮样式：ShowMessage 的 style 低四位</summary>
    internal enum MessageButtons
    {
        OK = 0,
        OKCancel = 1,
        YesNo = 4,
    }

    /// <summary>图标样式：ShowMessage 的 style 第二个四位（与 MessageBoxIcon 的取值相同，另加 Success）</summary>
    internal enum MessageIcon
    {
        None = 0,
        Error = 16,
        Question = 32,
        Warning = 48,
        Information = 64,
        Success = 128,
    }

    internal partial class MessageDialog
    {
        // 混淆器在构造函数开头插入的钩子
        internal static void ConstructorHook(object form)
        {
        }
    }
}
