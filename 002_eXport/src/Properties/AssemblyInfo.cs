using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyProduct("eXport")]
[assembly: AssemblyTitle("eXport")]
[assembly: AssemblyVersion("1.0.0.0")]

// The tests drive the main window and its internal settings and strings.
[assembly: InternalsVisibleTo("eXport.Tests")]
