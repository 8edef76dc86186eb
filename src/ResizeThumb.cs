/*
 * A resize handle of the selection. Its placement sets where it sits on the IndicatorObject, its
 * cursor, and which edges of Target a drag moves; the opposite edges stay put.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace ScreenShot.Library
{
    /// <summary>
    /// 缩放箭头
    /// </summary>
    internal class ResizeThumb : ThumbBase
    {
        /// <summary>
        /// 箭头的边长
        /// </summary>
        private const double ThumbSize = 8;

        /// <summary>
        /// 选区的最小边长
        /// </summary>
        private const double MinSize = 10;

        /// <summary>
        /// ResizeThumb 类的构造方法
        /// </summary>
        /// <param name="placement">箭头的位置</param>
        public ResizeThumb(ResizeThumbPlacement placement)
        {
            this.Width = ThumbSize;
            this.Height = ThumbSize;
            // Above the ink canvas, so the handle can be dragged in every tool mode.
            Panel.SetZIndex(this, 1);
            switch (placement)
            {
                case ResizeThumbPlacement.LeftTop:
                    this.Place(HorizontalAlignment.Left, VerticalAlignment.Top, Cursors.SizeNWSE);
                    break;
                case ResizeThumbPlacement.TopCenter:
                    this.Place(HorizontalAlignment.Center, VerticalAlignment.Top, Cursors.SizeNS);
                    break;
                case ResizeThumbPlacement.RightTop:
                    this.Place(HorizontalAlignment.Right, VerticalAlignment.Top, Cursors.SizeNESW);
                    break;
                case ResizeThumbPlacement.RightCenter:
                    this.Place(HorizontalAlignment.Right, VerticalAlignment.Center, Cursors.SizeWE);
                    break;
                case ResizeThumbPlacement.RightBottom:
                    this.Place(HorizontalAlignment.Right, VerticalAlignment.Bottom, Cursors.SizeNWSE);
                    break;
                case ResizeThumbPlacement.BottomCenter:
                    this.Place(HorizontalAlignment.Center, VerticalAlignment.Bottom, Cursors.SizeNS);
                    break;
                case ResizeThumbPlacement.LeftBottom:
                    this.Place(HorizontalAlignment.Left, VerticalAlignment.Bottom, Cursors.SizeNESW);
                    break;
                case ResizeThumbPlacement.LeftCenter:
                    this.Place(HorizontalAlignment.Left, VerticalAlignment.Center, Cursors.SizeWE);
                    break;
            }
        }

        /// <summary>
        /// 设置箭头的位置和光标
        /// </summary>
        private void Place(HorizontalAlignment horizontal, VerticalAlignment vertical, Cursor cursor)
        {
            this.HorizontalAlignment = horizontal;
            this.VerticalAlignment = vertical;
            this.Cursor = cursor;
            // Half of the handle lies outside the selection, so it is centred on the edge.
            double half = -ThumbSize / 2;
            this.Margin = new Thickness(
                horizontal == HorizontalAlignment.Left ? half : 0,
                vertical == VerticalAlignment.Top ? half : 0,
                horizontal == HorizontalAlignment.Right ? half : 0,
                vertical == VerticalAlignment.Bottom ? half : 0);
        }

        /// <summary>
        /// 拖动过程中鼠标移动时，移动选区对应的边
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
            // The alignment that the placement set names the edge this handle moves; Center moves none.
            if (this.HorizontalAlignment == HorizontalAlignment.Left)
            {
                double width = Math.Max(MinSize, this.Target.Width - e.HorizontalChange);
                Canvas.SetLeft(this.Target, Canvas.GetLeft(this.Target) + this.Target.Width - width);
                this.Target.Width = width;
            }
            else if (this.HorizontalAlignment == HorizontalAlignment.Right)
            {
                this.Target.Width = Math.Max(MinSize, this.Target.Width + e.HorizontalChange);
            }

            if (this.VerticalAlignment == VerticalAlignment.Top)
            {
                double height = Math.Max(MinSize, this.Target.Height - e.VerticalChange);
                Canvas.SetTop(this.Target, Canvas.GetTop(this.Target) + this.Target.Height - height);
                this.Target.Height = height;
            }
            else if (this.VerticalAlignment == VerticalAlignment.Bottom)
            {
                this.Target.Height = Math.Max(MinSize, this.Target.Height + e.VerticalChange);
            }
        }
    }
}
