/*
 * Icon choices for a message box; None hides the icon.
 */
namespace SolveTra
{
    /// <summary>
    /// MessageBox显示的图标
    /// </summary>
    public enum CUIMessageBoxIcons
    {
        None,
        Confirmation,
        Notice,
        Error
    }
}
