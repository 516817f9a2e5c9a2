using System.Runtime.CompilerServices;

// The tests drive the main window and its internal settings and strings.
[assembly: InternalsVisibleTo("eXport.Tests")]
