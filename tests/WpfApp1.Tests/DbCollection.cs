using System.IO;
using WpfApp1;
using Xunit;

// DbManager shares one static connection: the tests that use it run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WpfApp1.Tests
{
    /// <summary>
    /// Opens the board's database once for the run, made anew as on a first start.
    /// </summary>
    public class DbFixture
    {
        public DbFixture()
        {
            File.Delete(DbManager.DBNAME);
            DbManager.OpenDB();
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<DbFixture>
    {
    }
}
