using UnityEngine;
using Xunit;

// The stand-in engine's scene and input are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerStatSystemTests
{
    static PlayerStatSystem Player(string myClass)
    {
        Engine.Clear();
        PlayerStatSystem sheet = new GameObject("Player").AddComponent<PlayerStatSystem>();
        sheet.myClass = myClass;
        sheet.stats = new[] { 1, 2, 3, 4, 5, 6, 7 };
        sheet.bloodNeedPerLv = new[] { 250, 250, 250 };
        return sheet;
    }

    [Theory]
    [InlineData("Manipulator", new[] { 8, 10, 12, 8, 8, 16, 8 }, 180)]
    [InlineData("None", new[] { 10, 10, 10, 10, 10, 10, 10 }, 200)]
    [InlineData("Rogue", new[] { 1, 2, 3, 4, 5, 6, 7 }, 110)]
    public void StartSetsTheSheetByClass(string myClass, int[] stats, int healthMax)
    {
        PlayerStatSystem sheet = Player(myClass);
        Engine.Frame(0.1F);
        Assert.Equal(stats, sheet.stats);
        Assert.Equal(healthMax, sheet.healthMax);
    }
}
