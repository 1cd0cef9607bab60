/*
 * Evaluates a C# expression string at run time. It wraps the expression in a generated class whose
 * single method returns it, compiles that source in memory against System.dll only, and calls the
 * method through reflection.
 */
using System;
using System.Text;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Data;

namespace Common
{
    public static class Expression
    {
        public static object Evaluate(string sExpression)
        {
            CSharpCodeProvider cscp = new CSharpCodeProvider();

            CompilerParameters cp = new CompilerParameters();
            cp.ReferencedAssemblies.Add("system.dll");
            cp.CompilerOptions = "/t:library";
            cp.GenerateInMemory = true;

            StringBuilder sb = new StringBuilder("");
            sb.Append("using System;\n");
            sb.Append("namespace CSCodeEvaler{ \n");
            sb.Append("public class CSCodeEvaler{ \n");
            sb.Append("public object EvalCode(){\n");
            // The expression is inserted verbatim after return, so it must be a single C#
            // expression whose value converts to object. For example, "2 * (3 + 4)" returns a
            // boxed int 14.
            sb.Append("return " + sExpression + "; \n");
            sb.Append("} \n");
            sb.Append("} \n");
            sb.Append("}\n");

            CompilerResults cr = cscp.CompileAssemblyFromSource(cp, sb.ToString());
            if (cr.Errors.Count > 0)
            {
                // Only the first compiler error is reported, together with the original expression
                // text.
                throw new InvalidExpressionException(string.Format("Error ({0}) evaluating: {1}", cr.Errors[0].ErrorText, sExpression));
            }

            System.Reflection.Assembly a = cr.CompiledAssembly;
            object o = a.CreateInstance("CSCodeEvaler.CSCodeEvaler");

            Type t = o.GetType();
            MethodInfo mi = t.GetMethod("EvalCode");

            object s = mi.Invoke(o, null);
            return s;
        }
    }
}
