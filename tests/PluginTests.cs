namespace UploadBlog.Tests
{
    using System.ComponentModel.Composition.Hosting;
    using System.IO;
    using EvreMex.Plugin;
    using Xunit;

    public class PluginTests
    {
        [Fact]
        public void HostFindsPluginInItsFolder()
        {
            string folder = Path.GetDirectoryName(typeof(EvreMex.Plugin.UploadBlog.UploadBlog).Assembly.Location);
            using (var container = new CompositionContainer(new DirectoryCatalog(folder)))
            {
                IVVPlugin plugin = container.GetExportedValue<IVVPlugin>();
                Assert.NotNull(container.GetExportedValue<IVVCardPlugin>());
                Assert.Equal("UploadBlog", plugin.PluginName);
                Assert.NotNull(plugin.PluginIcon);
            }
        }
    }
}
