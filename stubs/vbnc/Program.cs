// Stand-in for vbnc, the VB.NET compiler that Mono's VBCodeProvider runs: compiles with Roslyn's VB compiler
// (NuGet Microsoft.CodeAnalysis.VisualBasic) and prints each error or warning as
// "file (line,column) : Error|Warning id: text", the line form Mono reads into CompilerResults.Errors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Text;
using Microsoft.CodeAnalysis.VisualBasic;

namespace Vbnc
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            bool failed = true;
            try
            {
                string sdk = RuntimeEnvironment.GetRuntimeDirectory();
                VisualBasicCommandLineArguments parsed = VisualBasicCommandLineParser.Default.Parse(args, Environment.CurrentDirectory, sdk, null);
                failed = Report(parsed.Errors) || Compile(parsed, sdk);
            }
            catch (Exception ex)
            {
                Console.WriteLine("(0,0) : Error VBNC0: " + Flatten(ex.GetType().Name + " " + ex.Message));
            }
            return failed ? 1 : 0;
        }

        private static bool Compile(VisualBasicCommandLineArguments parsed, string sdk)
        {
            List<SyntaxTree> trees = new List<SyntaxTree>();
            foreach (CommandLineSourceFile file in parsed.SourceFiles)
            {
                using (FileStream stream = File.OpenRead(file.Path))
                {
                    SourceText text = SourceText.From(stream, parsed.Encoding);
                    trees.Add(VisualBasicSyntaxTree.ParseText(text, parsed.ParseOptions, file.Path));
                }
            }

            // Bare names such as "System.dll" are looked up in the current directory, Mono's framework
            // directory, its Facades and the GAC, as the assemblies Mono's own programs run against.
            List<string> dirs = new List<string>(parsed.ReferencePaths);
            dirs.Add(Path.Combine(sdk, "Facades"));
            ReferenceResolver resolver = new ReferenceResolver(parsed.BaseDirectory, dirs);
            List<MetadataReference> references = new List<MetadataReference>();
            bool unresolved = false;
            foreach (MetadataReference reference in parsed.ResolveMetadataReferences(resolver))
            {
                if (reference is UnresolvedMetadataReference missing)
                {
                    Console.WriteLine("(0,0) : Error BC2017: could not find library '{0}'", missing.Reference);
                    unresolved = true;
                }
                else
                {
                    references.Add(reference);
                }
            }
            if (unresolved)
            {
                return true;
            }

            string outputName = parsed.OutputFileName ?? Path.GetFileNameWithoutExtension(parsed.SourceFiles[0].Path) + ".dll";
            string outputPath = Path.Combine(parsed.OutputDirectory, outputName);
            VisualBasicCompilation compilation = VisualBasicCompilation.Create(
                parsed.CompilationName ?? Path.GetFileNameWithoutExtension(outputName),
                trees, references, parsed.CompilationOptions.WithMetadataReferenceResolver(resolver));

            Microsoft.CodeAnalysis.Emit.EmitResult result;
            using (FileStream peStream = File.Create(outputPath))
            using (Stream pdbStream = parsed.EmitPdb ? File.Create(Path.ChangeExtension(outputPath, ".pdb")) : null)
            {
                result = compilation.Emit(peStream, pdbStream, manifestResources: parsed.ManifestResources, options: parsed.EmitOptions);
            }
            if (!result.Success)
            {
                File.Delete(outputPath);
            }
            return Report(result.Diagnostics) || !result.Success;
        }

        // Prints the errors and warnings; true when one is an error.
        private static bool Report(IEnumerable<Diagnostic> diagnostics)
        {
            bool error = false;
            foreach (Diagnostic d in diagnostics)
            {
                if (d.Severity == DiagnosticSeverity.Error || (d.Severity == DiagnosticSeverity.Warning && !d.IsSuppressed))
                {
                    Print(d);
                    error |= d.Severity == DiagnosticSeverity.Error;
                }
            }
            return error;
        }

        // Mono takes "file (line,column) : Error|Warning id: text" apart with one pattern: the level must be
        // written "Error" or "Warning", a line without "(line)" is not read, and the id ends at the last ": ".
        private static void Print(Diagnostic d)
        {
            string where = "";
            int line = 0;
            int column = 0;
            if (d.Location.IsInSource)
            {
                FileLinePositionSpan span = d.Location.GetLineSpan();
                where = span.Path + " ";
                line = span.StartLinePosition.Line + 1;
                column = span.StartLinePosition.Character + 1;
            }
            string level = d.Severity == DiagnosticSeverity.Error ? "Error" : "Warning";
            string text = Flatten(d.GetMessage()).Replace(": ", " - ");
            Console.WriteLine("{0}({1},{2}) : {3} {4}: {5}", where, line, column, level, d.Id, text);
        }

        private static string Flatten(string text)
        {
            return text.Replace("\r", " ").Replace("\n", " ");
        }
    }

    internal sealed class ReferenceResolver : MetadataReferenceResolver
    {
        private readonly string baseDirectory;
        private readonly List<string> directories;

        public ReferenceResolver(string baseDirectory, List<string> directories)
        {
            this.baseDirectory = baseDirectory;
            this.directories = directories;
        }

        public override System.Collections.Immutable.ImmutableArray<PortableExecutableReference> ResolveReference(string reference, string baseFilePath, MetadataReferenceProperties properties)
        {
            string path = Find(reference);
            if (path == null)
            {
                return System.Collections.Immutable.ImmutableArray<PortableExecutableReference>.Empty;
            }
            return System.Collections.Immutable.ImmutableArray.Create(MetadataReference.CreateFromFile(path, properties));
        }

        private string Find(string reference)
        {
            if (Path.IsPathRooted(reference))
            {
                return File.Exists(reference) ? reference : null;
            }
            foreach (string dir in new[] { baseDirectory }.Concat(directories))
            {
                string candidate = Path.Combine(dir, reference);
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }
            // The GAC keeps each assembly as gac/<name>/<version>__<key>/<name>.dll.
            string name = Path.GetFileNameWithoutExtension(reference);
            string gac = Path.Combine(Path.GetDirectoryName(RuntimeEnvironment.GetRuntimeDirectory().TrimEnd('/')), "gac", name);
            if (Directory.Exists(gac))
            {
                return Directory.GetDirectories(gac).OrderByDescending(d => new Version(Path.GetFileName(d).Split('_')[0]))
                    .Select(d => Path.Combine(d, Path.GetFileName(reference))).FirstOrDefault(File.Exists);
            }
            return null;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return baseDirectory.GetHashCode();
        }
    }
}
