/*
 * Hands out the program's named images: nine 16×16 images for object attributes and types, plus
 * collapse_bk and expand_bk at 8×8.
 */
using System.Drawing;

namespace Jalrelin.resources.Properties
{
    /// <summary>
    /// プログラムが使う画像。アイコン画像は同梱されないため、空白の画像を返します。
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Every property read calls this, so no Bitmap is cached or shared; each caller gets a
        /// separate instance that holds GDI+ resources until it is disposed.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        public static Bitmap ObjectFix { get { return Blank(16, 16); } }
        public static Bitmap ObjectPrint { get { return Blank(16, 16); } }
        public static Bitmap ObjectTransparent { get { return Blank(16, 16); } }
        public static Bitmap TypeCheckMark { get { return Blank(16, 16); } }
        public static Bitmap TypeImage { get { return Blank(16, 16); } }
        public static Bitmap TypeLabel { get { return Blank(16, 16); } }
        public static Bitmap TypeShape { get { return Blank(16, 16); } }
        public static Bitmap TypeTable { get { return Blank(16, 16); } }
        public static Bitmap TypeText { get { return Blank(16, 16); } }
        public static Bitmap collapse_bk { get { return Blank(8, 8); } }
        public static Bitmap expand_bk { get { return Blank(8, 8); } }
    }
}
