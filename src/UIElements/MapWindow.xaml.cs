/*
 * Shows a captured image in a borderless floating window that the user can drag, zoom and copy.
 * The image and zoom factor live in a private DataContextModel set as DataContext. Its setters
 * raise PropertyChanged, so the XAML bindings update the Image source and its ScaleTransform. The
 * wheel, mouse-move and key handlers change only that model or the window itself. The context menu
 * and Ctrl+C both put the image on the clipboard, and Esc or the menu closes the window.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ScreenShot.Library.UIElements
{
    /// <summary>
    /// MapWindow Interaction logic
    /// </summary>
    public partial class MapWindow : Window
    {
        /// <summary>
        /// 当前窗口的DataContext
        /// </summary>
        private DataContextModel _dcm { get; set; } = new DataContextModel();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="imageSource"></param>
        public MapWindow(ImageSource imageSource)
        {
            InitializeComponent();
            // Owner comes from the service, so it stays null until StartCaputre has stored a
            // window.
            this.Owner = ScreenCaputreService.Instance.OwnerWindow;
            this._dcm.BackgroundImage = imageSource;
            this.DataContext = this._dcm;
        }

        /// <summary>
        /// 放大缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Only the sign of Delta matters, so each wheel event changes zoom by 0.4 whatever its
            // size. Starting at 1, one step down gives 0.6. A second gives roughly 0.2, and the
            // clamp below holds it at 0.2. There is no upper limit.
            if (e.Delta > 0)
            {
                this._dcm.Zoom += 0.4;
            }
            else if (e.Delta < 0)
            {
                this._dcm.Zoom -= 0.4;
            }

            if (this._dcm.Zoom < 0.2)
            {
                this._dcm.Zoom = 0.2;
            }
        }

        /// <summary>
        /// 窗口移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // DragMove is called only while the left button is down; it lets the user move the
            // borderless window with the mouse.
            if (e.LeftButton.Equals(MouseButtonState.Pressed))
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// 退出界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 复制图片到剪切板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Copy_MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The image is passed as a BitmapSource, the same conversion used by the Ctrl+C path
            // in Window_KeyDown.
            Clipboard.SetImage(this._dcm.BackgroundImage as BitmapSource);
        }

        /// <summary>
        /// 窗口按键处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key is marked handled, including keys this method does not act on.
            e.Handled = true;
            // Both shortcuts act only while this window is the active one.
            if (this.IsActive && e.Key == Key.Escape)
            {
                this.Close();
            }
            // Ctrl+C needs Control as the only modifier; Ctrl+Shift+C does nothing.
            if (this.IsActive && e.Key == Key.C && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
            {
                Clipboard.SetImage(this._dcm.BackgroundImage as BitmapSource);
            }
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Background = null;
            GC.Collect();
        }

        /// <summary>
        /// 这个model是描述这个窗口当前的数据模型
        /// </summary>
        private class DataContextModel : INotifyPropertyChanged
        {
            /// <summary>
            /// 描述界面当前的缩放比例
            /// </summary>
            private double _zoom = 1;

            /// <summary>
            /// 缩放比例
            /// </summary>
            public double Zoom
            {
                get
                {
                    return this._zoom;
                }
                set
                {
                    // The setter notifies on every assignment, even an unchanged value. A wheel
                    // step that falls below 0.2 therefore raises two notifications: one for the
                    // step and one for the clamp.
                    this._zoom = value;
                    this.RaisePropertyChanged(nameof(this.Zoom));
                }
            }

            /// <summary>
            /// 检查当前的背景图源
            /// </summary>
            private ImageSource _backgroundImage { get; set; }

            /// <summary>
            /// 检查当前的背景图源
            /// </summary>
            public ImageSource BackgroundImage
            {
                get
                {
                    return this._backgroundImage;
                }
                set
                {
                    // Replacing the image notifies the Image binding, so the displayed picture and
                    // the copied image always come from this property.
                    this._backgroundImage = value;
                    this.RaisePropertyChanged(nameof(this.BackgroundImage));
                }
            }

            /// <summary>
            /// 绑定值发生改变
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// 发布绑定值发生改变的信息
            /// </summary>
            /// <param name="propertyName"></param>
            public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            {
                // Raised only when a handler is attached; the XAML bindings attach one once
                // DataContext is set in the constructor.
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
