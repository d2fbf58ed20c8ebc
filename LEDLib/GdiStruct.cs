/*
 * The few window calls a form makes to a native control it hosts: messages, WM_COPYDATA's
 * structure, reparenting, and the installed font names. On Windows they go to user32; under Mono,
 * whose WinForms windows are its own, a message reaches the control that owns the handle, a handle
 * no control owns gets none (its answer is zero), and reparenting joins the two controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LEDLib
{
    public static class GdiStruct
    {
        /// <summary>
        /// WM_COPYDATA's lParam: dwData a value of the sender's, lpData the address of cbData bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public int lpData;
        }

        private static readonly bool mono = Type.GetType("Mono.Runtime") != null;

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr User32SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SetParent")]
        private static extern IntPtr User32SetParent(IntPtr child, IntPtr parent);

        public static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam)
        {
            if (hWnd == IntPtr.Zero)
                return IntPtr.Zero;
            if (!mono)
                return User32SendMessage(hWnd, msg, (IntPtr)wParam, lParam);
            Control target = Control.FromHandle(hWnd);
            if (target == null)
                return IntPtr.Zero;
            Message m = Message.Create(hWnd, msg, (IntPtr)wParam, lParam);
            object[] args = new object[] { m };
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
            return ((Message)args[0]).Result;
        }

        /// <summary>
        /// Sends WM_COPYDATA; the structure stays pinned until the receiver has handled it.
        /// </summary>
        public static IntPtr SendMessage(int hWnd, int msg, int wParam, ref COPYDATASTRUCT lParam)
        {
            GCHandle h = GCHandle.Alloc(lParam, GCHandleType.Pinned);
            try
            {
                return SendMessage((IntPtr)hWnd, msg, wParam, h.AddrOfPinnedObject());
            }
            finally
            {
                h.Free();
            }
        }

        public static IntPtr SetParent(IntPtr child, IntPtr parent)
        {
            if (!mono)
                return User32SetParent(child, parent);
            Control c = Control.FromHandle(child);
            Control p = Control.FromHandle(parent);
            if (c == null || p == null)
                return IntPtr.Zero;
            IntPtr old = c.Parent == null ? IntPtr.Zero : c.Parent.Handle;
            c.Parent = p;
            return old;
        }

        /// <summary>
        /// The names of the installed font families.
        /// </summary>
        public static List<string> GetFonts()
        {
            List<string> names = new List<string>();
            foreach (FontFamily family in FontFamily.Families)
            {
                names.Add(family.Name);
            }
            return names;
        }
    }
}
