/*
 * The selection on the MaskCanvas, placed by Canvas.Left/Top, Width and Height. It draws its own
 * border, carries the eight resize handles and the ink canvas as children, and raises RectChanged
 * whenever its place or size changes so that the canvas can follow.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ScreenShot.Library
{
    /// <summary>
    /// 选区
    /// </summary>
    internal class IndicatorObject : Grid
    {
        /// <summary>
        /// 选区的位置或大小改变时触发
        /// </summary>
        public event EventHandler RectChanged;

        /// <summary>
        /// IndicatorObject 类的构造方法
        /// </summary>
        public IndicatorObject()
        {
            foreach (ResizeThumbPlacement placement in Enum.GetValues(typeof(ResizeThumbPlacement)))
            {
                if (placement != ResizeThumbPlacement.None)
                {
                    this.Children.Add(new ResizeThumb(placement));
                }
            }
        }

        /// <summary>
        /// 选区在画布上的矩形
        /// </summary>
        public Rect Rect
        {
            get { return new Rect(Canvas.GetLeft(this), Canvas.GetTop(this), this.Width, this.Height); }
        }

        /// <summary>
        /// 绘制边框
        /// </summary>
        /// <param name="dc"></param>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            dc.DrawRectangle(null, new Pen(Brushes.DodgerBlue, 1), new Rect(this.RenderSize));
        }

        /// <summary>
        /// 属性改变时触发
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == Canvas.LeftProperty || e.Property == Canvas.TopProperty
                || e.Property == WidthProperty || e.Property == HeightProperty)
            {
                this.RectChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
