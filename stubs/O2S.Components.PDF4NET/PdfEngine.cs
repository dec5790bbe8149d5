// Stand-in for the O2S PDF4NET library, written from the project's callers: the shared PDF file
// work of the stand-in (open, save, fonts), handed on to PDFsharp. Used by PDFView4NET and
// PDFRender4NET stand-ins too.
using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace O2S.Components.PDF4NET
{
    /// <summary>
    /// Opens, creates and saves PDFsharp documents from bytes, streams or paths. Before opening or
    /// creating, it registers FontSetup once as PDFsharp's global font resolver, unless another
    /// resolver is already set. ToBytes saves the document and opens the written bytes again
    /// through the ref parameter, so the caller's variable then refers to the reopened copy.
    /// FontSetup sorts a requested family into a sans, serif or mono group plus a bold/italic style
    /// index. It then finds a TrueType file by name in the system font folders, scanning them once
    /// and caching what it finds.
    /// </summary>
    internal static class PdfEngine
    {
        /// <summary>The whole content of a stream from its start (a PDF is read as a whole file).</summary>
        internal static byte[] ReadAll(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            MemoryStream memory = stream as MemoryStream;
            if (memory != null)
                return memory.ToArray();
            if (stream.CanSeek)
                stream.Position = 0;
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        internal static PdfDocument Open(byte[] data)
        {
            FontSetup.Ensure();
            return PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Modify);
        }

        internal static PdfDocument OpenForImport(byte[] data)
        {
            FontSetup.Ensure();
            return PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Import);
        }

        internal static PdfDocument Open(string path)
        {
            return Open(File.ReadAllBytes(path));
        }

        internal static PdfDocument Create()
        {
            FontSetup.Ensure();
            return new PdfDocument();
        }

        /// <summary>
        /// The document's bytes as a PDF file. PDFsharp writes a document only once, so the
        /// document is opened again from what was written, to be changed and saved again.
        /// </summary>
        internal static byte[] ToBytes(ref PdfDocument document)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                document.Save(memory, false);
                byte[] data = memory.ToArray();
                document = Open(data);
                return data;
            }
        }

        internal static void Save(ref PdfDocument document, Stream stream)
        {
            byte[] data = ToBytes(ref document);
            stream.Write(data, 0, data.Length);
        }

        internal static void Save(ref PdfDocument document, string path)
        {
            File.WriteAllBytes(path, ToBytes(ref document));
        }

        internal static PdfItem Resolve(PdfItem item)
        {
            PdfSharp.Pdf.Advanced.PdfReference reference = item as PdfSharp.Pdf.Advanced.PdfReference;
            return reference != null ? reference.Value : item;
        }
    }

    /// <summary>
    /// Finds TrueType files for the standard faces the callers name (Helvetica, Times) and for
    /// any other face a form field names: the Windows fonts first, then the fonts of the system.
    /// </summary>
    internal sealed class FontSetup : IFontResolver
    {
        private static readonly object Sync = new object();
        private static bool done;

        private static readonly string[][] SansFiles =
        {
            new[] { "arial.ttf", "LiberationSans-Regular.ttf", "DejaVuSans.ttf" },
            new[] { "arialbd.ttf", "LiberationSans-Bold.ttf", "DejaVuSans-Bold.ttf" },
            new[] { "ariali.ttf", "LiberationSans-Italic.ttf", "DejaVuSans-Oblique.ttf" },
            new[] { "arialbi.ttf", "LiberationSans-BoldItalic.ttf", "DejaVuSans-BoldOblique.ttf" },
        };

        private static readonly string[][] SerifFiles =
        {
            new[] { "times.ttf", "LiberationSerif-Regular.ttf", "DejaVuSerif.ttf" },
            new[] { "timesbd.ttf", "LiberationSerif-Bold.ttf", "DejaVuSerif-Bold.ttf" },
            new[] { "timesi.ttf", "LiberationSerif-Italic.ttf", "DejaVuSerif-Italic.ttf" },
            new[] { "timesbi.ttf", "LiberationSerif-BoldItalic.ttf", "DejaVuSerif-BoldItalic.ttf" },
        };

        private static readonly string[][] MonoFiles =
        {
            new[] { "cour.ttf", "LiberationMono-Regular.ttf", "DejaVuSansMono.ttf" },
            new[] { "courbd.ttf", "LiberationMono-Bold.ttf", "DejaVuSansMono-Bold.ttf" },
            new[] { "couri.ttf", "LiberationMono-Italic.ttf", "DejaVuSansMono-Oblique.ttf" },
            new[] { "courbi.ttf", "LiberationMono-BoldItalic.ttf", "DejaVuSansMono-BoldOblique.ttf" },
        };

        private static Dictionary<string, string> fontFiles;

        internal static void Ensure()
        {
            lock (Sync)
            {
                if (done)
                    return;
                done = true;
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new FontSetup();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string family = (familyName ?? string.Empty).ToLowerInvariant();
            string group = family.Contains("times") || family.Contains("serif") && !family.Contains("sans") ? "serif"
                : family.Contains("cour") || family.Contains("mono") ? "mono" : "sans";
            int style = (isBold ? 1 : 0) + (isItalic ? 2 : 0);
            return new FontResolverInfo(group + "#" + style);
        }

        public byte[] GetFont(string faceName)
        {
            string[] parts = faceName.Split('#');
            int style = int.Parse(parts[1]);
            string[][] table = parts[0] == "serif" ? SerifFiles : parts[0] == "mono" ? MonoFiles : SansFiles;
            string path = FindFile(table[style]) ?? FindFile(table[0]) ?? FindFile(SansFiles[style]) ?? FindFile(SansFiles[0]);
            if (path == null)
                throw new FileNotFoundException("No TrueType font found for " + faceName);
            return File.ReadAllBytes(path);
        }

        private static string FindFile(string[] names)
        {
            lock (Sync)
            {
                if (fontFiles == null)
                {
                    fontFiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string folder in new[] { Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "/usr/share/fonts", "/usr/local/share/fonts" })
                    {
                        if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                            continue;
                        try
                        {
                            foreach (string file in Directory.GetFiles(folder, "*.ttf", SearchOption.AllDirectories))
                            {
                                string name = Path.GetFileName(file);
                                if (!fontFiles.ContainsKey(name))
                                    fontFiles.Add(name, file);
                            }
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }
                }
            }
            foreach (string name in names)
            {
                string path;
                if (fontFiles.TryGetValue(name, out path))
                    return path;
            }
            return null;
        }
    }
}
