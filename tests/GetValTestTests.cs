/*
 * xUnit tests drive the GetValTest cmdlet through a real PowerShell instance: Run loads the module
 * into a fresh runspace, runs a script, and returns output strings and error IDs for each test to
 * check.
 */
using System;
using System.IO;
using System.Linq;
using System.Management.Automation;
using Xunit;

namespace allatro.powershell.sample.Tests
{
    public class GetValTestTests
    {
        // Imports the built GetValTest.dll as a user does, then runs the script text.
        private static (string[] Output, string[] Errors) Run(string script)
        {
            using PowerShell ps = PowerShell.Create();
            ps.AddCommand("Import-Module").AddArgument(Path.Combine(AppContext.BaseDirectory, "GetValTest.dll")).Invoke();
            // Clearing drops Import-Module from the pipeline, so the next Invoke runs only the
            // script while the module stays loaded.
            ps.Commands.Clear();
            string[] output = ps.AddScript(script).Invoke().Select(o => o.ToString()).ToArray();
            return (output, ps.Streams.Error.Select(e => e.FullyQualifiedErrorId).ToArray());
        }

        [Fact]
        public void ByArgumentGivesWordsInInputOrder()
        {
            var result = Run("Get-ValTest -TestId 1,2,3,1");
            // Expects ID 1 to yield two words, ID 2 two more, ID 3 none, and a repeated ID to
            // repeat its words.
            Assert.Equal(new[] { "Apple", "Bananna", "Onion", "Carrot", "Apple", "Bananna" }, result.Output);
            Assert.Empty(result.Errors);
        }

        [Fact]
        public void FromPipelineByValueAndByPropertyName()
        {
            Assert.Equal(new[] { "Apple", "Bananna", "Onion", "Carrot" }, Run("1,2 | Get-ValTest").Output);
            Assert.Equal(new[] { "Onion", "Carrot" }, Run("[pscustomobject]@{TestId=2} | Get-ValTest").Output);
        }

        [Fact]
        public void EmptyTestIdIsRefusedByValidation()
        {
            var result = Run("Get-ValTest -TestId @()");
            Assert.Empty(result.Output);
            // Error IDs carry a trailing command name after the comma, so only the prefix is
            // matched.
            Assert.StartsWith("ParameterArgumentValidationError,", Assert.Single(result.Errors));
        }
    }
}
