/*
 * Serves as a base class for drag handles. Its constructor wires the Thumb drag events to three
 * virtual methods that do nothing here, so subclasses override only the ones they need. Each time
 * the handle gets a new visual parent, it asks Helpers.GetAncestor for an IndicatorObject above it
 * and stores the result as Target for subclasses to act on.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace ScreenShot.Library
{
    /// <summary>
    /// 缩放箭头基类
    /// </summary>
    internal class ThumbBase : Thumb
    {
        /// <summary>
        /// 选择的目标
        /// </summary>
        public IndicatorObject Target
        {
            get;
            private set;
        }

        /// <summary>
        /// ThumbBase 类的构造方法
        /// </summary>
        public ThumbBase()
        {
            // No dashed focus rectangle is drawn when the handle takes keyboard focus.
            FocusVisualStyle = null;

            // Subscribed once in the constructor, so each override is reached through these
            // handlers without re-wiring.
            DragStarted += OnDragStarted;
            DragDelta += OnDragDelta;
            DragCompleted += OnDragCompleted;
        }

        #region override/start

        /// <summary>
        /// 拖动结束时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnDragCompleted(object sender, DragCompletedEventArgs e)
        {
        }

        /// <summary>
        /// 拖动过程中鼠标移动时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnDragDelta(object sender, DragDeltaEventArgs e)
        {
        }

        /// <summary>
        /// 鼠标按下控件触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnDragStarted(object sender, DragStartedEventArgs e)
        {
        }

        /// <summary>
        /// 将元素添加到可视化 UI 树中会触发
        /// </summary>
        /// <param name="oldParent"></param>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);

            // Target stays unset until the first visual parent change and is looked up again on
            // every later one.
            Target = Helpers.GetAncestor<IndicatorObject>(this);
        }
        #endregion
    }
}
