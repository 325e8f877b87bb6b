using Xunit;
namespace DalmeTia.KennelKeeper.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() { Assert.True(true); }
    }
}
