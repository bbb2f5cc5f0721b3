// Stand-in for Office's PowerPoint interop (not PowerPoint): see Core.cs. It shows no slide shows.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
	public enum PpSaveAsFileType
	{
		ppSaveAsPDF
	}

	public class ApplicationClass
	{
		public string Version => "16.0";

		public Presentations Presentations { get; } = new Presentations();

		public Windows Windows => Presentations.Windows;

		public Windows ProtectedViewWindows => new Windows(0);

		public Windows SlideShowWindows => new Windows(0);

		public void Quit()
		{
		}
	}

	public class Presentations : OpenFiles
	{
		public _Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
		{
			return new _Presentation(this, FileName);
		}
	}

	public class _Presentation : OpenFile
	{
		internal _Presentation(OpenFiles files, object fileName) : base(files, fileName)
		{
		}

		/// <summary>
		/// Writes an empty one-page PDF whatever the arguments, unlike PowerPoint, which saves the
		/// presentation's slides.
		/// </summary>
		public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
		{
			WritePdf(FileName);
		}

		public void Close()
		{
			Remove();
		}
	}
}
