/*
 * Exercises Module1's converter entry points under xUnit: each test instance gets a fresh
 * converter and its own temporary folder, writes inputs there, makes one conversion or version
 * call, and checks the written file or the converter's raw fields. Dispose destroys the converter
 * and deletes the folder recursively, so no output outlives a test.
 */
using System;
using System.IO;
using Xunit;

/// <summary>
/// Runs each call as the native caller does: a converter from createConvertPDFInstance, one call on
/// it, then DestroyInnerConvertPdf. Under Mono every conversion writes its PDF and then fails at
/// Marshal.ReleaseComObject, which refuses the Office stand-in's objects, so these tests read the
/// PDF and the converter's fields rather than a result of 1.
/// </summary>
public unsafe class ConverterTests : IDisposable
{
	private readonly CInnerConvertPDF* t = (CInnerConvertPDF*)Module1.createConvertPDFInstance();

	/// <summary>
	/// A random name under the temp path keeps test instances from sharing input or output files.
	/// </summary>
	private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

	public void Dispose()
	{
		Module1.DestroyInnerConvertPdf(t);
		Directory.Delete(folder, true);
	}

	/// <summary>
	/// Any kind other than word or excel falls through to PowerPoint.
	/// </summary>
	private int Convert(string kind, string input, string output)
	{
		switch (kind)
		{
			case "word":
				return Module1.ConvertWordToPdf(t, input, output);
			case "excel":
				return Module1.ConvertExcelToPdf(t, input, output);
			default:
				return Module1.ConvertPowerPointToPdf(t, input, output);
		}
	}

	/// <summary>
	/// The input only has to exist; its text is never read as a document.
	/// </summary>
	private string MakeInput(string name)
	{
		var path = Path.Combine(folder, name);
		File.WriteAllText(path, "content");
		return path;
	}

	[Fact]
	public void CreatesAndDestroysAConverter()
	{
		Assert.Equal(0, Module1.fnConvertPDF());
		Assert.True(t != null);
		// Offset 524 is the stop request, which starts at zero.
		Assert.Equal(0, *(int*)((byte*)t + 524));
		Assert.Null(Module1.GetNativeErrorMessage((CrtImplementationDetails.NativeHandleSlot*)((byte*)t + 4)));
	}

	[Theory]
	[InlineData("word", "in.docx")]
	[InlineData("excel", "in.xlsx")]
	[InlineData("powerpoint", "in.pptx")]
	public void WritesThePdf(string kind, string name)
	{
		var output = Path.Combine(folder, "out.pdf");
		Convert(kind, MakeInput(name), output);
		Assert.StartsWith("%PDF-", File.ReadAllText(output));
	}

	[Fact]
	public void ExcelStopRequestReturnsBeforeTheExport()
	{
		var output = Path.Combine(folder, "out.pdf");
		*(int*)((byte*)t + 524) = 1;
		// With the stop request set, the Excel call returns -1 before exporting, so no PDF appears
		// and offset 528 is left at zero rather than marking a conversion in progress.
		Assert.Equal(-1, Module1.ConvertExcelToPdf(t, MakeInput("in.xlsx"), output));
		Assert.False(File.Exists(output));
		Assert.Equal(0, *(int*)((byte*)t + 528));
	}

	[Fact]
	public void VersionCallsFillTheBuffer()
	{
		var buffer = stackalloc sbyte[64];
		Module1.GetWordVersionSafe(t, buffer);
		Assert.Equal("16.0", new string(buffer));
		// Clearing the first byte between calls makes each assertion prove that its own call
		// filled the buffer.
		buffer[0] = 0;
		Module1.GetExcelVersionSafe(t, buffer);
		Assert.Equal("16.0", new string(buffer));
		buffer[0] = 0;
		Module1.GetPowerPointVersionSafe(t, buffer);
		Assert.Equal("16.0", new string(buffer));
	}

	[Theory]
	[InlineData("word")]
	[InlineData("excel")]
	[InlineData("powerpoint")]
	public void MissingInputStoresTheMessage(string kind)
	{
		var input = Path.Combine(folder, "missing");
		// A missing input returns 0, not -1; its message names the path and is kept both as chars
		// at offset 12 and behind the handle slot at offset 4, and the two must match.
		Assert.Equal(0, Convert(kind, input, Path.Combine(folder, "out.pdf")));
		var message = new string((sbyte*)((byte*)t + 12));
		Assert.Contains(input, message);
		Assert.Equal(message, Module1.GetNativeErrorMessage((CrtImplementationDetails.NativeHandleSlot*)((byte*)t + 4)));
	}
}
