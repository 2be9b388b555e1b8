using WpfApp1;
using Xunit;

// DbManager shares one static connection: the tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WpfApp1.Tests
{
    /// <summary>
    /// Opens the board's database once for the run. On Linux the first-run check never finds the
    /// file, so each OpenDB would make it anew.
    /// </summary>
    public class DbFixture
    {
        public DbFixture()
        {
            DbManager.OpenDB();
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture>
    {
    }
}
