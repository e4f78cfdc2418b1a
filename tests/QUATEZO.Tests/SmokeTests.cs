using Xunit;
namespace QUATEZO.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() { Assert.True(true); }
    }
}
