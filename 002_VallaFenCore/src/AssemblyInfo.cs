using System.Reflection;

[assembly: AssemblyVersion("2.0.8783.17691")]
