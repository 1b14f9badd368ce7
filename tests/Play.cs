using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a clean engine on the scenes as the example builds them.</summary>
public static class Play
{
    public static void Open(string scene)
    {
        Host.Reset();
        Scenes.Register();
        Host.Open(scene);
        Host.Frame();
    }
}
