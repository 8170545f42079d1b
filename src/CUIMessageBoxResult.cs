/*
 * Message box outcome; None is the default when no button was clicked.
 */
namespace SolveTra
{
    /// <summary>
    /// MessageBox的结果，None表示未点击按钮就关闭了窗口
    /// </summary>
    public enum CUIMessageBoxResult
    {
        None,
        OK,
        Cancel
    }
}
