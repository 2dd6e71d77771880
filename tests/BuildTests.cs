using Xunit;

namespace BRARENEX.Tests
{
    public class BuildTests
    {
        [Fact]
        public void ConstantsLoad() => Assert.Equal(".xml", BRARENEX.Common.Constants.Extension.GetLogFileExtension("Exchange"));
    }
}
