// Stand-in for the CS-Script library (CSScriptLib), which no package feed serves here: only
// CSScript.Evaluator.LoadCode, the one call RALLARIO.SDK's Test makes. The framework's C# compiler
// (CodeDom) compiles the code in memory.
using System;
using System.CodeDom.Compiler;
using System.Linq;
using Microsoft.CSharp;

namespace CSScriptLib
{
    public static class CSScript
    {
        public static Evaluator Evaluator { get; } = new Evaluator();
    }

    public class Evaluator
    {
        /// <summary>
        /// Compiles the code and returns an instance of its first public class.
        /// </summary>
        public dynamic LoadCode(string code)
        {
            CompilerParameters parameters = new CompilerParameters { GenerateInMemory = true, GenerateExecutable = false };
            parameters.ReferencedAssemblies.Add("System.dll");
            parameters.ReferencedAssemblies.Add("System.Core.dll");
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, code);
                if (results.Errors.HasErrors)
                {
                    throw new ApplicationException(string.Join(Environment.NewLine, results.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString())));
                }
                Type type = results.CompiledAssembly.GetExportedTypes().First(t => t.IsClass);
                return Activator.CreateInstance(type);
            }
        }
    }
}
