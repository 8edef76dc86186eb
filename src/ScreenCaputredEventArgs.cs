/*
 * Event arguments carrying a captured image as a BitmapSource, set once in the constructor and
 * read-only afterwards.
 */
using System;
using System.Windows.Media.Imaging;

namespace ScreenShot.Library
{
    /// <summary>
    /// ScreenCaputredEventArgs 截图事件参数
    /// </summary>
    public class ScreenCaputredEventArgs : EventArgs
    {
        /// <summary>
        /// 图像资源
        /// </summary>
        public BitmapSource Bmp { get; private set; }

        /// <summary>
        /// ScreenCaputredEventArgs 截图事件参数
        /// </summary>
        /// <param name="bmp">图像资源</param>
        public ScreenCaputredEventArgs(BitmapSource bmp)
        {
            // The image is stored as given; null is not rejected.
            this.Bmp = bmp;
        }
    }
}
