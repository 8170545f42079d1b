/*
 * Lays a transparent overlay on an element so that a chosen cursor appears while the element is
 * disabled. The overlay takes hit tests only while the element is disabled, which it tracks
 * through IsEnabledChanged, so an enabled element still gets its input as usual.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace SolveTra.Ex.Adorners
{
    /// <summary>
    /// 覆盖在禁用元素上显示CUI.DisabledCursor光标的装饰器
    /// </summary>
    public class DisabledCursorAdorner : Adorner
    {
        public DisabledCursorAdorner(FrameworkElement adornedElement) : base(adornedElement)
        {
            Cursor = CUI.GetDisabledCursor(adornedElement);
            IsHitTestVisible = !adornedElement.IsEnabled;
            adornedElement.IsEnabledChanged += AdornedElement_IsEnabledChanged;
        }

        /// <summary>
        /// 设置禁用时的光标
        /// </summary>
        /// <param name="cursor">光标</param>
        public void SetDisaabledCursor(Cursor cursor)
        {
            Cursor = cursor;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // A Transparent fill rather than a null brush makes the whole render area
            // hit-testable, so the adorner's cursor shows over all of it.
            drawingContext.DrawRectangle(Brushes.Transparent, null, new Rect(AdornedElement.RenderSize));
        }

        private void AdornedElement_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            IsHitTestVisible = !(bool)e.NewValue;
        }
    }
}
