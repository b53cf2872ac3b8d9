/*
 * Maps the three font families that PDFsharp asks for to TrueType file names and reads those files
 * from the Windows font folder. ResolveTypeface chooses a face name, and GetFont later receives
 * that name and adds ".ttf" to it.
 */
using PdfSharp.Fonts;
using System;
using System.IO;

namespace FinanzApp
{
    /// <summary>
    /// Findet die Schriften des PDF Exports (Arial, Calibri, Courier New) im Windows Schriftordner
    /// </summary>
    internal class PDFFontResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string file;
            string bold;
            switch (familyName.ToLower())
            {
                case "arial": file = "arial"; bold = "arialbd"; break;
                case "calibri": file = "calibri"; bold = "calibrib"; break;
                case "courier new": file = "cour"; bold = "courbd"; break;
                // Any other family gets null instead of a face.
                default: return null;
            }
            if (isBold)
            {
                // bold italic: bold font, italic simulated
                return new FontResolverInfo(bold, false, isItalic);
            }
            if (isItalic)
            {
                // A regular italic face adds "i" to the file name, e.g. "arial" becomes "ariali"
                // and is read from ariali.ttf.
                return new FontResolverInfo(file + "i");
            }
            return new FontResolverInfo(file);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), faceName + ".ttf"));
        }
    }
}
