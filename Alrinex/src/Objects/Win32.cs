// Win32 GDI の代替（マネージコード）。Mono 上では gdi32.dll が無いため、GDI オブジェクトは
// 管理表のハンドルとして扱い、HDC は Graphics.GetHdc() の値から Graphics.FromHdc で描画先に戻す。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Alrinex.Objects
{
    /// <summary>
    /// Win32 の構造体と GDI 関数（マネージ実装）
    /// </summary>
    internal static class Win32
    {
        /// <summary>座標</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
            public POINT(int x, int y) { this.x = x; this.y = y; }
        }

        /// <summary>矩形</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
            public RECT(int left, int top, int right, int bottom) { this.left = left; this.top = top; this.right = right; this.bottom = bottom; }
        }

        /// <summary>
        /// GDI 関数。オブジェクト（フォント等）はハンドル表で管理する。
        /// </summary>
        public static class GDI
        {
            /// <summary>
            /// Maps each issued handle to the object it stands for, such as a font.
            /// </summary>
            private static readonly Dictionary<IntPtr, object> s_tableObject = new Dictionary<IntPtr, object>();
            /// <summary>
            /// Maps each HDC to the handle last selected into it. It is guarded by the
            /// s_tableObject lock, not its own.
            /// </summary>
            private static readonly Dictionary<IntPtr, IntPtr> s_tableSelected = new Dictionary<IntPtr, IntPtr>();
            /// <summary>
            /// Caches the Graphics made from each HDC until the next application idle.
            /// </summary>
            private static readonly Dictionary<IntPtr, Graphics> s_tableDC = new Dictionary<IntPtr, Graphics>();
            /// <summary>
            /// Handles are issued by pre-increment, so the first is 0x1001. None is ever zero or
            /// reused, which leaves IntPtr.Zero free to mean no previous selection.
            /// </summary>
            private static long s_nNextHandle = 0x1000;
            private static bool s_bIdleHooked = false;

            /// <summary>オブジェクトを表に登録してハンドルを返す。</summary>
            internal static IntPtr AddObject(object obj)
            {
                lock (s_tableObject)
                {
                    IntPtr h = new IntPtr(++s_nNextHandle);
                    s_tableObject[h] = obj;
                    return h;
                }
            }

            /// <summary>ハンドルのオブジェクト（無ければ null）。</summary>
            internal static object GetObject(IntPtr hObject)
            {
                lock (s_tableObject)
                {
                    object obj;
                    return s_tableObject.TryGetValue(hObject, out obj) ? obj : null;
                }
            }

            /// <summary>DC にオブジェクトを選択し、前に選択されていたハンドルを返す。</summary>
            public static IntPtr SelectObject(IntPtr hdc, IntPtr hObject)
            {
                lock (s_tableObject)
                {
                    IntPtr hOld;
                    // The first selection on a DC returns IntPtr.Zero. The handle is recorded
                    // without checking that it exists in the object table.
                    if (!s_tableSelected.TryGetValue(hdc, out hOld))
                        hOld = IntPtr.Zero;
                    s_tableSelected[hdc] = hObject;
                    return hOld;
                }
            }

            /// <summary>オブジェクトを削除（破棄）する。</summary>
            public static bool DeleteObject(IntPtr hObject)
            {
                // The entry is removed under the lock but disposed outside it. An unknown or
                // already deleted handle returns false.
                object obj;
                lock (s_tableObject)
                {
                    if (!s_tableObject.TryGetValue(hObject, out obj))
                        return false;
                    s_tableObject.Remove(hObject);
                }
                if (obj is IDisposable)
                    ((IDisposable)obj).Dispose();
                return true;
            }

            /// <summary>DC の 1 ピクセル（デバイス座標）を COLORREF(0x00BBGGRR) の色で塗る。</summary>
            public static int SetPixel(IntPtr hdc, int x, int y, int crColor)
            {
                Graphics g = GetDCGraphics(hdc);
                if (g == null)
                    return -1;
                // COLORREF keeps red in the low byte, so 0x0000FF paints pure red and 0xFF0000
                // pure blue, always fully opaque. The call returns -1 when no Graphics can be made
                // for the HDC.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(crColor & 0xFF, (crColor >> 8) & 0xFF, (crColor >> 16) & 0xFF)))
                {
                    g.FillRectangle(brush, x, y, 1, 1);
                }
                return crColor;
            }

            /// <summary>
            /// HDC に描く Graphics（恒等変換・ピクセル単位）。同じ描画処理の間は使い回し、
            /// アプリケーションがアイドルになったら破棄する。
            /// </summary>
            private static Graphics GetDCGraphics(IntPtr hdc)
            {
                lock (s_tableDC)
                {
                    Graphics g;
                    // Repeated drawing calls on the same HDC reuse one Graphics until the next
                    // idle.
                    if (s_tableDC.TryGetValue(hdc, out g))
                        return g;
                    try
                    {
                        // If FromHdc throws, nothing is cached and null is returned, so a later
                        // call tries again.
                        g = Graphics.FromHdc(hdc);
                        g.PageUnit = GraphicsUnit.Pixel;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                    s_tableDC[hdc] = g;
                    // The idle handler is attached only once. After that, every idle disposes all
                    // cached Graphics.
                    if (!s_bIdleHooked)
                    {
                        s_bIdleHooked = true;
                        Application.Idle += delegate { ReleaseDCGraphics(); };
                    }
                    return g;
                }
            }

            /// <summary>HDC から作った Graphics をすべて破棄する。</summary>
            private static void ReleaseDCGraphics()
            {
                lock (s_tableDC)
                {
                    // Each cached Graphics is disposed and then forgotten. Selections are cleared
                    // as well, so the next SelectObject on any DC returns IntPtr.Zero. The two
                    // locks are taken one after the other, never nested.
                    foreach (Graphics g in s_tableDC.Values)
                        g.Dispose();
                    s_tableDC.Clear();
                }
                lock (s_tableObject)
                {
                    s_tableSelected.Clear();
                }
            }
        }
    }
}
