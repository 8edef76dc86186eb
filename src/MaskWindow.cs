/*
 * The full-screen capture overlay: a borderless, topmost window over the primary screen from 0,0
 * that shows the frozen snapshot and, over it, the MaskCanvas that holds the capture logic.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ScreenShot.Library
{
    /// <summary>
    /// MaskWindow 蒙版窗口
    /// </summary>
    internal class MaskWindow : Window
    {
        /// <summary>
        /// MaskWindow 蒙版窗口
        /// </summary>
        /// <param name="screenSnapshot">屏幕截图</param>
        public MaskWindow(BitmapSource screenSnapshot)
        {
            this.WindowStyle = WindowStyle.None;
            this.ResizeMode = ResizeMode.NoResize;
            this.Topmost = true;
            this.ShowInTaskbar = false;
            this.Left = 0;
            this.Top = 0;
            this.Width = SystemParameters.PrimaryScreenWidth;
            this.Height = SystemParameters.PrimaryScreenHeight;
            // The brush stretches the snapshot's pixels over the window, whatever the DPI.
            this.Background = new ImageBrush(screenSnapshot);
            this.Content = new MaskCanvas(screenSnapshot);
        }
    }
}
