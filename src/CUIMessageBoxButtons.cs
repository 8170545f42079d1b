/*
 * Bit flags for message box buttons; OK | Cancel (value 3) shows both.
 */
using System;

namespace SolveTra
{
    /// <summary>
    /// MessageBox显示的按钮，可组合
    /// </summary>
    [Flags]
    public enum CUIMessageBoxButtons
    {
        OK = 1,
        Cancel = 2
    }
}
