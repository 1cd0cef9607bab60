using System;
using System.Data;
using System.IO;
using Xunit;

namespace Common.Tests
{
    public class ExpressionTests
    {
        public ExpressionTests()
        {
            // Expression names its reference "system.dll"; Mono's compiler looks for it by that exact name
            // in the current folder, where Windows' file names ignore case.
            string folder = Path.Combine(Path.GetTempPath(), "ExpressionTests");
            Directory.CreateDirectory(folder);
            string reference = Path.Combine(folder, "system.dll");
            try
            {
                if (!File.Exists(reference)) File.Copy(typeof(Uri).Assembly.Location, reference);
            }
            catch (IOException) when (File.Exists(reference))
            {
                // another test run copied it first
            }
            Directory.SetCurrentDirectory(folder);
        }

        [Fact]
        public void Evaluate_ComputesArithmetic()
        {
            Assert.Equal(7, Expression.Evaluate("1 + 2 * 3"));
        }

        [Fact]
        public void Evaluate_InvalidExpressionThrows()
        {
            Assert.Throws<InvalidExpressionException>(() => Expression.Evaluate("1 +"));
        }
    }
}
