using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Security.Permissions;

namespace allatro.powershell.sample
{
    #region Cmdlets

    // You identify a class as being a cmdlet by applying the CmdletAttribute. This
    // attribute requires that a verb and a noun are specified. Windows PowerShell
    // defines a standard set of verbs that encourage consistency across cmdlet
    // naming conventions. Windows PowerShell also provides common nouns that you
    // should use wherever applicable rather than defining your own.
    //
    // Verbs are defined in the System.Management.Automation.VerbsCommon class
    // and related *Verb classes. See the .NET Framework SDK documentation for
    // the complete list of verbs.

    [Cmdlet(VerbsCommon.Get, "ValTest", DefaultParameterSetName = "TestId")]
    public class GetValTest : PSCmdlet
    {
        /// <summary>
        ///  The TestId parameter selects the results that are returned.
        /// </summary>
        private int[] testIds;

        /// <summary>
        /// Binding by property name lets piped objects with a TestId property supply the ids, and
        /// ValidateNotNullOrEmpty rejects a null or empty array before ProcessRecord runs.
        /// </summary>
        [Parameter(ParameterSetName = "TestId", Position = 0,
            Mandatory = true,
            ValueFromPipeline = true,
            ValueFromPipelineByPropertyName = true, HelpMessage = "The TestId controls the result that is returned from this cmdlet.")]
        [ValidateNotNullOrEmpty]
        public int[] TestId
        {
            get
            {
                return testIds;
            }

            set
            {
                testIds = value;
            }
        }

        /// <summary>
        /// ProcessRecord method will get the results for the requested test ids.
        /// </summary>
        protected override void ProcessRecord()
        {
            this.WriteDebug("Processing the cmdlet");

            // Call the helper method that gets the results for the test ids.
            List<string> output;
            switch (this.ParameterSetName)
            {
                case "TestId":
                    // The helper reads only the ids bound for this record, so with pipeline input
                    // each ProcessRecord call returns only that record's results.
                    output = this.GetResultsForTestId();
                    break;
                // Only reached if another parameter set is declared without a matching case; the
                // terminating error stops the whole pipeline, not just this record.
                default:
                    this.ThrowTerminatingError(new ErrorRecord(new ArgumentException("Bad ParameterSetName"), "UnableToAccessCmdLet", ErrorCategory.InvalidOperation, null));
                    return;
            }

            // Write out the data that was returned from the call to GetResultsForTestId.
            this.WriteDebug("Outputting the result objects.");
            // Each word is written as a separate string, so the input 1, 2 gives four objects:
            // Apple, Bananna, Onion, Carrot.
            foreach (string item in output)
            {
                WriteObject(item);
            }
        }

        /// <summary>
        /// A LinkDemand is checked against the immediate caller when this method is bound; here
        /// that caller is ProcessRecord in the same assembly.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        private List<string> GetResultsForTestId()
        {
            List<string> retVal = new List<string>();

            // Ids are handled in input order and each recognised id adds its two words, so a
            // repeated id repeats its words and an unrecognised id adds nothing without raising an
            // error.
            foreach (int item in testIds)
            {
                switch(item)
                {
                    case 1:
                        retVal.Add("Apple");
                        retVal.Add("Bananna");
                        break;
                    case 2:
                        retVal.Add("Onion");
                        retVal.Add("Carrot");
                        break;
                }
            }

            return retVal;
        }
    }

    #endregion Cmdlets

    /// <summary>
    /// <para>
    /// The snapin that registers the cmdlets of this assembly.
    /// </para>
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class GetValTestCmdlet : PSSnapIn
    {
        /// <summary>
        /// Create an instance of the GetValTestCmdlet class.
        /// </summary>
        public GetValTestCmdlet()
            : base()
        {
        }

        /// <summary>
        /// Get the name of the snapin.This will be used at runtime to identify a the snapin.
        /// </summary>
        public override string Name
        {
            get
            {
                // The runtime uses this name to identify the snapin when it is added, so changing
                // it changes the name users must load.
                return "GetValTestCmdLets";
            }
        }

        /// <summary>
        /// Get the name of the snapin vendor.
        /// </summary>
        public override string Vendor
        {
            get
            {
                return "G2, Inc.";
            }
        }

        /// <summary>
        /// Gets the description of this snapin.
        /// </summary>
        public override string Description
        {
            get
            {
                return "A cmdlet for use in NIST SCAP Validation Testing";
            }
        }
    }
}
