/*
 * The overlay's logic. A left-button drag draws the one selection of a capture; the snapshot is
 * dimmed outside it and a MaskInkCanvas lies over it for strokes. On release a ScreenToolBar
 * appears beside the selection and asks this canvas for the selected image, to pin it, and to end
 * the capture. The dimmed area and the tool bar follow the selection when its handles resize it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ScreenShot.Library.UIElements;

namespace ScreenShot.Library
{
    /// <summary>
    /// MaskCanvas 蒙版画布
    /// </summary>
    internal class MaskCanvas : Canvas
    {
        /// <summary>
        /// 工具条与选区的间距
        /// </summary>
        private const double ToolBarMargin = 4;

        /// <summary>
        /// 选区外的蒙版画刷
        /// </summary>
        private readonly Brush maskBrush = new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0));

        /// <summary>
        /// 屏幕截图
        /// </summary>
        private readonly BitmapSource screenSnapshot;

        /// <summary>
        /// 选区
        /// </summary>
        private readonly IndicatorObject indicator = new IndicatorObject();

        /// <summary>
        /// 选区上的画布
        /// </summary>
        private readonly MaskInkCanvas maskInkCanvas = new MaskInkCanvas();

        /// <summary>
        /// 工具条，选区完成后才有
        /// </summary>
        private ScreenToolBar toolBar;

        /// <summary>
        /// 拖动选区的起点
        /// </summary>
        private Point startPoint;

        /// <summary>
        /// MaskCanvas 蒙版画布
        /// </summary>
        /// <param name="screenSnapshot">屏幕截图</param>
        public MaskCanvas(BitmapSource screenSnapshot)
        {
            this.screenSnapshot = screenSnapshot;
            this.maskInkCanvas.Background = Brushes.Transparent;
            this.maskInkCanvas.EditingMode = InkCanvasEditingMode.None;
            this.indicator.Children.Add(this.maskInkCanvas);
            this.indicator.RectChanged += this.Indicator_RectChanged;
        }

        /// <summary>
        /// 选区上画布的编辑模式
        /// </summary>
        internal InkCanvasEditingMode MaskInkCanvasEditingMode
        {
            get { return this.maskInkCanvas.EditingMode; }
            set { this.maskInkCanvas.EditingMode = value; }
        }

        /// <summary>
        /// 获取选区的图像（含笔迹）
        /// </summary>
        /// <param name="rect">选区在蒙版上的矩形</param>
        /// <returns></returns>
        internal BitmapSource GetShotImageSource(out Rect rect)
        {
            Rect selection = this.indicator.Rect;
            rect = Rect.Intersect(selection, new Rect(this.RenderSize));

            // The overlay covers the screen, so the snapshot's pixels over the overlay's size map
            // the selection to pixels at any DPI.
            double scaleX = this.screenSnapshot.PixelWidth / this.ActualWidth;
            double scaleY = this.screenSnapshot.PixelHeight / this.ActualHeight;
            int left = (int)Math.Floor(rect.Left * scaleX);
            int top = (int)Math.Floor(rect.Top * scaleY);
            Int32Rect pixels = new Int32Rect(left, top,
                Math.Min(this.screenSnapshot.PixelWidth, (int)Math.Ceiling(rect.Right * scaleX)) - left,
                Math.Min(this.screenSnapshot.PixelHeight, (int)Math.Ceiling(rect.Bottom * scaleY)) - top);

            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawImage(new CroppedBitmap(this.screenSnapshot, pixels), new Rect(rect.Size));
                // The strokes lie in the selection's own coordinates.
                dc.PushTransform(new TranslateTransform(selection.X - rect.X, selection.Y - rect.Y));
                this.maskInkCanvas.Strokes.Draw(dc);
            }
            RenderTargetBitmap bitmap = new RenderTargetBitmap(
                (int)Math.Ceiling(rect.Width), (int)Math.Ceiling(rect.Height), 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(visual);
            return bitmap;
        }

        /// <summary>
        /// 贴图：在选区的位置显示选区的图像
        /// </summary>
        internal void MapImage()
        {
            BitmapSource image = this.GetShotImageSource(out Rect rect);
            // The overlay covers the primary screen from 0,0, so its coordinates are the screen's.
            MapWindow mapWindow = new MapWindow(image)
            {
                Left = rect.Left,
                Top = rect.Top
            };
            mapWindow.Show();
        }

        /// <summary>
        /// 结束截图，关闭蒙版窗口
        /// </summary>
        internal void EndShot()
        {
            Window.GetWindow(this).Close();
        }

        /// <summary>
        /// 绘制选区外的蒙版
        /// </summary>
        /// <param name="dc"></param>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            Geometry mask = new RectangleGeometry(new Rect(this.RenderSize));
            if (this.Children.Contains(this.indicator))
            {
                mask = Geometry.Combine(mask, new RectangleGeometry(this.indicator.Rect), GeometryCombineMode.Exclude, null);
            }
            dc.DrawGeometry(this.maskBrush, null, mask);
        }

        /// <summary>
        /// 鼠标左键按下，开始拖出选区
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // One selection per capture: once the tool bar shows, presses belong to the selection.
            if (this.toolBar != null)
            {
                return;
            }
            this.startPoint = e.GetPosition(this);
            this.SetSelection(this.startPoint);
            // A drag whose capture was lost before release left the selection on the canvas.
            if (!this.Children.Contains(this.indicator))
            {
                this.Children.Add(this.indicator);
            }
            this.CaptureMouse();
        }

        /// <summary>
        /// 鼠标移动，更新选区
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.IsMouseCaptured)
            {
                this.SetSelection(e.GetPosition(this));
            }
        }

        /// <summary>
        /// 鼠标左键松开，完成选区并显示工具条
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!this.IsMouseCaptured)
            {
                return;
            }
            this.ReleaseMouseCapture();

            // A click without a drag selects nothing, and the next drag starts afresh.
            if (this.indicator.Width == 0 || this.indicator.Height == 0)
            {
                this.Children.Remove(this.indicator);
                this.InvalidateVisual();
                return;
            }

            this.toolBar = new ScreenToolBar
            {
                canvasOwner = this,
                Background = Brushes.White
            };
            this.Children.Add(this.toolBar);
            this.toolBar.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            this.PlaceToolBar();
        }

        /// <summary>
        /// 将选区设为从起点到指定点的矩形
        /// </summary>
        /// <param name="point"></param>
        private void SetSelection(Point point)
        {
            Rect rect = new Rect(this.startPoint, point);
            Canvas.SetLeft(this.indicator, rect.X);
            Canvas.SetTop(this.indicator, rect.Y);
            this.indicator.Width = rect.Width;
            this.indicator.Height = rect.Height;
        }

        /// <summary>
        /// 将工具条放在选区右下角下方，下方没有空间时放在上方
        /// </summary>
        private void PlaceToolBar()
        {
            Rect selection = this.indicator.Rect;
            Size size = this.toolBar.DesiredSize;
            double top = selection.Bottom + ToolBarMargin;
            if (top + size.Height > this.ActualHeight)
            {
                top = selection.Top - ToolBarMargin - size.Height;
            }
            Canvas.SetLeft(this.toolBar, Math.Max(0, selection.Right - size.Width));
            Canvas.SetTop(this.toolBar, top);
        }

        /// <summary>
        /// 选区改变时，蒙版和工具条跟随
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Indicator_RectChanged(object sender, EventArgs e)
        {
            this.InvalidateVisual();
            if (this.toolBar != null)
            {
                this.PlaceToolBar();
            }
        }
    }
}
