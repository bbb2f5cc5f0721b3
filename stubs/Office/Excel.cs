// Stand-in for Office's Excel interop (not Excel): see Core.cs.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlFixedFormatType
	{
		xlTypePDF
	}

	public enum XlFixedFormatQuality
	{
		xlQualityStandard
	}

	public class ApplicationClass
	{
		public string Version => "16.0";

		public bool Visible { get; set; }

		public Workbooks Workbooks { get; } = new Workbooks();

		public Windows Windows => Workbooks.Windows;

		public Windows ProtectedViewWindows => new Windows(0);

		/// <summary>
		/// Does nothing, unlike Excel's Quit.
		/// </summary>
		public void Quit()
		{
		}
	}

	public class Workbooks : OpenFiles
	{
		public Workbook Open(object Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			return new Workbook(this, Filename);
		}
	}

	public class _Workbook : OpenFile
	{
		internal _Workbook(OpenFiles files, object fileName) : base(files, fileName)
		{
		}

		/// <summary>
		/// Ignores every argument but Filename and writes an empty one-page PDF, unlike Excel,
		/// which exports the workbook's content.
		/// </summary>
		public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename, object Quality, object IncludeDocProperties, object IgnorePrintAreas, object From, object To, object OpenAfterPublish, object FixedFormatExtClassPtr)
		{
			WritePdf(Filename);
		}

		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			Remove();
		}
	}

	public class Workbook : _Workbook
	{
		internal Workbook(OpenFiles files, object fileName) : base(files, fileName)
		{
		}
	}
}
