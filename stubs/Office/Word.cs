// Stand-in for Office's Word interop (not Word): see Core.cs.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
	public enum WdExportFormat
	{
		wdExportFormatPDF
	}

	public enum WdExportOptimizeFor
	{
		wdExportOptimizeForOnScreen
	}

	public enum WdExportRange
	{
		wdExportAllDocument
	}

	public enum WdExportItem
	{
		wdExportDocumentWithMarkup
	}

	public enum WdExportCreateBookmarks
	{
		wdExportCreateNoBookmarks
	}

	public enum WdSaveOptions
	{
		wdDoNotSaveChanges
	}

	public class ApplicationClass
	{
		public string Version => "16.0";

		public bool Visible { get; set; }

		public Documents Documents { get; } = new Documents();

		public Windows Windows => Documents.Windows;

		public Windows ProtectedViewWindows => new Windows(0);

		/// <summary>
		/// Does nothing and closes no open documents, unlike Word's Quit.
		/// </summary>
		public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
		}
	}

	public class Documents : OpenFiles
	{
		public _Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
		{
			return new _Document(this, FileName);
		}
	}

	public class _Document : OpenFile
	{
		internal _Document(OpenFiles files, object fileName) : base(files, fileName)
		{
		}

		/// <summary>
		/// Ignores all but OutputFileName and writes an empty one-page PDF, unlike Word, which
		/// exports the document's content.
		/// </summary>
		public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport, WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps, bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags, bool BitmapMissingFonts, bool UseISO19005_1, ref object FixedFormatExtClassPtr)
		{
			WritePdf(OutputFileName);
		}

		public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
		{
			Remove();
		}
	}
}
