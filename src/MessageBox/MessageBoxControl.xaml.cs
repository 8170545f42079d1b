/*
 * Message box content that shows text, optional OK and Cancel buttons and an icon glyph, and
 * records which button closed the bound window. GetResult reports OK, Cancel or None afterwards.
 */
using System.Windows;
using System.Windows.Controls;

namespace SolveTra.MessageBox
{
    /// <summary>
    /// 内置的MessageBox内容
    /// </summary>
    public partial class MessageBoxControl : UserControl, IMessageBoxControl
    {
        private Window _window;
        /// <summary>
        /// Stays None unless a button click sets it, so a window closed by any other means reports
        /// None.
        /// </summary>
        private CUIMessageBoxResult _result = CUIMessageBoxResult.None;

        public MessageBoxControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 绑定承载内容的窗口，点击按钮后关闭它
        /// </summary>
        /// <param name="window">窗口</param>
        public void BindingWindow(Window window)
        {
            _window = window;
        }

        /// <summary>
        /// 设置显示的消息、按钮与图标
        /// </summary>
        /// <param name="message">消息内容</param>
        /// <param name="buttons">CUIMessageBoxButtons类型按纽组合</param>
        /// <param name="icon">CUIMessageBoxIcons类型图标</param>
        public void SetMessage(string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon)
        {
            MessageText.Text = message;
            // A button is shown only when its flag is set; for example, OK | Cancel shows both,
            // while OK alone collapses Cancel.
            OKButton.Visibility = buttons.HasFlag(CUIMessageBoxButtons.OK) ? Visibility.Visible : Visibility.Collapsed;
            CancelButton.Visibility = buttons.HasFlag(CUIMessageBoxButtons.Cancel) ? Visibility.Visible : Visibility.Collapsed;
            // The glyph is hidden for None, and the switch below leaves its text unchanged in that
            // case.
            IconText.Visibility = icon == CUIMessageBoxIcons.None ? Visibility.Collapsed : Visibility.Visible;
            switch (icon)
            {
                case CUIMessageBoxIcons.Confirmation:
                    IconText.Text = "?";
                    break;
                case CUIMessageBoxIcons.Notice:
                    IconText.Text = "i";
                    break;
                case CUIMessageBoxIcons.Error:
                    IconText.Text = "×";
                    break;
            }
        }

        /// <summary>
        /// 获取点击的结果，未点击按钮时为None
        /// </summary>
        public CUIMessageBoxResult GetResult()
        {
            return _result;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow(CUIMessageBoxResult.OK);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWindow(CUIMessageBoxResult.Cancel);
        }

        private void CloseWindow(CUIMessageBoxResult result)
        {
            // The result is stored before Close, so it is already set when the window closes; with
            // no bound window, only the result is recorded.
            _result = result;
            _window?.Close();
        }
    }
}
