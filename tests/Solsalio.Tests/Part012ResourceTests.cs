using System.Drawing;
using System.Resources;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Resource;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The resources the 012 classes read, by the manifest names their code asks for, and
    /// ResourceManagment's placeholders for names the resources do not hold.
    /// </summary>
    public class Part012ResourceTests
    {
        [Theory]
        [InlineData("Tortara.Framework.Resource.AppResourcesResx", "msgNegotiate", "Negotiate")]
        public void Designer_classes_find_their_strings(string baseName, string name, string expected)
        {
            var rm = new ResourceManager(baseName, typeof(ResourceManagement).Assembly);
            Assert.Equal(expected, rm.GetString(name));
        }

        [Theory]
        [InlineData("Tortara.Framework.Resource.AppResourcesResx", "_2persons", typeof(Icon))]
        [InlineData("Tortara.Framework.Resource.AppResourcesResx", "blankIcon", typeof(Bitmap))]
        public void Designer_classes_find_their_art_as_the_type_they_cast_to(string baseName, string name, System.Type type)
        {
            var rm = new ResourceManager(baseName, typeof(ResourceManagement).Assembly);
            Assert.IsType(type, rm.GetObject(name));
        }

        [Fact]
        public void Toolbar_strips_are_cut_into_square_tiles()
        {
            var images = new Images();
            Image folder16 = images.GetImage(Toolbar16.FolderProperties);
            Image folder24 = images.GetImage(Toolbar24.FolderProperties);

            Assert.Equal(new Size(16, 16), folder16.Size);
            Assert.Equal(new Size(24, 24), folder24.Size);
        }

        [Fact]
        public void Named_icons_of_the_code_are_in_the_resource()
        {
            Assert.NotNull(ResourceManagement.GetIcon("_lock"));
            Assert.NotNull(ResourceManagement.GetImage("emailInboxIcon"));
        }

        [Fact]
        public void Queue_window_icons_are_listed_and_loaded_by_their_manifest_name()
        {
            string icon = Assert.Single(ResourceManagement.GetEmbeddedResources("QueueWindowIcons"));

            Assert.Equal("Tortara.Framework.Resource.QueueWindowIcons.blank.png", icon);
            Assert.Equal(new Size(16, 16), ResourceManagement.GetEmbeddedImageResourceContent(icon, "QueueWindowIcons").Size);
        }

        [Theory]
        [InlineData("app_icon")]
        [InlineData("NoPhoto")]
        [InlineData("no such art")]
        [InlineData(null)]
        public void ResourceManagment_always_gives_an_icon_and_an_image(string name)
        {
            Icon icon = ResourceManagment.GetIcon(name);
            Image image = ResourceManagment.GetImage(name);

            Assert.True(icon.Width > 0);
            Assert.True(image.Width > 0);
        }
    }
}
