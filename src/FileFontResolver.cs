/*
 * PDFsharp のフォント解決。フォント名は ./fonts/<フォルダ>/*.ttf のファイル名（拡張子なし）で、
 * Main が Program.FONT_LIST に入れ、同じ添字の Program.FONT_DIR_LIST にそのファイルのパスがある。
 */
using System;
using System.IO;
using PdfSharp.Fonts;

namespace tegami
{
    /// <summary>
    /// Finds a font by exact, case-sensitive name in Program.FONT_LIST and uses the index it finds
    /// to pick the file path in Program.FONT_DIR_LIST.
    /// </summary>
    class FileFontResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            // Bold and italic never affect the result. An unknown family returns null, and a known
            // one keeps its family name as the face name.
            if (Array.IndexOf(Program.FONT_LIST, familyName) < 0) return null;

            return new FontResolverInfo(familyName);
        }

        public byte[] GetFont(string faceName)
        {
            int inx = Array.IndexOf(Program.FONT_LIST, faceName);

            // Reads the whole file on every call. This class keeps no cache.
            return (inx < 0) ? null : File.ReadAllBytes(Program.FONT_DIR_LIST[inx]);
        }
    }
}
