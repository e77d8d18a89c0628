using System.Runtime.CompilerServices;

// The tests drive the presenters and persistency helpers, which are internal.
[assembly: InternalsVisibleTo("FileServerFrontEnd.Tests")]
