/*
 * Declares a static set of WPF attached properties, plus helpers that a UI library's styles and
 * controls share. Most properties only store values (content, brushes, sizes, styles) for
 * templates to read; a few have change callbacks that act on the element. Those callbacks run
 * storyboards, fade text or images, sync a PasswordBox or TreeView selection with bindings, filter
 * TextBox input, or add a disabled-cursor adorner. The rest marshal work onto the UI thread and
 * build modal message boxes from replaceable window and control factories. It also loads and
 * caches pages and XAML, looks up resources and language strings, and decodes images.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shell;
using System.Windows.Threading;

namespace SolveTra
{
    /// <summary>
    /// Every member is static, and each attached property is registered with this class as its
    /// owner, so XAML addresses them through this class's name. Most registrations have no change
    /// callback, so storing a value does nothing here; its effect depends entirely on templates or
    /// bindings that read it.
    /// </summary>
    public class CUI
    {
        #region Prefix - 带Prefix的Control都可以使用

        /// <summary>
        /// Holds any object, null by default, and has no callback. Because the accessors take
        /// DependencyObject, it can be attached to any element, and a template decides where the
        /// value appears.
        /// </summary>
        public static readonly DependencyProperty PrefixContentProperty = DependencyProperty.RegisterAttached("PrefixContent", typeof(object), typeof(CUI), new PropertyMetadata(null));

        public static object GetPrefixContent(DependencyObject obj)
        {
            return obj.GetValue(PrefixContentProperty);
        }

        public static void SetPrefixContent(DependencyObject obj, object value)
        {
            obj.SetValue(PrefixContentProperty, value);
        }

        #endregion

        #region Suffix - 带Suffix的Control都可以使用

        public static readonly DependencyProperty SuffixContentProperty = DependencyProperty.RegisterAttached("SuffixContent", typeof(object), typeof(CUI), new PropertyMetadata(null));

        public static object GetSuffixContent(DependencyObject obj)
        {
            return obj.GetValue(SuffixContentProperty);
        }

        public static void SetSuffixContent(DependencyObject obj, object value)
        {
            obj.SetValue(SuffixContentProperty, value);
        }


        #endregion

        #region CornerRadius - 带CornerRadius的Control都可以使用

        /// <summary>
        /// Registered with the CornerRadius struct type and a default of 0 on all four corners. The
        /// getter's unboxing cast therefore always finds a CornerRadius, even on elements where the
        /// property was never set.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(CUI), new PropertyMetadata(new CornerRadius(0)));

        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }

        #endregion

        #region CheckedContent-开启状态的显示内容

        /// <summary>
        /// The accessors take ToggleButton rather than DependencyObject, and XAML uses that
        /// parameter type to limit where the property may be attached. Only ToggleButton and its
        /// subclasses accept it in markup.
        /// </summary>
        public static readonly DependencyProperty CheckedContentProperty = DependencyProperty.RegisterAttached("CheckedContent", typeof(object), typeof(CUI), new PropertyMetadata(null));

        public static object GetCheckedContent(ToggleButton obj)
        {
            return obj.GetValue(CheckedContentProperty);
        }

        public static void SetCheckedContent(ToggleButton obj, object value)
        {
            obj.SetValue(CheckedContentProperty, value);
        }

        #endregion

        #region UncheckedContent-关闭状态下显示的内容

        public static readonly DependencyProperty UncheckedContentProperty = DependencyProperty.RegisterAttached("UncheckedContent", typeof(object), typeof(CUI), new PropertyMetadata(null));

        public static object GetUncheckedContent(ToggleButton obj)
        {
            return obj.GetValue(UncheckedContentProperty);
        }

        public static void SetUncheckedContent(ToggleButton obj, object value)
        {
            obj.SetValue(UncheckedContentProperty, value);
        }

        #endregion

        #region DisableCursor 禁用时的光标

        /// <summary>
        /// On every change, the callback updates or adds the DisabledCursorAdorner if the element
        /// is already loaded. It then subscribes to Loaded so the adorner is added once the element
        /// has an adorner layer.
        /// </summary>
        public static readonly DependencyProperty DisabledCursorProperty = DependencyProperty.RegisterAttached("DisabledCursor", typeof(System.Windows.Input.Cursor), typeof(CUI), new PropertyMetadata(default(System.Windows.Input.Cursor), (d, e) =>
        {
            // The registration accepts any DependencyObject, but only FrameworkElement has the
            // IsLoaded and Loaded members used here, and the accessors only take FrameworkElement.
            FrameworkElement element = d as FrameworkElement;

            // A loaded element can take the new cursor at once. If an adorner of this type is
            // already present it receives the new cursor; otherwise a fresh adorner is created for
            // the element.
            if (element.IsLoaded)
            {
                if (SolveTra.Ex.Adorners.AdornerHelper.TryGetAdorner(element, out Ex.Adorners.DisabledCursorAdorner adorner))
                {
                    adorner.SetDisaabledCursor(e.NewValue as System.Windows.Input.Cursor);
                }
                else
                {
                    SolveTra.Ex.Adorners.AdornerHelper.TryAddAdorner(element, new Ex.Adorners.DisabledCursorAdorner(element));
                }
            }

            // This subscription happens whether or not the element is loaded. The handler
            // unsubscribes itself after one run, so each change adds at most one pending Loaded
            // handler.
            element.Loaded += DisabledCursorControl_Loaded;
        }));

        public static System.Windows.Input.Cursor GetDisabledCursor(FrameworkElement obj)
        {
            return (System.Windows.Input.Cursor)obj.GetValue(DisabledCursorProperty);
        }

        public static void SetDisabledCursor(FrameworkElement obj, System.Windows.Input.Cursor value)
        {
            obj.SetValue(DisabledCursorProperty, value);
        }

        /// <summary>
        /// Runs on the first Loaded after a cursor change. The element's Tag is overwritten with
        /// its AdornerLayer, so anything else that stores data in Tag on this element loses it
        /// here.
        /// </summary>
        private static void DisabledCursorControl_Loaded(object sender, RoutedEventArgs e)
        {
            var element = sender as FrameworkElement;
            //设置窗口层
            element.Tag = System.Windows.Documents.AdornerLayer.GetAdornerLayer(element);
            //添加光标
            SolveTra.Ex.Adorners.AdornerHelper.TryAddAdorner(element, new Ex.Adorners.DisabledCursorAdorner(element));
            // Removing the handler stops later Loaded events, for example when the element leaves
            // and re-enters the visual tree, from going through this handler again.
            element.Loaded -= DisabledCursorControl_Loaded;
        }


        #endregion

        #region Animation - AnimationVisibility

        /// <summary>
        /// The default is Visible, and the change callback below gives the property effect.
        /// Assigning Visible to an element that still holds the default raises no change, so no
        /// storyboard runs in that case.
        /// </summary>
        public static readonly DependencyProperty AnimationVisibilityProperty = DependencyProperty.RegisterAttached("AnimationVisibility", typeof(Visibility), typeof(CUI),
            new PropertyMetadata(Visibility.Visible, OnAnimationVisibilityChanged));

        public static Visibility GetAnimationVisibility(FrameworkElement obj)
        {
            return (Visibility)obj.GetValue(AnimationVisibilityProperty);
        }

        public static void SetAnimationVisibility(FrameworkElement obj, Visibility value)
        {
            obj.SetValue(AnimationVisibilityProperty, value);
        }

        /// <summary>
        /// Showing sets Visibility first and then plays VisibleStoryboard. Hiding plays
        /// CollapsedStoryboard and defers the real Visibility change until that storyboard
        /// completes, so the exit animation stays visible.
        /// </summary>
        private static void OnAnimationVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            var visibility = (Visibility)e.NewValue;

            if (visibility == Visibility.Visible)
            {
                // Visibility must be Visible before the storyboard starts; otherwise an element
                // still Collapsed would animate while unseen.
                element.Visibility = visibility;
                var visibleStoryboard = GetVisibleStoryboard(element);
                // The null-conditional call means that with no VisibleStoryboard the element
                // simply becomes visible at once.
                visibleStoryboard?.Begin(element);
            }
            else
            {
                var collapsedStoryboard = GetCollapsedStoryboard(element);
                // With no exit storyboard there is nothing to wait for, so Hidden or Collapsed is
                // applied immediately.
                if (collapsedStoryboard is null)
                {
                    element.Visibility = visibility;
                    return;
                }

                // The handler is declared as null first so that the lambda can refer to itself
                // when it unsubscribes.
                EventHandler completed = null;
                completed = (sender, ea) =>
                {
                    // This guards against a reversal in the middle of the animation. For example,
                    // set Collapsed, then set Visible 0.2 s later: when the collapse storyboard
                    // completes, the attached value is Visible, not Collapsed, so the element is
                    // not hidden.
                    if (GetAnimationVisibility(element) == visibility)
                    {
                        element.Visibility = visibility;
                    }
                    // The handler unsubscribes on its first completion, so the next use of the
                    // same Storyboard object does not run this stale closure.
                    collapsedStoryboard.Completed -= completed;
                };
                collapsedStoryboard.Completed += completed;
                // Passing the element as the containing object makes target names and unnamed
                // targets in the storyboard resolve against this element.
                collapsedStoryboard.Begin(element);
            }
        }

        /// <summary>
        /// Both storyboards are read only when AnimationVisibility changes. Assigning or replacing
        /// them afterwards has no effect until the next visibility change.
        /// </summary>
        public static readonly DependencyProperty VisibleStoryboardProperty = DependencyProperty.RegisterAttached("VisibleStoryboard", typeof(Storyboard), typeof(CUI), new PropertyMetadata(null));

        public static Storyboard GetVisibleStoryboard(FrameworkElement obj)
        {
            return (Storyboard)obj.GetValue(VisibleStoryboardProperty);
        }

        public static void SetVisibleStoryboard(FrameworkElement obj, Storyboard value)
        {
            obj.SetValue(VisibleStoryboardProperty, value);
        }

        public static readonly DependencyProperty CollapsedStoryboardProperty = DependencyProperty.RegisterAttached("CollapsedStoryboard", typeof(Storyboard), typeof(CUI), new PropertyMetadata(null));

        public static Storyboard GetCollapsedStoryboard(FrameworkElement obj)
        {
            return (Storyboard)obj.GetValue(CollapsedStoryboardProperty);
        }

        public static void SetCollapsedStoryboard(FrameworkElement obj, Storyboard value)
        {
            obj.SetValue(CollapsedStoryboardProperty, value);
        }


        #endregion

        #region WaterMark - 仅对TextBox有效

        /// <summary>
        /// Holds plain text with a null default and no callback. Where and how it appears is left
        /// to templates that read it together with WaterMarkBrush.
        /// </summary>
        public static readonly DependencyProperty WaterMarkProperty = DependencyProperty.RegisterAttached("WaterMark", typeof(string), typeof(CUI), new PropertyMetadata(default(string)));

        public static string GetWaterMark(DependencyObject obj)
        {
            return obj.GetValue(WaterMarkProperty) as string;
        }

        public static void SetWaterMark(DependencyObject obj, string value)
        {
            obj.SetValue(WaterMarkProperty, value);
        }

        public static readonly DependencyProperty WaterMarkBrushProperty = DependencyProperty.RegisterAttached("WaterMarkBrush", typeof(Brush), typeof(CUI), new PropertyMetadata(default(Brush)));

        public static Brush GetWaterMarkBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(WaterMarkBrushProperty);
        }

        public static void SetWaterMarkBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(WaterMarkBrushProperty, value);
        }

        #endregion

        #region ImageSource - 仅适用于背景Image

        /// <summary>
        /// Holds an ImageSource with no callback; the value only matters where a template binds to
        /// it.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.RegisterAttached("ImageSource", typeof(ImageSource), typeof(CUI), new PropertyMetadata(default(ImageSource)));

        public static ImageSource GetImageSource(DependencyObject obj)
        {
            return (ImageSource)obj.GetValue(ImageSourceProperty);
        }

        public static void SetImageSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(ImageSourceProperty, value);
        }


        #endregion

        #region PopupContent - 在带有PopupBox转换器下才能生效

        /// <summary>
        /// PopupContent holds a UIElement. A UIElement instance can have only one visual parent, so
        /// the same element cannot be shown by two hosts at once.
        /// </summary>
        public static readonly DependencyProperty PopupContentProperty = DependencyProperty.RegisterAttached("PopupContent", typeof(UIElement), typeof(CUI), new PropertyMetadata(default(UIElement)));
        /// <summary>
        /// Because it binds two-way by default, a binding on ShowPopupContent also writes
        /// target-side changes back to its source without Mode=TwoWay being declared.
        /// </summary>
        public static readonly DependencyProperty ShowPopupContentProperty = DependencyProperty.RegisterAttached("ShowPopupContent", typeof(bool), typeof(CUI), new FrameworkPropertyMetadata(false) { BindsTwoWayByDefault = true });

        public static UIElement GetPopupContent(DependencyObject obj)
        {
            return (UIElement)obj.GetValue(PopupContentProperty);
        }

        public static void SetPopupContent(DependencyObject obj, UIElement value)
        {
            obj.SetValue(PopupContentProperty, value);
        }

        public static bool GetShowPopupContent(DependencyObject obj)
        {
            return (bool)obj.GetValue(ShowPopupContentProperty);
        }

        public static void SetShowPopupContent(DependencyObject obj, bool value)
        {
            obj.SetValue(ShowPopupContentProperty, value);
        }


        #endregion

        #region ItemHeight - ComboBox的Item的高度

        /// <summary>
        /// The default of 0 is a plain stored number with no validation or coercion, so negative
        /// values are kept as given.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty = DependencyProperty.RegisterAttached("ItemHeight", typeof(double), typeof(CUI), new PropertyMetadata(0d));

        public static double GetItemHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(ItemHeightProperty);
        }

        public static void SetItemHeight(DependencyObject obj, double value)
        {
            obj.SetValue(ItemHeightProperty, value);
        }


        #endregion

        #region ComboBoxArrowWidth - ComboBox向下箭头的宽度

        /// <summary>
        /// Defaults to 20 device-independent units and is stored as given for templates to read.
        /// </summary>
        public static readonly DependencyProperty ComboBoxArrowWidthProperty = DependencyProperty.RegisterAttached("ComboBoxArrowWidth", typeof(double), typeof(CUI), new PropertyMetadata(20d));

        public static double GetComboBoxArrowWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(ComboBoxArrowWidthProperty);
        }

        public static void SetComboBoxArrowWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ComboBoxArrowWidthProperty, value);
        }


        #endregion

        #region ExpandCollapseToggle - 展开按钮样式以及ToggleButton宽度设置

        /// <summary>
        /// Holds a Style with no callback; it only takes effect where a template applies it to a
        /// toggle.
        /// </summary>
        public static readonly DependencyProperty ExpandCollapseToggleStyleProperty = DependencyProperty.RegisterAttached("ExpandCollapseToggleStyle", typeof(Style), typeof(CUI), new PropertyMetadata(default(Style)));

        public static Style GetExpandCollapseToggleStyle(DependencyObject obj)
        {
            return (Style)obj.GetValue(ExpandCollapseToggleStyleProperty);
        }

        public static void SetExpandCollapseToggleStyle(DependencyObject obj, Style value)
        {
            obj.SetValue(ExpandCollapseToggleStyleProperty, value);
        }

        /// <summary>
        /// Defaults to 32 device-independent units, with no coercion.
        /// </summary>
        public static readonly DependencyProperty ExpandCollapseToggleWidthProperty = DependencyProperty.RegisterAttached("ExpandCollapseToggleWidth", typeof(double), typeof(CUI), new PropertyMetadata(32d));

        public static double GetExpandCollapseToggleWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(ExpandCollapseToggleWidthProperty);
        }

        public static void SetExpandCollapseToggleWidth(DependencyObject obj, double value)
        {
            obj.SetValue(ExpandCollapseToggleWidthProperty, value);
        }


        #endregion

        #region UnderLine - 为Control设置选中指示、焦点指示器

        /// <summary>
        /// Defaults to 4. This family of properties (height, brush, width scale) has no callbacks,
        /// so templates do the drawing.
        /// </summary>
        public static readonly DependencyProperty UnderLineHeightProperty = DependencyProperty.RegisterAttached("UnderLineHeight", typeof(double), typeof(CUI), new PropertyMetadata(4d));

        public static double GetUnderLineHeight(DependencyObject obj)
        {
            return (double)obj.GetValue(UnderLineHeightProperty);
        }

        public static void SetUnderLineHeight(DependencyObject obj, double value)
        {
            obj.SetValue(UnderLineHeightProperty, value);
        }

        public static readonly DependencyProperty UnderLineBrushProperty = DependencyProperty.RegisterAttached("UnderLineBrush", typeof(Brush), typeof(CUI), new PropertyMetadata(default(Brush)));

        public static Brush GetUnderLineBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(UnderLineBrushProperty);
        }

        public static void SetUnderLineBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(UnderLineBrushProperty, value);
        }

        /// <summary>
        /// Defaults to 1, which leaves width unchanged if a template multiplies by it. For example,
        /// 0.5 halves a 100-unit width to 50.
        /// </summary>
        public static readonly DependencyProperty UnderLineWidthScaleProperty = DependencyProperty.RegisterAttached("UnderLineWidthScale", typeof(double), typeof(CUI), new PropertyMetadata(1d));

        public static double GetUnderLineWidthScale(DependencyObject obj)
        {
            return (double)obj.GetValue(UnderLineWidthScaleProperty);
        }

        public static void SetUnderLineWidthScale(DependencyObject obj, double value)
        {
            obj.SetValue(UnderLineWidthScaleProperty, value);
        }


        #endregion

        #region SidebarLine - 为Control设置侧边指示器 

        /// <summary>
        /// Defaults to 4, mirroring UnderLineHeight for a side indicator; the value is only stored.
        /// </summary>
        public static readonly DependencyProperty SidebarLineWidthProperty = DependencyProperty.RegisterAttached("SidebarLineWidth", typeof(double), typeof(CUI), new PropertyMetadata(4d));

        public static double GetSidebarLineWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(SidebarLineWidthProperty);
        }

        public static void SetSidebarLineWidth(DependencyObject obj, double value)
        {
            obj.SetValue(SidebarLineWidthProperty, value);
        }

        public static readonly DependencyProperty SidebarLineBrushProperty = DependencyProperty.RegisterAttached("SidebarLineBrush", typeof(Brush), typeof(CUI), new PropertyMetadata(default(Brush)));

        public static Brush GetSidebarLineBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(SidebarLineBrushProperty);
        }

        public static void SetSidebarLineBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(SidebarLineBrushProperty, value);
        }

        /// <summary>
        /// Defaults to 1 and, like UnderLineWidthScale, is only stored for templates to apply.
        /// </summary>
        public static readonly DependencyProperty SidebarLineWidthScaleProperty = DependencyProperty.RegisterAttached("SidebarLineWidthScale", typeof(double), typeof(CUI), new PropertyMetadata(1d));

        public static double GetSidebarLineWidthScale(DependencyObject obj)
        {
            return (double)obj.GetValue(SidebarLineWidthScaleProperty);
        }

        public static void SetSidebarLineWidthScale(DependencyObject obj, double value)
        {
            obj.SetValue(SidebarLineWidthScaleProperty, value);
        }

        #endregion

        #region CheckedBrush - 选中指示

        /// <summary>
        /// Holds a Brush with a null default and no callback.
        /// </summary>
        public static readonly DependencyProperty CheckedBrushProperty = DependencyProperty.RegisterAttached("CheckedBrush", typeof(Brush), typeof(CUI), new PropertyMetadata(default(Brush)));

        public static Brush GetCheckedBrush(DependencyObject obj)
        {
            return (Brush)obj.GetValue(CheckedBrushProperty);
        }

        public static void SetCheckedBrush(DependencyObject obj, Brush value)
        {
            obj.SetValue(CheckedBrushProperty, value);
        }


        #endregion

        #region 设计模式 IsDesignMode - 当前程序是否处于设计模式

        /// <summary>
        /// Reads the default value that IsInDesignModeProperty's metadata holds for
        /// DependencyObject, not a value set on any element. It is false at normal run time, and
        /// WPF design surfaces override that default to true.
        /// </summary>
        public static bool IsInDesignMode
        {
            get
            {
                return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
            }
        }



        #endregion

        #region CaptionButton - 窗口按钮相关的

        /// <summary>
        /// The default is false. The callback copies each change into
        /// WindowChrome.IsHitTestVisibleInChrome on the same object, so an element inside the
        /// caption area receives mouse input instead of the click reaching the chrome.
        /// </summary>
        public static readonly DependencyProperty IsHitTestVisibleInCaptionProperty = DependencyProperty.RegisterAttached("IsHitTestVisibleInCaption", typeof(bool), typeof(CUI), new PropertyMetadata(false, (d, e) =>
        {
            // The callback fires only on actual changes, so an element that never leaves the
            // default false never has the WindowChrome property written by this code.
            d.SetValue(WindowChrome.IsHitTestVisibleInChromeProperty, e.NewValue);
        }));

        public static bool GetIsHitTestVisibleInCaption(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsHitTestVisibleInCaptionProperty);
        }

        public static void SetIsHitTestVisibleInCaption(DependencyObject obj, bool value)
        {
            obj.SetValue(IsHitTestVisibleInCaptionProperty, value);
        }

        /// <summary>
        /// Holds a Color, Transparent by default, with no callback.
        /// </summary>
        public static readonly DependencyProperty EffectColorProperty = DependencyProperty.RegisterAttached("EffectColor", typeof(Color), typeof(CUI), new PropertyMetadata(Colors.Transparent));

        public static Color GetEffectColor(DependencyObject obj)
        {
            return (Color)obj.GetValue(EffectColorProperty);
        }

        public static void SetEffectColor(DependencyObject obj, Color value)
        {
            obj.SetValue(EffectColorProperty, value);
        }
        #endregion

        #region Dispatch

        /// <summary>
        /// A null action returns at once. Otherwise the action runs inline when the calling thread
        /// owns the application dispatcher, or runs synchronously through that dispatcher when it
        /// does not.
        /// </summary>
        public static void CheckInvokeOnUI(Action action)
        {
            if (action is null) return;
            if (Application.Current.CheckAccess()) action.Invoke();
            else
            {
                // Dispatcher.Invoke blocks the calling thread until the action has run on the UI
                // thread, and exceptions thrown by the action surface in the caller.
                Application.Current.Dispatcher.Invoke(action);
            }
        }

        public static T CheckInvokeOnUI<T>(Func<T> action)
        {
            // A null delegate yields default(T), for example 0 for int or null for reference
            // types, without touching the dispatcher.
            if (action is null) return default;
            if (Application.Current.CheckAccess()) return action.Invoke();
            else
            {
                return Application.Current.Dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// On the UI thread the action runs synchronously, and the returned task is already
        /// complete when the method returns. From other threads the action is queued and the task
        /// completes after it has run.
        /// </summary>
        public static async Task CheckInvokeOnUIAsync(Action action)
        {
            if (action is null) return;
            if (Application.Current.CheckAccess()) action.Invoke();
            else
            {
                // InvokeAsync queues the action at Normal priority and does not block. The await
                // resumes once the UI thread has run it, and any exception is rethrown into this
                // task.
                await Application.Current.Dispatcher.InvokeAsync(action);
            }
        }

        public static async Task<T> CheckInvokeOnUIAsync<T>(Func<T> action)
        {
            if (action is null) return default;
            if (Application.Current.CheckAccess()) return action.Invoke();
            else
            {
                // The value produced on the UI thread is unwrapped from the DispatcherOperation
                // and returned as this task's result.
                return await Application.Current.Dispatcher.InvokeAsync(action);
            }
        }


        #endregion


        #region DispalyText - 显示文本注入(可与Binding融合)

        /// <summary>
        /// The default is an empty string rather than null, so bindings that read it see "" on
        /// elements where it was never set.
        /// </summary>
        public static readonly DependencyProperty DispalyTextProperty = DependencyProperty.RegisterAttached("DispalyText", typeof(string), typeof(CUI), new PropertyMetadata(""));

        public static string GetDispalyText(DependencyObject obj)
        {
            return (string)obj.GetValue(DispalyTextProperty);
        }

        public static void SetDispalyText(DependencyObject obj, string value)
        {
            obj.SetValue(DispalyTextProperty, value);
        }


        #endregion

        #region FadeText - 文本出入显示 (只有TextBlock生效)

        /// <summary>
        /// The default is an empty string, and the change callback starts the fade sequence below.
        /// Assigning text equal to the current attached value raises no change, so no fade runs.
        /// </summary>
        public static readonly DependencyProperty FadeTextProperty = DependencyProperty.RegisterAttached("FadeText", typeof(string), typeof(CUI), new PropertyMetadata("", OnFadeTextChanged));

        public static string GetFadeText(TextBlock obj)
        {
            return (string)obj.GetValue(FadeTextProperty);
        }

        public static void SetFadeText(TextBlock obj, string value)
        {
            obj.SetValue(FadeTextProperty, value);
        }

        /// <summary>
        /// The path is chosen from the TextBlock's current Text, not from the previous attached
        /// value. Text set directly on the TextBlock therefore also decides whether a fade-out runs
        /// first.
        /// </summary>
        private static void OnFadeTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBlock = d as TextBlock;
            // Worked example: with Text empty, setting "Ready" fades it in over 1 s. With Text
            // "Ready", setting "Done" fades out over 1 s, swaps the text, then fades in over 1 s,
            // 2 s in all.
            if (string.IsNullOrWhiteSpace(textBlock.Text))
            {
                FadeInText(textBlock, e.NewValue as string);
            }
            else
            {
                FadeOutInText(textBlock, e.NewValue as string);
            }
        }

        private static void FadeOutInText(TextBlock textBlock, string newText)
        {
            var da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1);
            // The text is only replaced after the fade-out finishes, so the old text stays visible
            // while it fades.
            da.Completed += (dd, ee) =>
            {
                FadeInText(textBlock, newText);
            };
            // BeginAnimation with the default handoff replaces any opacity animation already
            // running on this TextBlock. A second change during a fade therefore takes over from
            // the current opacity.
            textBlock.BeginAnimation(TextBlock.OpacityProperty, da);
        }

        private static void FadeInText(TextBlock textBlock, string newText)
        {
            // The local Opacity of 0 is hidden once the animation starts. With the default HoldEnd
            // fill, the finished animation keeps showing 1 even though the local value stays 0.
            textBlock.Opacity = 0;
            textBlock.Text = newText;
            var da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.Duration = TimeSpan.FromSeconds(1);
            textBlock.BeginAnimation(TextBlock.OpacityProperty, da);
        }


        #endregion

        #region InternalVisible - 内部属性可见性

        /// <summary>
        /// The default is Collapsed, unlike AnimationVisibility's Visible, so anything bound to it
        /// starts hidden until set.
        /// </summary>
        public static readonly DependencyProperty InternalVisibleProperty = DependencyProperty.RegisterAttached("InternalVisible", typeof(Visibility), typeof(CUI), new PropertyMetadata(Visibility.Collapsed));

        public static Visibility GetInternalVisible(DependencyObject obj)
        {
            return (Visibility)obj.GetValue(InternalVisibleProperty);
        }

        public static void SetInternalVisible(DependencyObject obj, Visibility value)
        {
            obj.SetValue(InternalVisibleProperty, value);
        }


        #endregion

        #region ListBoxCommand - 单项命令 

        /// <summary>
        /// Holds an ICommand with no callback. Nothing here executes it, so execution depends on
        /// whatever template or trigger reads it.
        /// </summary>
        public static readonly DependencyProperty ListBoxCommandProperty = DependencyProperty.RegisterAttached("ListBoxCommand", typeof(ICommand), typeof(CUI), new PropertyMetadata(default(ICommand)));

        public static ICommand GetListBoxCommand(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(ListBoxCommandProperty);
        }

        public static void SetListBoxCommand(DependencyObject obj, ICommand value)
        {
            obj.SetValue(ListBoxCommandProperty, value);
        }


        #endregion

        #region 弹窗 MessageBox

        /// <summary>
        /// 指示是否使用特指的MessageBox图标，当关闭时使用SolveTra.Controls.UI.dll中的显示图标
        /// </summary>
        public static bool SpecificMessageBoxShowIcon { get; set; } = true;
        /// <summary>
        /// 全局配置Message默认大小
        /// </summary>
        public static Size MessageBoxDefaultSize { get; set; } = new Size(350d, 200d);
        /// <summary>
        /// 指定MessageBoxWindow创建的委托
        /// </summary>
        public static Func<Window> CreateMessageBoxWindowFunc { get; set; }
        /// <summary>
        /// 指定MessageBoxControl创建的委托
        /// </summary>
        public static Func<UserControl> CreateMessageBoxControlFunc { get; set; }

        /// <summary>
        /// Calls the user factory if one is set and accepts its window only when it implements
        /// IMessageBoxWindow. Otherwise, including when no factory is set, the built-in
        /// MessageBoxWindow is returned.
        /// </summary>
        public static Window CreateMessageBoxWindow()
        {
            if (CreateMessageBoxWindowFunc is not null)
            {
                var window = CreateMessageBoxWindowFunc.Invoke();
                // A window from the factory that fails this check is dropped without being shown,
                // and a new default window is created.
                if (window is IMessageBoxWindow)
                {
                    return window;
                }
            }
            return new SolveTra.MessageBox.MessageBoxWindow();
        }

        /// <summary>
        /// Follows the same rule as CreateMessageBoxWindow: the factory's control is used only when
        /// it implements IMessageBoxControl, otherwise the built-in MessageBoxControl is used.
        /// </summary>
        public static UserControl CreateMessageBoxControl()
        {
            if (CreateMessageBoxControlFunc is not null)
            {
                var control = CreateMessageBoxControlFunc.Invoke();
                if (control is IMessageBoxControl)
                {
                    return control;
                }
            }
            return new SolveTra.MessageBox.MessageBoxControl();
        }

        /// <summary>
        /// Returns the first window in Application.Current.Windows whose IsActive is true. It
        /// returns null when none is active, for example while another application has focus.
        /// </summary>
        public static Window GetAcitveWindow()
        {
            foreach (Window window in Application.Current.Windows)
            {
                if (window.IsActive)
                {
                    return window;
                }
            }
            return null;
        }

        /// <summary>
        /// 显示确认框
        /// </summary>
        /// <param name="message">显示消息</param>
        public static CUIMessageBoxResult ShowConfirmationMessageBox(string message)
        {
            // The title comes from the application resource L_CUI_Tip, so it follows whichever
            // language dictionary is merged at the moment of the call. A missing key gives a null
            // title.
            return ShowConfirmationMessageBox(GetLang("L_CUI_Tip"), message);
        }

        /// <summary>
        /// 显示确认框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">显示消息</param>
        public static CUIMessageBoxResult ShowConfirmationMessageBox(string title, string message)
        {
            // OK and Cancel are combined as flags. SpecificMessageBoxShowIcon is read on every
            // call, so changing it affects later boxes only.
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK | CUIMessageBoxButtons.Cancel, SpecificMessageBoxShowIcon ? CUIMessageBoxIcons.Confirmation : CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 显示通知框
        /// </summary>
        /// <param name="message">显示消息</param>
        public static CUIMessageBoxResult ShowNoticeMessageBox(string message)
        {
            return ShowNoticeMessageBox(GetLang("L_CUI_Notice"), message);
        }

        /// <summary>
        /// 显示通知框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">显示消息</param>
        public static CUIMessageBoxResult ShowNoticeMessageBox(string title, string message)
        {
            // The notice box shows only OK, and the icon is chosen by SpecificMessageBoxShowIcon
            // at call time.
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK, SpecificMessageBoxShowIcon ? CUIMessageBoxIcons.Notice : CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 显示警告显示框
        /// </summary>
        /// <param name="message">显示消息</param>
        public static CUIMessageBoxResult ShowWarningMessageBox(string message)
        {
            return ShowWarningMessageBox(GetLang("L_CUI_Warning"), message);
        }

        /// <summary>
        /// 显示警告显示框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">显示消息</param>
        public static CUIMessageBoxResult ShowWarningMessageBox(string title, string message)
        {
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK, SpecificMessageBoxShowIcon ? CUIMessageBoxIcons.Confirmation : CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 显示错误捕获对话框
        /// </summary>
        /// <param name="message">显示消息</param>
        public static CUIMessageBoxResult ShowErrorMessageBox(string message)
        {
            return ShowErrorMessageBox(GetLang("L_CUI_Error"), message);
        }

        /// <summary>
        /// 显示错误捕获对话框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">显示消息</param>
        public static CUIMessageBoxResult ShowErrorMessageBox(string title, string message)
        {
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK, SpecificMessageBoxShowIcon ? CUIMessageBoxIcons.Error : CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 显示自定义消息对话框
        /// </summary>
        /// <param name="message">消息内容</param>
        public static CUIMessageBoxResult ShowMessageBox(string title, string message)
        {
            // Uses OK only and no icon, regardless of SpecificMessageBoxShowIcon.
            return ShowMessageBox(title, message, CUIMessageBoxButtons.OK, CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 显示自定义消息对话框
        /// </summary>
        /// <param name="message">消息内容</param>
        public static CUIMessageBoxResult ShowMessageBox(string message)
        {
            // Passes an empty string as the title, so the box's Title is "" rather than a
            // localized caption.
            return ShowMessageBox("", message, CUIMessageBoxButtons.OK, CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 显示自定义消息对话框
        /// </summary>
        /// <param name="message">消息内容</param>
        /// <param name="buttons">CUIMessageBoxButtons类型按纽组合</param>
        public static CUIMessageBoxResult ShowMessageBox(string message, CUIMessageBoxButtons buttons)
        {
            return ShowMessageBox("", message, buttons, CUIMessageBoxIcons.None);
        }

        /// <summary>
        /// 显示自定义消息对话框
        /// </summary>
        /// <param name="message">消息内容</param>
        /// <param name="buttons">CUIMessageBoxButtons类型按纽组合</param>
        /// <param name="icon">CUIMessageBoxIcons类型图标</param>
        public static CUIMessageBoxResult ShowMessageBox(string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon)
        {
            return ShowMessageBox("", message, buttons, icon);
        }

        /// <summary>
        /// 显示自定义消息对话框
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="message">消息内容</param>
        /// <param name="buttons">CUIMessageBoxButtons类型按纽组合</param>
        /// <param name="icon">CUIMessageBoxIcons类型图标</param>
        public static CUIMessageBoxResult ShowMessageBox(string title, string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon)
        {
            // From a non-UI thread, the whole call is re-dispatched synchronously and re-entered
            // on the UI thread, where this check passes. The calling thread stays blocked until
            // the dialog closes and its result returns.
            if (!Application.Current.Dispatcher.CheckAccess())
                return Application.Current.Dispatcher.Invoke<CUIMessageBoxResult>(() => { return ShowMessageBox(title, message, buttons, icon); });
            // The owner is whichever window is active at this moment, and may be null, which the
            // overload below handles by centring on the screen.
            var window = GetAcitveWindow();
            return ShowMessageBox(window, title, message, buttons, icon);
        }

        public static CUIMessageBoxResult ShowMessageBox(Window owner, string title, string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon)
        {
            if (!Application.Current.Dispatcher.CheckAccess())
                return Application.Current.Dispatcher.Invoke<CUIMessageBoxResult>(() => { return ShowMessageBox(owner, title, message, buttons, icon); });

            //window
            var win = CreateMessageBoxWindow();
            // Every box gets a fixed size from MessageBoxDefaultSize, read fresh on each call, and
            // cannot be resized by the user.
            win.Title = title;
            win.ResizeMode = ResizeMode.NoResize;
            win.Width = MessageBoxDefaultSize.Width;
            win.Height = MessageBoxDefaultSize.Height;
            //controls
            var control = CreateMessageBoxControl();
            // The casts here rely on the factory methods' checks: any custom window or control has
            // already been verified to implement the required interface.
            var imbc = control as IMessageBoxControl;
            (win as IMessageBoxWindow).SetMessageContent(control);
            // The control is placed in the window and bound to it before SetMessage receives the
            // text, buttons and icon.
            imbc.BindingWindow(win);
            imbc.SetMessage(message, buttons, icon);

            // Without an owner the dialog is centred on the screen. With one, it is centred on and
            // owned by that window, which keeps it above the owner.
            if (owner == null)
            {
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                win.Owner = owner;
                win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            // ShowDialog blocks until the window closes. Only then is the control asked for the
            // result, so GetResult reflects the button the user chose.
            win.ShowDialog();
            return imbc.GetResult();
        }


        #endregion

        #region OpacityImage - 透明度动画

        /// <summary>
        /// The default is null, and the callback fades between images. Assigning the same
        /// ImageSource instance again raises no change and so no fade.
        /// </summary>
        public static readonly DependencyProperty OpacityImageProperty = DependencyProperty.RegisterAttached("OpacityImage", typeof(ImageSource), typeof(CUI), new PropertyMetadata(null, OnOpacityImageChanged));

        public static ImageSource GetOpacityImage(Image obj)
        {
            return (ImageSource)obj.GetValue(OpacityImageProperty);
        }

        public static void SetOpacityImage(Image obj, ImageSource value)
        {
            obj.SetValue(OpacityImageProperty, value);
        }

        /// <summary>
        /// Works like the FadeText pair: the path depends on Image.Source, not on the old attached
        /// value. No current source fades straight in; an existing source fades out for 1 s and
        /// then the new one fades in for 1 s.
        /// </summary>
        private static void OnOpacityImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var image = d as Image;
            if (image.Source is null)
            {
                FadeInSource(image, e.NewValue as ImageSource);
            }
            else
            {
                FadeOutInSource(image, e.NewValue as ImageSource);
            }
        }

        private static void FadeOutInSource(Image image, ImageSource imageSource)
        {
            var da = new DoubleAnimation();
            da.From = 1;
            da.To = 0;
            da.Duration = TimeSpan.FromSeconds(1);
            // The source is swapped only after the fade-out completes, so the old image remains
            // while it fades.
            da.Completed += (dd, ee) =>
            {
                FadeInSource(image, imageSource);
            };
            image.BeginAnimation(Image.OpacityProperty, da);
        }

        private static void FadeInSource(Image image, ImageSource imageSource)
        {
            // As with text, the local Opacity of 0 is masked by the 0-to-1 animation, which holds
            // at 1 after finishing.
            image.Opacity = 0;
            image.Source = imageSource;
            var da = new DoubleAnimation();
            da.From = 0;
            da.To = 1;
            da.Duration = TimeSpan.FromSeconds(1);
            image.BeginAnimation(Image.OpacityProperty, da);
        }


        #endregion

        #region Password - 绑定密码绑定

        /// <summary>
        /// The attached string mirrors PasswordBox.Password, which is not a dependency property and
        /// so cannot be bound directly. Its default is empty, and its callback pushes values into
        /// the box.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.RegisterAttached("Password", typeof(string), typeof(CUI), new PropertyMetadata(string.Empty, OnPasswordChanged));

        public static string GetPassword(PasswordBox obj)
        {
            return (string)obj.GetValue(PasswordProperty);
        }

        public static void SetPassword(PasswordBox obj, string value)
        {
            obj.SetValue(PasswordProperty, value);
        }

        private static void OnPasswordChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var passwordbox = d as PasswordBox;
            // Null or missing values become an empty string before the comparison, so clearing the
            // bound source clears the box.
            string newpwd = e.NewValue?.ToString() ?? String.Empty;
            // Writing only when the values differ breaks the loop with PwdBox_PasswordChanged:
            // setting Password raises PasswordChanged, which writes back the same string, which
            // then stops here.
            if (newpwd != passwordbox.Password)
            {
                passwordbox.Password = newpwd;
            }
        }


        #endregion

        #region PasswordBindingEnabled - 启用或关闭密码绑定

        /// <summary>
        /// The default is false, so a PasswordBox sends typed text to the attached Password only
        /// after this is set to true. Without it, the sync runs only from source to box.
        /// </summary>
        public static readonly DependencyProperty PasswordBindingEnabledProperty = DependencyProperty.RegisterAttached("PasswordBindingEnabled", typeof(bool), typeof(CUI), new PropertyMetadata(false, OnPasswordBindingEnabledChanged));

        public static bool GetPasswordBindingEnabled(PasswordBox obj)
        {
            return (bool)obj.GetValue(PasswordBindingEnabledProperty);
        }

        public static void SetPasswordBindingEnabled(PasswordBox obj, bool value)
        {
            obj.SetValue(PasswordBindingEnabledProperty, value);
        }

        private static void OnPasswordBindingEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var passwordBox = d as PasswordBox;
            // Change callbacks fire only on real transitions, so setting true twice in a row does
            // not subscribe the handler twice.
            if (e.NewValue is true)
            {
                passwordBox.PasswordChanged += PwdBox_PasswordChanged;
            }
            else
            {
                passwordBox.PasswordChanged -= PwdBox_PasswordChanged;
            }
        }

        /// <summary>
        /// Copies the box's Password into the attached property, and from there through any binding
        /// on it, each time the user edits the box.
        /// </summary>
        private static void PwdBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            var pwdBox = sender as PasswordBox;
            // The comparison avoids a redundant set. When the values match, such as after
            // OnPasswordChanged has just written the box, nothing is written back.
            if (pwdBox.Password != CUI.GetPassword(pwdBox))
            {
                CUI.SetPassword(pwdBox, pwdBox.Password);
            }
        }


        #endregion

        #region 加载页面 & 缓存 

        /// <summary>
        /// These boxed values are created once and shared, so code can return the same object
        /// instead of boxing true, false, 0 or 1 again on each use. Box_Zero and Box_One hold boxed
        /// int values.
        /// </summary>
        public static object Box_True { get; } = true;
        public static object Box_Flase { get; } = false;
        public static object Box_Zero { get; } = 0;
        public static object Box_One { get; } = 1;

        /// <summary>
        /// Maps a path string to a loaded Page. It is separate from the XAML cache below, and it
        /// stays filled until RemovePageCache or ClearPageCache is called.
        /// </summary>
        private static readonly ConcurrentDictionary<string, System.Windows.Controls.Page> _pageCaches = new ConcurrentDictionary<string, Page>();

        /// <summary>
        /// A blank path returns null. With cache true, a hit returns the stored instance itself, so
        /// every caller gets the same Page object rather than a new one.
        /// </summary>
        public static Page LoadPage(string path, bool cache = false)
        {
            if (string.IsNullOrWhiteSpace(path)) return null;

            Page page = null;
            if (cache && _pageCaches.TryGetValue(path, out page)) return page;

            // The XAML cache is bypassed on purpose, so a page lives in at most the page cache and
            // not also in the XAML cache.
            page = LoadXaml<Page>(path, false);
            // TryAdd keeps whichever page was stored first. If two threads load the same path at
            // once, the later one returns its own page without caching it.
            if (page != null && cache) _pageCaches.TryAdd(path, page);
            return page;
        }

        public static void RemovePageCache(string path)
        {
            _pageCaches.TryRemove(path, out _);
        }

        public static void ClearPageCache()
        {
            _pageCaches.Clear();
        }


        #endregion 

        #region XAML 缓存

        /// <summary>
        /// Values are stored as object because one cache serves every T passed to LoadXaml. Its
        /// entries stay until removed or cleared.
        /// </summary>
        private static readonly ConcurrentDictionary<string, object> _xamlCaches = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// 加载XAML对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path">路径:	/SolveTra;component/Pages/PermissionManage.xaml</param>
        /// <param name="useCache">是否使用缓存</param>
        /// <returns></returns>
        public static T LoadXaml<T>(string path, bool useCache = false)
        {
            if (string.IsNullOrWhiteSpace(path)) return default;
            try
            {
                if (useCache && _xamlCaches.TryGetValue(path, out object obj) && obj is T tObj)
                    return tObj;

                Uri uri = new Uri(path, UriKind.RelativeOrAbsolute);
                // LoadComponent builds the object from the compiled XAML at the URI. A load
                // failure or a failed cast to T both end in the catch block.
                T component = (T)Application.LoadComponent(uri);
                if (useCache && component != null)
                {
                    // AddOrUpdate overwrites any existing entry for the path, so the most recently
                    // loaded object is the one that stays cached.
                    _xamlCaches.AddOrUpdate(path, component, (k, v) => { return component; });
                }
                return component;
            }
            catch
            {
                // Every exception is swallowed: reference types get null and value types their
                // default. Callers cannot tell a missing resource from a failed cast.
                return default;
            }
        }

        /// <summary>
        /// 清除XAML缓存
        /// </summary>
        public static void ClearXamlCache()
        {
            _xamlCaches.Clear();
        }

        /// <summary>
        /// 从XAML加载缓存中移除一个XAML
        /// </summary>
        /// <param name="path"></param>
        public static void RemoveXamlCache(string path)
        {
            // Blank paths are skipped; any other path is removed if present and ignored otherwise.
            if (string.IsNullOrWhiteSpace(path))
                return;

            _xamlCaches.TryRemove(path, out _);
        }



        #endregion

        #region CUI 相关资源加载

        /// <summary>
        /// 从App全局资源中加载指定的资源
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key">Key</param>
        /// <returns></returns>
        public static T LoadAppResource<T>(string key)
        {
            try
            {
                // With no running Application, for example in some test or designer hosts, the
                // method returns default instead of throwing.
                if (Application.Current is null)
                    return default;
                // A missing key yields null from the indexer. For a reference T that becomes null;
                // for a value T, unboxing null throws and the catch returns default, for example 0
                // for int.
                return (T)Application.Current.Resources[key];
            }
            catch
            {
                return default;
            }
        }

        /// <summary>
        /// 加载CUI相关资源
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <param name="key">Key</param>
        /// <returns></returns>
        public static T LoadResource<T>(FrameworkElement element, string key)
        {
            try
            {
                // TryFindResource searches the element, its ancestors and then application and
                // theme resources, and gives null when nothing is found. For example, with
                // T=double a missing key makes the unboxing throw, and the method returns 0.
                return (T)element.TryFindResource(key);
            }
            catch
            {
                return default;
            }
        }


        #endregion

        #region 获取语言资源

        /// <summary>
        /// Reads a string resource by key and formats it only when arguments are passed. With no
        /// arguments, braces in the string are returned as they are.
        /// </summary>
        public static string GetLang(string key, params object[] args)
        {
            string str = LoadAppResource<string>(key);
            // Example: if "L_Count" is "{0} items", GetLang("L_Count", 3) returns "3 items", while
            // GetLang("L_Count") returns "{0} items" unchanged.
            return (args is null || args.Length == 0) ? str : string.Format(str, args);
        }

        #endregion

        #region 加载图片
        /// <summary>
        /// Returns a frozen image decoded from the file or pack URI, scaled at decode time to the
        /// requested pixel width.
        /// </summary>
        public static BitmapImage LoadImage(string fileName, int decodePixelWidth)
        {
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.UriSource = new Uri(fileName, UriKind.RelativeOrAbsolute);
            // OnLoad reads the whole image during EndInit, so the source file is not held open
            // after this method returns.
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            bitmapImage.CreateOptions = BitmapCreateOptions.None;
            // With only the width set, the decoder keeps the aspect ratio. For example, 200 for a
            // 1000×500 image decodes to 200×100, and 0 keeps the native size.
            bitmapImage.DecodePixelWidth = decodePixelWidth;
            bitmapImage.EndInit();
            // Freezing makes the bitmap immutable, which lets it be used from threads other than
            // the one that created it.
            bitmapImage.Freeze();
            return bitmapImage;
        }
        #endregion

        #region 设置多语言
        /// <summary>
        /// 设置当前UI多语言
        /// </summary>
        /// <param name="name">eg. zh-CN en-US 内部含有CUI内置的语言样式</param>
        public static void SetUILanguage(string name)
        {
            // Builds the pack path from the culture name; for example, "en-US" becomes
            // "/SolveTra;component/Langs/en-US.xaml".
            SetAppLanguage($"/SolveTra;component/Langs/{name}.xaml");
        }

        /// <summary>
        /// 设置多语言
        ///  /SolveTra;component/Langs/zh-CN.xaml
        /// </summary>
        public static void SetAppLanguage(string path)
        {
            // Loads without the XAML cache, so each call creates a new dictionary instance.
            var dictionary = LoadXaml<ResourceDictionary>(path);
            // Nothing is added when loading fails. Otherwise the dictionary joins the end of
            // MergedDictionaries; lookups check merged dictionaries from last to first, so its
            // keys override those of languages added earlier.
            if (dictionary != null)
                Application.Current.Resources.MergedDictionaries.Add(dictionary);
        }
        #endregion


        #region RibbonContentItemSize -  RibbonContent 选中后显示的高度

        /// <summary>
        /// Defaults to RibbonContentItemSize.Small and is only stored, with no callback.
        /// </summary>
        public static readonly DependencyProperty RibbonContentItemSizeProperty =
             DependencyProperty.RegisterAttached("RibbonContentItemSize", typeof(RibbonContentItemSize), typeof(CUI), new PropertyMetadata(RibbonContentItemSize.Small));
        public static RibbonContentItemSize GetRibbonContentItemSize(DependencyObject obj)
        {
            return (RibbonContentItemSize)obj.GetValue(RibbonContentItemSizeProperty);
        }
        public static void SetRibbonContentItemSize(DependencyObject obj, RibbonContentItemSize value)
        {
            obj.SetValue(RibbonContentItemSizeProperty, value);
        }

        #endregion

        #region FlowDocument
        /// <summary>
        /// Two-way binding is off by default, so edits in the RichTextBox are not pushed back to a
        /// bound source; the value only flows into the control.
        /// </summary>
        public static readonly DependencyProperty FlowDocumentProperty =
            DependencyProperty.RegisterAttached("FlowDocument", typeof(FlowDocument), typeof(CUI),
                new FrameworkPropertyMetadata(null, OnFlowDocumentChanged) { BindsTwoWayByDefault = false });
        public static FlowDocument GetFlowDocument(RichTextBox obj)
        {
            return (FlowDocument)obj.GetValue(FlowDocumentProperty);
        }
        public static void SetFlowDocument(RichTextBox obj, FlowDocument value)
        {
            obj.SetValue(FlowDocumentProperty, value);
        }

        private static void OnFlowDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var richTextBox = d as RichTextBox;
            // The control's Document is replaced with the new FlowDocument on each change of the
            // attached value.
            richTextBox.Document = e.NewValue as FlowDocument;
        }

        #endregion

        #region ScrollRepeatButtonStyle 拖拽滚轮
        public static readonly DependencyProperty ScrollRepeatButtonStyleProperty =
            DependencyProperty.RegisterAttached("ScrollRepeatButtonStyle", typeof(Style), typeof(CUI), new PropertyMetadata(null));
        /// <summary>
        /// Expression-bodied accessors for a Style that has no callback; templates decide which
        /// repeat buttons use it.
        /// </summary>
        public static Style GetScrollRepeatButtonStyle(DependencyObject obj) => (Style)obj.GetValue(ScrollRepeatButtonStyleProperty);
        public static void SetScrollRepeatButtonStyle(DependencyObject obj, Style value) => obj.SetValue(ScrollRepeatButtonStyleProperty, value);
        #endregion

        #region InputType
        /// <summary>
        /// Registered under the name "InputType", which matches the Get/Set accessors XAML uses.
        /// The field is named InputTypesProperty.
        /// </summary>
        public static readonly DependencyProperty InputTypesProperty =
            DependencyProperty.RegisterAttached("InputType", typeof(InputTypes), typeof(CUI), new PropertyMetadata(InputTypes.String, OnInputTypesChangedCallback));

        public static InputTypes GetInputType(TextBox obj)
        {
            return (InputTypes)obj.GetValue(InputTypesProperty);
        }
        public static void SetInputType(TextBox obj, InputTypes value)
        {
            obj.SetValue(InputTypesProperty, value);
        }

        /// <summary>
        /// Only String detaches the input filter; any other value attaches
        /// TextBox_PreviewTextInput.
        /// </summary>
        private static void OnInputTypesChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textbox = d as TextBox;
            var inputTypes = (InputTypes)e.NewValue;
            if (inputTypes == InputTypes.String)
            {
                textbox.PreviewTextInput -= TextBox_PreviewTextInput;
            }
            else
            {
                textbox.PreviewTextInput += TextBox_PreviewTextInput;
            }
        }

        /// <summary>
        /// Filters typed text before it reaches the box by setting Handled on rejected input. The
        /// kind of input is re-read on each keystroke, so it always matches the current InputType.
        /// </summary>
        private static void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var textbox = sender as TextBox;
            var inputType = CUI.GetInputType(textbox);
            // Only UInt, Int and Number are filtered here; other non-String values pass everything
            // through.
            if (inputType == InputTypes.UInt || inputType == InputTypes.Int || inputType == InputTypes.Number)
            {
                // For Int, a minus is let through only with the caret at the start and no minus
                // already in the text. For example, "-" at position 0 of "12" is accepted, but at
                // position 1, or when "-12" already exists, it is blocked.
                if (inputType == InputTypes.Int && e.Text == "-" && textbox.SelectionStart == 0 && !textbox.Text.Contains("-"))
                {
                    // 字符"-"只能出现一次
                    return;
                }
                // For Number, one dot is allowed anywhere. With "3.1", a second "." reaches the
                // int check below, fails, and is blocked.
                if (inputType == InputTypes.Number && e.Text == "." && !textbox.Text.Contains("."))
                {
                    // 字符"."只能出现一次
                    return;
                }
                // All other input must parse as an int. For example, "7" passes, and "a" is
                // blocked. For UInt a "-" fails to parse and is always rejected.
                if (!int.TryParse(e.Text, out _))
                {
                    e.Handled = true;
                }
            }
        }

        #endregion

        #region TreeViewSelectedItem
        /// <summary>
        /// Binds two-way by default, so values written by Tree_SelectedItemChanged reach a bound
        /// source. No change callback is registered, so setting it from the source does not change
        /// the tree's selection.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.RegisterAttached("SelectedItem", typeof(object), typeof(CUI), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static object GetSelectedItem(TreeView obj)
        {
            return obj.GetValue(SelectedItemProperty);
        }

        public static void SetSelectedItem(TreeView obj, object value)
        {
            obj.SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// The default is false, and the callback attaches or detaches the selection handler. It
        /// fires only on real transitions, so the handler is never added twice.
        /// </summary>
        public static readonly DependencyProperty SelectedItemToSourceEnabledProperty =
            DependencyProperty.RegisterAttached("SelectedItemToSourceEnabled", typeof(bool), typeof(CUI), new PropertyMetadata(false, OnSelectedItemToSourceEnabledChangedCallback));

        public static bool GetSelectedItemToSourceEnabled(TreeView obj)
        {
            return (bool)obj.GetValue(SelectedItemToSourceEnabledProperty);
        }

        public static void SetSelectedItemToSourceEnabled(TreeView obj, bool value)
        {
            obj.SetValue(SelectedItemToSourceEnabledProperty, value);
        }

        private static void OnSelectedItemToSourceEnabledChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tree = d as TreeView;
            if (e.NewValue is true)
            {
                tree.SelectedItemChanged += Tree_SelectedItemChanged;
            }
            else
            {
                tree.SelectedItemChanged -= Tree_SelectedItemChanged;
            }
        }

        /// <summary>
        /// Copies each new tree selection, including null when the selection is cleared, into the
        /// attached SelectedItem.
        /// </summary>
        private static void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            SetSelectedItem(sender as TreeView, e.NewValue);
        }

        #endregion

        #region CaptionHeight - 标题栏高度
        /// <summary>
        /// Defaults to 32 units and only accepts Window targets through its accessors; no callback
        /// acts on it here.
        /// </summary>
        public static readonly DependencyProperty CaptionHeightProperty = DependencyProperty.RegisterAttached("CaptionHeight", typeof(double), typeof(CUI), new PropertyMetadata(32d));

        public static double GetCaptionHeight(Window obj)
        {
            return (double)obj.GetValue(CaptionHeightProperty);
        }

        public static void SetCaptionHeight(Window obj, double value)
        {
            obj.SetValue(CaptionHeightProperty, value);
        }
        #endregion
    }
}
