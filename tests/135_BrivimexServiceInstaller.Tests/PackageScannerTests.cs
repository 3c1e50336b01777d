/*
 * Tests that the installer's package scan keeps only the package folders whose descriptor reads as
 * valid, and that a start with a blank target fails validation. Each test gets a fresh temporary
 * packages folder, because xUnit builds a new instance of the class for every test. The Package
 * helper writes folders into it, and Dispose deletes the folder recursively.
 */
using Brivimex.Service.Installer.Validation;

namespace Brivimex.Service.Installer.Tests;

/// <summary>
/// The installer's package scan over a packages folder of its own, and the rule on a package's
/// start.
/// </summary>
public sealed class PackageScannerTests : IDisposable
{
    /// <summary>
    /// This runs once per instance, so no test sees packages written by another test.
    /// </summary>
    private readonly string _directory = Directory.CreateTempSubdirectory("packages").FullName;

    public void Dispose() => Directory.Delete(_directory, true);

    /// <summary>
    /// A null descriptor leaves the folder without the package info file. That gives the scanner a
    /// folder with nothing to read.
    /// </summary>
    private void Package(string folder, string? descriptor, params (string Name, string Text)[] files)
    {
        var path = Directory.CreateDirectory(Path.Combine(_directory, folder)).FullName;
        // The descriptor goes under the file name that the scanner itself looks for, so the test
        // and the scanner cannot drift apart on it.
        if (descriptor is not null) File.WriteAllText(Path.Combine(path, PackageScanner.PackageInfoFileName), descriptor);
        foreach (var (name, text) in files) File.WriteAllText(Path.Combine(path, name), text);
    }

    [Fact]
    public void PackagesWithAValidDescriptorAreReadFromTheirFolders()
    {
        // The descriptor's "path" points elsewhere, yet the test expects Path to be the folder the
        // package was found in. The start target is relative, and default.json is the file named
        // by configuration_path.
        Package("doors", """
            { "name": "doors", "path": "/elsewhere", "type": "service", "title": { "en": "Doors" }, "categories": [ { "name": "access", "title": "Access" } ],
              "multiple_instance": false, "multiple_registration": true, "configuration_path": "default.json",
              "start": { "target": "./bin/doors", "args": [ "--quiet" ] }, "service_autoregister_as": "auto" }
            """, ("default.json", """{ "port": 40850 }"""));
        // This descriptor has no name and gives its title as a plain string. It is expected to be
        // dropped, so that "doors" is the single package left.
        Package("broken", """{ "type": "service", "title": "No name", "categories": [], "multiple_instance": false, "multiple_registration": false, "start": { "target": "x" } }""");
        Package("bare", null);

        var package = Assert.Single(new PackageScanner(_directory).Packages);

        Assert.Equal(("doors", PackageType.Service, ServiceAutoregisterType.Automatic), (package.Name, package.Type, package.ServiceAutoregisterAs));
        Assert.Equal(Path.Combine(_directory, "doors"), package.Path);
        // The relative "./bin/doors" is expected to resolve against the package's own folder as
        // folder plus "bin/doors".
        Assert.Equal(Path.Combine(_directory, "doors", "bin/doors"), package.StartTargetResolvedGet());
        Assert.Equal(40850, (int)package.ConfigurationDefaultGet()!["port"]!);
        // A packages folder that does not exist yields an empty list rather than an exception.
        Assert.Empty(new PackageScanner(Path.Combine(_directory, "absent")).Packages);
    }

    [Fact]
    public void StartWithoutTargetIsInvalid()
    {
        var validator = new StartupValidator();

        Assert.True(validator.Validate(new Startup { Target = "bin/doors" }).IsValid);
        // A target made only of whitespace counts as missing.
        Assert.False(validator.Validate(new Startup { Target = " " }).IsValid);
    }
}
