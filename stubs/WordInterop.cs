// Stand-in for the Microsoft Word automation types (Microsoft.Office.Interop.Word) that MainForm
// calls. Word is a host program and is not rebuilt here: creating ApplicationClass fails as it does
// on a machine without Word, so MainForm falls back to its own byte scan of the .doc file.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public interface Application
    {
        Documents Documents { get; }
        void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            // REGDB_E_CLASSNOTREG, as COM reports when Word is not installed.
            throw new COMException("Microsoft Word is not installed on this machine.", unchecked((int)0x80040154));
        }

        public Documents Documents => null;

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
        }
    }

    public interface Documents
    {
        Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
            ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
            ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform);
    }

    public interface Document
    {
        Range Content { get; }
        void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument);
    }

    public interface Range
    {
        string Text { get; }
    }
}
