// Replacement for the few iText 7 members that MainForm's PDF import calls. iText is not served
// here; these classes hand the real text extraction on to the PdfPig package.
using System;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace iText.Kernel.Pdf
{
    public class PdfReader : IDisposable
    {
        internal readonly string FileName;

        public PdfReader(string filename)
        {
            FileName = filename;
        }

        public void Dispose()
        {
        }
    }

    public class PdfDocument : IDisposable
    {
        private readonly UglyToad.PdfPig.PdfDocument document;

        public PdfDocument(PdfReader reader)
        {
            document = UglyToad.PdfPig.PdfDocument.Open(reader.FileName);
        }

        public int GetNumberOfPages()
        {
            return document.NumberOfPages;
        }

        public PdfPage GetPage(int pageNum)
        {
            return new PdfPage(document.GetPage(pageNum));
        }

        public void Dispose()
        {
            document.Dispose();
        }
    }

    public class PdfPage
    {
        internal readonly UglyToad.PdfPig.Content.Page Page;

        internal PdfPage(UglyToad.PdfPig.Content.Page page)
        {
            Page = page;
        }
    }
}

namespace iText.Kernel.Pdf.Canvas.Parser.Listener
{
    public class LocationTextExtractionStrategy
    {
    }
}

namespace iText.Kernel.Pdf.Canvas.Parser
{
    public static class PdfTextExtractor
    {
        /// <summary>
        /// This stub ignores the strategy argument and takes the text from PdfPig's content-order
        /// extractor, whereas iText builds the text through the strategy it is given.
        /// </summary>
        public static string GetTextFromPage(PdfPage page, Listener.LocationTextExtractionStrategy strategy)
        {
            return ContentOrderTextExtractor.GetText(page.Page);
        }
    }
}
