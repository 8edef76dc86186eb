/*
 * An InkCanvas subclass whose internal constructor only loads its XAML, so only this assembly can
 * create it.
 */
using System.Windows.Controls;

namespace ScreenShot.Library.UIElements
{
    /// <summary>
    /// MaskInkCanvas Interaction logic
    /// </summary>
    public partial class MaskInkCanvas : InkCanvas
    {
        /// <summary>
        /// 私有的构造函数
        /// </summary>
        internal MaskInkCanvas()
        {
            InitializeComponent();
        }
    }
}
