/*
 * Static helpers shared by the overlay: a GDI snapshot of the whole primary screen in its pixels,
 * and a walk up the visual tree for the nearest ancestor of a given type.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ScreenShot.Library
{
    /// <summary>
    /// Helpers 帮助类
    /// </summary>
    internal static class Helpers
    {
        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// 获取主屏幕当前的截图
        /// </summary>
        /// <returns></returns>
        public static BitmapSource GetScreenSnapshotByBitmapSource()
        {
            // SM_CXSCREEN and SM_CYSCREEN: the primary screen in pixels, as WPF processes are DPI aware.
            using (var bitmap = new System.Drawing.Bitmap(GetSystemMetrics(0), GetSystemMetrics(1)))
            {
                using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graphics.CopyFromScreen(0, 0, 0, 0, bitmap.Size);
                }
                IntPtr hBitmap = bitmap.GetHbitmap();
                try
                {
                    // The pixels are copied, so the HBITMAP can be freed at once.
                    return Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    DeleteObject(hBitmap);
                }
            }
        }

        /// <summary>
        /// 获取最近的指定类型的可视化父元素，没有则返回 null
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <returns></returns>
        public static T GetAncestor<T>(DependencyObject element) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }
    }
}
