/*
 * Window that hosts message box content; SetMessageContent replaces any earlier content with the
 * given control.
 */
using System.Windows;
using System.Windows.Controls;

namespace SolveTra.MessageBox
{
    /// <summary>
    /// 内置的MessageBox窗口
    /// </summary>
    public class MessageBoxWindow : Window, IMessageBoxWindow
    {
        /// <summary>
        /// 设置窗口显示的MessageBox内容
        /// </summary>
        /// <param name="content">MessageBox内容</param>
        public void SetMessageContent(UserControl content)
        {
            Content = content;
        }
    }
}
