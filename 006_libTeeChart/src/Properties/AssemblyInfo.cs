using System.Runtime.CompilerServices;

// GenerateAssemblyInfo is off for the whole repository, so the attributes are written here.
[assembly: InternalsVisibleTo("TimeChart.Data.Tests")]
