/*
 * Looks up and adds adorners on an element's adorner layer. Adding runs the lookup first, so this
 * helper never adds a second adorner assignable to T to the same element.
 */
using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace SolveTra.Ex.Adorners
{
    /// <summary>
    /// 在元素的装饰层中查找、添加装饰器
    /// </summary>
    public static class AdornerHelper
    {
        /// <summary>
        /// 获取元素装饰层中第一个T类型的装饰器
        /// </summary>
        /// <param name="element">被装饰的元素</param>
        /// <param name="adorner">找到的装饰器</param>
        /// <returns>没有装饰层或没有该类型的装饰器时为false</returns>
        public static bool TryGetAdorner<T>(UIElement element, out T adorner) where T : Adorner
        {
            // GetAdorners gives null when the element has no adorners, and the null-conditional
            // chain turns that into a false result.
            adorner = AdornerLayer.GetAdornerLayer(element)?.GetAdorners(element)?.OfType<T>().FirstOrDefault();
            return adorner != null;
        }

        /// <summary>
        /// 向元素的装饰层添加装饰器
        /// </summary>
        /// <param name="element">被装饰的元素</param>
        /// <param name="adorner">装饰器</param>
        /// <returns>没有装饰层或已有该类型的装饰器时为false</returns>
        public static bool TryAddAdorner<T>(UIElement element, T adorner) where T : Adorner
        {
            var layer = AdornerLayer.GetAdornerLayer(element);
            if (layer is null || TryGetAdorner(element, out T _))
                return false;
            layer.Add(adorner);
            return true;
        }
    }
}
