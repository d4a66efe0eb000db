using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The game's managers are process-wide singletons on one engine stand-in: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSetup
{
    // The save file and settings of the whole run go to a fresh folder, never the user's.
    [ModuleInitializer]
    internal static void UseTempDataFolder()
    {
        Environment.SetEnvironmentVariable("BOXINGCLUB_DATA", Path.Combine(Path.GetTempPath(), "boxingclub-tests-" + Guid.NewGuid().ToString("N")));
    }
}
