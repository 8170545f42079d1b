using System.Windows.Controls;

namespace SolveTra
{
    /// <summary>
    /// MessageBox的窗口，承载IMessageBoxControl
    /// </summary>
    public interface IMessageBoxWindow
    {
        /// <summary>
        /// 设置窗口显示的MessageBox内容
        /// </summary>
        /// <param name="content">MessageBox内容</param>
        void SetMessageContent(UserControl content);
    }
}
