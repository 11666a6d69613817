/*
 * Runs the sample program end to end and checks its printed trail: quality settings, loading scene
 * 1, one cleared level and which level locks are shown.
 */
using Xunit;

public class ExampleTests
{
    [Fact]
    public void ExamplePlaysMenuLevelAndBack()
    {
        Scene.Reset();
        string printed = Scene.Printed(Program.Main);
        Assert.Contains("quality level 1, medium mark shown True, bloom True, sound off True", printed);
        Assert.Contains("scene 1 loaded", printed);
        Assert.Contains("LevelsCleared 1", printed);
        Assert.Contains("level lock 1 shown False, level lock 2 shown True", printed);
    }
}
