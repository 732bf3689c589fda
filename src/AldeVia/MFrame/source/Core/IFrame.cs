namespace MFrame.Core
{
    /// <summary>
    /// 框架的主窗口
    /// </summary>
    public interface IFrame
    {
    }
}
