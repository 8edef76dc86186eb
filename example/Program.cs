/*
 * The library's start: a window with one button that starts a capture.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ScreenShot.Library;

namespace ScreenShot.Example
{
    /// <summary>
    /// 示例窗口
    /// </summary>
    public class MainWindow : Window
    {
        public MainWindow()
        {
            this.Title = "ScreenShot.Library";
            this.SizeToContent = SizeToContent.WidthAndHeight;
            Button button = new Button { Content = "截图", Padding = new Thickness(24, 8, 24, 8) };
            button.Click += (sender, e) => ScreenCaputreService.Instance.StartCaputre(this);
            this.Content = button;
        }

        [STAThread]
        public static void Main()
        {
            new Application().Run(new MainWindow());
        }
    }
}
