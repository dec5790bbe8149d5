using System.Drawing;
using Tortara.Framework.Resource;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Tortara.Framework.Resource Images: the toolbar strips are cut into the square tiles the toolbars show.
    /// </summary>
    public class Part012ResourceTests
    {
        [Fact]
        public void Toolbar_strips_are_cut_into_square_tiles()
        {
            var images = new Images();
            Image folder16 = images.GetImage(Toolbar16.FolderProperties);
            Image folder24 = images.GetImage(Toolbar24.FolderProperties);

            Assert.Equal(new Size(16, 16), folder16.Size);
            Assert.Equal(new Size(24, 24), folder24.Size);
        }
    }
}
