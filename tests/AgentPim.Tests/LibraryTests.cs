using System.Drawing;
using Xunit;

namespace AgentPim.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void GrayScaleKeepsSize()
        {
            var b = new Bitmap(4, 4);
            Assert.Equal(4, GfxLib.Images.GrayScale(b, -100).Width);
        }
    }
}
