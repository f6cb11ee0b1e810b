// Stand-in for the Windows PowerShell snap-in base class, which PowerShell 7 does not ship.
// It holds only the members that GetValTestCmdlet overrides; nothing registers a snap-in here.
namespace System.Management.Automation
{
    public abstract class PSSnapIn
    {
        public abstract string Name { get; }

        public abstract string Vendor { get; }

        public abstract string Description { get; }
    }
}
