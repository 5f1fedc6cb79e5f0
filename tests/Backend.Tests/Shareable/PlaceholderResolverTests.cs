using System.IO.Abstractions;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Core;
using Quanero.Shareable.Wrappers;

namespace Backend.Tests.Shareable;

public class PlaceholderResolverTests
{
    [Fact]
    public void Known_placeholders_take_the_mac_folders_and_unknown_ones_stay()
    {
        // Real environment and Mac path helpers, so the expected folders come from the same
        // ApplicationPathHelperMac the resolver uses.
        var pathHelper = new PathHelper(new EnvironmentWrapper());
        var applicationPaths = new ApplicationPathHelperMac(pathHelper, new BuildInfo());
        var resolver = new PlaceholderResolver(applicationPaths, new AssemblyAttributeHelper(),
            new FileSystemHelper(new FileSystem()), pathHelper, new SystemInfo());

        Assert.Equal(applicationPaths.GetFolder(ApplicationFolder.UserLogs) + "/service.log",
            resolver.Resolve("{UserLogDir}/service.log"));
        // On the Mac branch executables have no extension and libraries end in .dylib.
        Assert.Equal("helper|libcore.dylib", resolver.Resolve("helper{ExeExt}|libcore{DllExt}"));
        // The lower-case spelling still resolves to the fonts folder; an unknown placeholder is
        // left exactly as written.
        Assert.Equal(applicationPaths.GetFolder(ApplicationFolder.Fonts) + "/{NoSuchPlaceholder}",
            resolver.Resolve("{fontsdir}/{NoSuchPlaceholder}"));
        // Nothing is inserted between the base directory and the text that follows the
        // placeholder.
        Assert.Equal(AppContext.BaseDirectory + "HelperService", resolver.Resolve("{ExecDir}HelperService"));
    }
}
