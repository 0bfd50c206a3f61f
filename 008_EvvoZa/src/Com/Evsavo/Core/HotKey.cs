/*
 * Declares the user32 calls that register and remove a system-wide hot key for a window handle. A
 * key is removed with the same handle and id it was registered with.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EvvoZa.Com.Evsavo.Core
{
    public class HotKey
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterHotKey(
            IntPtr hWnd,                // 要定义热键的窗口的句柄
            int id,                        // 热键ID
            KeyModifiers fsModifiers,    // 标志热键是否在按Alt、Ctrl、Shift或Windows时才会生效
            Keys vk                        // 定义热键的内容
            );

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnregisterHotKey(
            IntPtr hWnd,                // 要取消热键的窗口的句柄
            int id                        // 要取消热键的ID
            );

        /// <summary>
        /// Flag values combine with bitwise OR. For example, Ctrl | Shift gives 6.
        /// </summary>
        [Flags()]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Ctrl = 2,
            Shift = 4,
            WindowsKey = 8
        }
    }
}
