using System.Windows;

namespace SolveTra
{
    /// <summary>
    /// MessageBox的内容，显示消息与按钮并记录结果
    /// </summary>
    public interface IMessageBoxControl
    {
        /// <summary>
        /// 绑定承载内容的窗口，点击按钮后关闭它
        /// </summary>
        /// <param name="window">窗口</param>
        void BindingWindow(Window window);

        /// <summary>
        /// 设置显示的消息、按钮与图标
        /// </summary>
        /// <param name="message">消息内容</param>
        /// <param name="buttons">CUIMessageBoxButtons类型按纽组合</param>
        /// <param name="icon">CUIMessageBoxIcons类型图标</param>
        void SetMessage(string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon);

        /// <summary>
        /// 获取点击的结果
        /// </summary>
        CUIMessageBoxResult GetResult();
    }
}
