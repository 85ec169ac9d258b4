using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ZALTALIN.Tests")]
