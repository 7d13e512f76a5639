using System.Reflection;

[assembly: AssemblyTitle("Pridevex PC Controller")]
[assembly: AssemblyCompany("Pridevex")]
[assembly: AssemblyProduct("Pridevex PC Controller")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("PCController.Tests")]
