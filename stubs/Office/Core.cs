// Stand-in for Office's interop assemblies, not Office: only the types and members that Module1
// calls. Office and COM cannot be had here; each application poses as version 16.0, opens files
// that exist, counts its open documents as its windows, and exports a minimal one-page PDF.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Core
{
	public enum MsoTriState
	{
		msoFalse,
		msoCTrue
	}

	/// <summary>
	/// A window collection of an application, of which only the count is read.
	/// </summary>
	public class Windows
	{
		internal Windows(int count)
		{
			Count = count;
		}

		public int Count { get; }
	}

	/// <summary>
	/// The documents an application has open; each open document counts as one window.
	/// </summary>
	public class OpenFiles
	{
		internal readonly List<OpenFile> Items = new List<OpenFile>();

		internal Windows Windows => new Windows(Items.Count);
	}

	/// <summary>
	/// An open document, workbook or presentation.
	/// </summary>
	public class OpenFile
	{
		private readonly OpenFiles files;

		/// <summary>
		/// Fails as Office does, with a COMException naming the file, when the file does not exist.
		/// </summary>
		internal OpenFile(OpenFiles files, object fileName)
		{
			var path = (string)fileName;
			if (!File.Exists(path))
			{
				throw new COMException("The file could not be found: " + path);
			}
			this.files = files;
			files.Items.Add(this);
		}

		internal void Remove()
		{
			files.Items.Remove(this);
		}

		/// <summary>
		/// Writes an empty one-page PDF at path.
		/// </summary>
		internal static void WritePdf(object path)
		{
			var objects = new[]
			{
				"<< /Type /Catalog /Pages 2 0 R >>",
				"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
				"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>"
			};
			var pdf = new StringBuilder("%PDF-1.4\n");
			var offsets = new List<int>();
			for (var i = 0; i < objects.Length; i++)
			{
				offsets.Add(pdf.Length);
				pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
			}
			var xref = pdf.Length;
			pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
			foreach (var offset in offsets)
			{
				pdf.Append($"{offset:D10} 00000 n \n");
			}
			pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
			File.WriteAllText((string)path, pdf.ToString(), Encoding.ASCII);
		}
	}
}
