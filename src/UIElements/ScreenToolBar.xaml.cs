/*
 * Provides the button strip shown with a capture selection and routes each button to the
 * MaskCanvas in canvasOwner, which must be set before any click. Pin, copy and close end the
 * capture session through EndShot. Save ends it only after a file is written, so cancelling the
 * dialog leaves the selection open for another action. The three radio buttons switch the ink
 * canvas between no editing, drawing strokes and erasing whole strokes.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Imaging;

namespace ScreenShot.Library.UIElements
{
    /// <summary>
    /// ScreenToolBar Interaction logic
    /// </summary>
    public partial class ScreenToolBar : Border
    {
        /// <summary>
        /// 当前控件的拥有者
        /// </summary>
        internal MaskCanvas canvasOwner;

        /// <summary>
        /// 私有的构造函数
        /// </summary>
        internal ScreenToolBar()
        {
            InitializeComponent();
            // Bindings in the strip resolve against the shared CommonData instance rather than the
            // canvas.
            this.DataContext = CommonData.Instance;
        }

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static ScreenToolBar()
        {
            // Class-wide defaults: no focus rectangle, a default style keyed by this type, and a
            // minimum size of 5 wide by 30 high.
            Type thisType = typeof(ScreenToolBar);
            FocusVisualStyleProperty.OverrideMetadata(thisType, new FrameworkPropertyMetadata(null));
            DefaultStyleKeyProperty.OverrideMetadata(thisType, new FrameworkPropertyMetadata(thisType));
            MinWidthProperty.OverrideMetadata(thisType, new FrameworkPropertyMetadata(5.0));
            MinHeightProperty.OverrideMetadata(thisType, new FrameworkPropertyMetadata(30.0));
        }


        #region EventHandler

        private void Map_Button_Click(object sender, RoutedEventArgs e)
        {
            // The image is pinned before EndShot is called; Copy follows the same order, filling
            // the clipboard first.
            this.canvasOwner.MapImage();
            this.canvasOwner.EndShot();
        }

        private void Copy_Button_Click(object sender, RoutedEventArgs e)
        {
            this.CopyHandler();
            this.canvasOwner.EndShot();
        }

        private void Save_Button_Click(object sender, RoutedEventArgs e)
        {
            this.SaveHandler();
        }

        private void Close_Button_Click(object sender, RoutedEventArgs e)
        {
            this.canvasOwner.EndShot();
        }

        /// <summary>
        /// 复制事件
        /// </summary>
        private void CopyHandler()
        {
            BitmapSource bs = this.canvasOwner.GetShotImageSource(out Rect rec);
            Clipboard.SetImage(bs);
        }

        /// <summary>
        /// 保存图像
        /// </summary>
        private void SaveHandler()
        {
            // The image is taken before the dialog opens, so it reflects the selection and strokes
            // at the moment Save was clicked.
            BitmapSource bs = this.canvasOwner.GetShotImageSource(out Rect rec);

            // 配置保存图片属性
            string filename = string.Format("WM-{0:d}.jpg", Guid.NewGuid());

            // 默认存储路径
            SaveFileDialog savefiledialog = new SaveFileDialog
            {
                FileName = filename,
                DefaultExt = ".jpg",
                Filter = "JPG(*.jpg)|*.jpg|JPEG(*.jpeg)|*.jpeg|PNG(*.png)|*.png;"
            };
            // The dialog starts in the current user's Pictures folder.
            string pictureFolderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
            savefiledialog.InitialDirectory = pictureFolderPath;

            // 显示保存图片对话框
            bool? result = savefiledialog.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true, meaning a file was
            // chosen, writes anything.
            if (result == true)
            {
                // FileMode.Create replaces any existing file with the chosen name.
                using (var filestream = new System.IO.FileStream(savefiledialog.FileName, System.IO.FileMode.Create))
                {
                    BitmapEncoder encoder = new JpegBitmapEncoder
                    {
                        Frames =
                        {
                            BitmapFrame.Create(bs)
                        },
                        QualityLevel = 80
                    };
                    // A name ending in .png, typed or given by the PNG filter, gets PNG data.
                    if (string.Equals(System.IO.Path.GetExtension(savefiledialog.FileName), ".png", StringComparison.OrdinalIgnoreCase))
                    {
                        encoder = new PngBitmapEncoder { Frames = { BitmapFrame.Create(bs) } };
                    }
                    encoder.Save(filestream);
                    filestream.Flush();
                }
                // EndShot runs only after the file has been written and its stream closed.
                this.canvasOwner.EndShot();
            }
        }

        #endregion

        #region Tool EventHandler

        private void Cursor_Button_Click(object sender, RoutedEventArgs e)
        {
            // None leaves the canvas without drawing so mouse input is free for the selection; Ink
            // draws strokes; EraseByStroke removes a whole stroke at a touch.
            this.canvasOwner.MaskInkCanvasEditingMode = InkCanvasEditingMode.None;
        }

        private void Pencil_Button_Click(object sender, RoutedEventArgs e)
        {
            this.canvasOwner.MaskInkCanvasEditingMode = InkCanvasEditingMode.Ink;
        }

        private void Eraser_Button_Click(object sender, RoutedEventArgs e)
        {
            this.canvasOwner.MaskInkCanvasEditingMode = InkCanvasEditingMode.EraseByStroke;
        }

        #endregion
    }
}
