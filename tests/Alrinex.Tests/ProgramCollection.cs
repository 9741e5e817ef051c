using Xunit;

namespace Alrinex.Tests
{
    /// <summary>
    /// Tests that open the main window share the program's static state, so they run one at a time.
    /// </summary>
    [CollectionDefinition("The program", DisableParallelization = true)]
    public class ProgramCollection
    {
    }
}
