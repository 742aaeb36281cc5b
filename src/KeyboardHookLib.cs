using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace PresenceLock
{
    /// <summary>
    /// A global low-level keyboard hook (WH_KEYBOARD_LL). Key-down messages go to the callback on
    /// the thread that installed the hook, and a key is stopped when the callback sets handle.
    /// </summary>
    public class KeyboardHookLib
    {
        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_SYSKEYDOWN = 0x104;

        /// <summary>
        /// The KBDLLHOOKSTRUCT that Windows hands to the hook procedure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class HookStruct
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public IntPtr dwExtraInfo;
        }

        public delegate void ProcessKeyHandle(HookStruct hookStruct, out bool handle);

        private delegate int HookProc(int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        private static extern int CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        private IntPtr hookHandle = IntPtr.Zero;
        // Held here so that the collector keeps the procedure while the hook is installed.
        private HookProc hookProc;
        private ProcessKeyHandle callback;
        private SynchronizationContext installThread;

        public void InstallHook(ProcessKeyHandle clientMethod)
        {
            callback = clientMethod;
            installThread = new WindowsFormsSynchronizationContext();
            hookProc = KeyboardHookProc;
            hookHandle = SetWindowsHookEx(WH_KEYBOARD_LL, hookProc, Marshal.GetHINSTANCE(typeof(KeyboardHookLib).Module), 0);
        }

        public void UninstallHook()
        {
            if (hookHandle != IntPtr.Zero)
            {
                UnhookWindowsHookEx(hookHandle);
                hookHandle = IntPtr.Zero;
            }
        }

        private int KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            int message = wParam.ToInt32();
            if (nCode >= 0 && (message == WM_KEYDOWN || message == WM_SYSKEYDOWN))
            {
                HookStruct hookStruct = (HookStruct)Marshal.PtrToStructure(lParam, typeof(HookStruct));
                bool handle = false;
                // Send runs the callback at once when Windows already calls in on that thread.
                installThread.Send(state => callback(hookStruct, out handle), null);
                if (handle)
                {
                    return 1;
                }
            }
            return CallNextHookEx(hookHandle, nCode, wParam, lParam);
        }
    }
}
