/*
 * Keeps one process-wide service that opens the capture overlay. The Instance property creates it
 * lazily with a double-checked lock. StartCaputre stores the owner window of each call and,
 * under the same lock, closes any overlay still open. It then shows a new MaskWindow built from a
 * fresh screen snapshot. MapWindow later reads OwnerWindow to set its own owner.
 */
using System.Windows;

namespace ScreenShot.Library
{
    /// <summary>
    /// ScreenCaputreService 截图服务
    /// </summary>
    public class ScreenCaputreService
    {
        /// <summary>
        /// 实例锁
        /// </summary>
        private static readonly object _instanceLocker = new object();

        /// <summary>
        /// 实例
        /// </summary>
        private static ScreenCaputreService _instance = null;

        /// <summary>
        /// 获取 ScreenCaputreService 会话实例
        /// </summary>
        public static ScreenCaputreService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_instanceLocker)
                    {
                        // Checked again inside the lock so that two threads which both saw null
                        // still create only one instance.
                        if (_instance == null)
                        {
                            _instance = new ScreenCaputreService();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 所属的窗体
        /// </summary>
        public Window OwnerWindow
        {
            get; private set;
        }
        /// <summary>
        /// 蒙版窗口
        /// </summary>
        private MaskWindow maskWindow;

        /// <summary>
        /// 开始进行截图操作
        /// </summary>
        public void StartCaputre(Window ownWindow)
        {
            // Each call takes its own owner, so a closed earlier owner is never reused.
            OwnerWindow = ownWindow;
            lock (_instanceLocker)
            {
                // Only one overlay is open at a time: the previous one is closed before the new
                // snapshot is taken.
                if (maskWindow != null)
                    maskWindow.Close();

                maskWindow = new MaskWindow(Helpers.GetScreenSnapshotByBitmapSource());
                maskWindow.Show();
            }
        }
    }
}
