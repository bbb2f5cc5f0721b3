/*
 * Command-line driver that checks its arguments and creates one native converter. It then either
 * prints the three application versions or runs one conversion and reports its result, and finally
 * destroys the converter.
 */
using System;

/// <summary>
/// Does the native caller's part: creates a converter, runs one call on it and destroys it.
/// </summary>
internal static class Program
{
	private static unsafe int Main(string[] args)
	{
		// Accepts only "versions" alone, or word, excel or powerpoint followed by an input and an
		// output path; anything else exits with 2 before any converter exists.
		if (!(args.Length == 1 && args[0] == "versions") && !(args.Length == 3 && (args[0] == "word" || args[0] == "excel" || args[0] == "powerpoint")))
		{
			Console.Error.WriteLine("usage: Example word|excel|powerpoint <input> <output.pdf>\n       Example versions");
			return 2;
		}
		var t = (CInnerConvertPDF*)Module1.createConvertPDFInstance();
		if (args[0] == "versions")
		{
			// Each 64-byte stack buffer must hold its version string plus the terminating NUL.
			var word = stackalloc sbyte[64];
			var excel = stackalloc sbyte[64];
			var powerPoint = stackalloc sbyte[64];
			Module1.GetWordVersionSafe(t, word);
			Module1.GetExcelVersionSafe(t, excel);
			Module1.GetPowerPointVersionSafe(t, powerPoint);
			Console.WriteLine("Word: " + new string(word));
			Console.WriteLine("Excel: " + new string(excel));
			Console.WriteLine("PowerPoint: " + new string(powerPoint));
		}
		else
		{
			int result;
			switch (args[0])
			{
				case "word":
					result = Module1.ConvertWordToPdf(t, args[1], args[2]);
					break;
				case "excel":
					result = Module1.ConvertExcelToPdf(t, args[1], args[2]);
					break;
				// Only "powerpoint" reaches here, because the argument check admits no other
				// command.
				default:
					result = Module1.ConvertPowerPointToPdf(t, args[1], args[2]);
					break;
			}
			Console.WriteLine("Result: " + result);
			if (result != 1)
			{
				// A result other than 1 prints the converter's last message, read as a
				// NUL-terminated byte string at offset 12.
				Console.WriteLine("Message: " + new string((sbyte*)((byte*)t + 12)));
			}
		}
		// Runs on both paths, and the exit code is 0 whatever the conversion result.
		Module1.DestroyInnerConvertPdf(t);
		return 0;
	}
}
