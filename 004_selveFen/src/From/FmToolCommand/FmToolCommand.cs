// 工具命令窗体的命名空间：FmYsrp_Info 引用了它，但未用到其中任何类型
namespace selveFen.From.FmToolCommand
{
}
