// Stand-in for Mono's Visual Basic compiler `vbnc`, as Mono's VBCodeProvider runs it; the Roslyn Visual Basic compiler does the compiling.
namespace Vbnc
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text;
	using Microsoft.CodeAnalysis;
	using Microsoft.CodeAnalysis.VisualBasic;

	/// <summary>
	/// Takes the command line that Mono's VBCodeProvider passes
	/// (/quiet /target:library|exe [/warnaserror] /out:FILE /r:REF... SOURCE...),
	/// compiles the sources and writes the assembly. Each diagnostic goes to standard output on one line,
	/// "FILE (LINE,COLUMN) : Error BC30451: message", the form VBCodeProvider parses.
	/// Exit code: 0 compiled, 1 compile errors, 2 bad command line or compiler failure.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Assemblies every compilation references, as a compiler's default response file gives them.
		/// </summary>
		private static readonly string[] DefaultReferences = { "mscorlib.dll", "System.dll", "System.Core.dll" };

		public static int Main(string[] args)
		{
			try
			{
				return Compile(args, Console.Out);
			}
			catch (Exception ex)
			{
				Console.Out.WriteLine("vbnc: " + ex.Message);
				return 2;
			}
		}

		/// <summary>
		/// Compiles as the command line says and writes the diagnostics to output.
		/// </summary>
		public static int Compile(string[] args, TextWriter output)
		{
			OutputKind kind = OutputKind.ConsoleApplication;
			bool warningsAsErrors = false;
			string outFile = null;
			List<string> references = new List<string>(DefaultReferences);
			List<string> sources = new List<string>();

			foreach (string arg in args)
			{
				if (arg.StartsWith("/", StringComparison.Ordinal) && !File.Exists(arg))
				{
					int colon = arg.IndexOf(':');
					string name = (colon < 0 ? arg.Substring(1) : arg.Substring(1, colon - 1)).ToLowerInvariant();
					string value = colon < 0 ? null : arg.Substring(colon + 1).Trim('"');
					switch (name)
					{
						case "quiet":
						case "nologo":
							break;
						case "target":
						case "t":
							kind = value == "library" ? OutputKind.DynamicallyLinkedLibrary
								: value == "winexe" ? OutputKind.WindowsApplication
								: value == "module" ? OutputKind.NetModule
								: OutputKind.ConsoleApplication;
							break;
						case "warnaserror":
						case "warnaserror+":
							warningsAsErrors = true;
							break;
						case "out":
							outFile = value;
							break;
						case "r":
						case "reference":
							references.AddRange(value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim('"')));
							break;
						default:
							throw new ArgumentException("unsupported option " + arg);
					}
				}
				else
				{
					sources.Add(arg);
				}
			}

			if (sources.Count == 0)
			{
				throw new ArgumentException("no source files");
			}

			if (outFile == null)
			{
				outFile = Path.ChangeExtension(sources[0], kind == OutputKind.DynamicallyLinkedLibrary ? ".dll" : ".exe");
			}

			List<SyntaxTree> trees = sources.Select(s => VisualBasicSyntaxTree.ParseText(File.ReadAllText(s), path: s, encoding: Encoding.UTF8)).ToList();
			List<MetadataReference> metadata = references.Select(ResolveReference).Distinct(StringComparer.OrdinalIgnoreCase)
				.Select(path => (MetadataReference)MetadataReference.CreateFromFile(path)).ToList();

			VisualBasicCompilationOptions options = new VisualBasicCompilationOptions(kind)
				.WithGeneralDiagnosticOption(warningsAsErrors ? ReportDiagnostic.Error : ReportDiagnostic.Default);
			VisualBasicCompilation compilation = VisualBasicCompilation.Create(
				Path.GetFileNameWithoutExtension(outFile), trees, metadata, options);

			Microsoft.CodeAnalysis.Emit.EmitResult result;
			using (MemoryStream stream = new MemoryStream())
			{
				result = compilation.Emit(stream);
				if (result.Success)
				{
					File.WriteAllBytes(outFile, stream.ToArray());
				}
			}

			// Errors first, so that the first diagnostic the caller reads is an error.
			foreach (Diagnostic diagnostic in result.Diagnostics
				.Where(d => d.Severity == DiagnosticSeverity.Error || d.Severity == DiagnosticSeverity.Warning)
				.OrderBy(d => d.Severity == DiagnosticSeverity.Error ? 0 : 1))
			{
				output.WriteLine(Format(diagnostic));
			}

			return result.Success ? 0 : 1;
		}

		/// <summary>
		/// A reference given by name alone is taken from the directory of the running framework.
		/// </summary>
		private static string ResolveReference(string reference)
		{
			if (File.Exists(reference))
			{
				return Path.GetFullPath(reference);
			}

			string name = reference.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || reference.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
				? reference : reference + ".dll";
			string framework = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), name);
			if (File.Exists(framework))
			{
				return framework;
			}

			throw new FileNotFoundException("reference not found: " + reference);
		}

		/// <summary>
		/// One line per diagnostic. VBCodeProvider takes the error number up to the last ": " of the line,
		/// so the message has its line breaks and ": " replaced.
		/// </summary>
		private static string Format(Diagnostic diagnostic)
		{
			string message = diagnostic.GetMessage(System.Globalization.CultureInfo.InvariantCulture)
				.Replace("\r\n", " ").Replace('\n', ' ').Replace(": ", " - ");
			string level = diagnostic.Severity == DiagnosticSeverity.Error ? "Error" : "Warning";
			string location = string.Empty;
			if (diagnostic.Location.IsInSource)
			{
				FileLinePositionSpan span = diagnostic.Location.GetLineSpan();
				location = span.Path + " (" + (span.StartLinePosition.Line + 1) + "," + (span.StartLinePosition.Character + 1) + ") ";
			}

			return location + ": " + level + " " + diagnostic.Id + ": " + message;
		}
	}
}
