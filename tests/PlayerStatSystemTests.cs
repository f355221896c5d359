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

    /// <summary>
    /// Each healthMax equals 100 + stats[0] * 10: Manipulator 100 + 8 * 10 = 180, None 100 + 10 *
    /// 10 = 200, and Rogue, which keeps the stats given, 100 + 1 * 10 = 110.
    /// </summary>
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

    [Fact]
    public void EachFrameWithKHeldGainsBlood()
    {
        PlayerStatSystem sheet = Player("None");
        // The first frame runs Start before its Update, so K counts in both held frames, and the
        // expected total is 1000.
        Engine.Frame(0.1F, KeyCode.K);
        Engine.Frame(0.1F, KeyCode.K);
        Engine.Frame(0.1F);
        Assert.Equal(1000, sheet.bloodCur);
    }

    [Theory]
    [InlineData(KeyCode.V, 0)]
    [InlineData(KeyCode.E, 1)]
    [InlineData(KeyCode.R, 2)]
    [InlineData(KeyCode.S, 3)]
    [InlineData(KeyCode.D, 4)]
    [InlineData(KeyCode.I, 5)]
    [InlineData(KeyCode.F, 6)]
    public void ALevelSpendsTheRequirementAndRaisesTheKeysStat(KeyCode key, int stat)
    {
        PlayerStatSystem sheet = Player("None");
        sheet.bloodCur = 300;
        // A frame with no key lets Start set the None sheet of tens first, so the level frame
        // starts from known stats.
        Engine.Frame(0.1F);
        Engine.Frame(0.1F, key);
        int[] stats = { 10, 10, 10, 10, 10, 10, 10 };
        stats[stat] = 11;
        Assert.Equal(stats, sheet.stats);
        // One level spends the table's 250 out of 300, leaving 50, and the test expects every
        // entry of the table to double from 250 to 500.
        Assert.Equal(50, sheet.bloodCur);
        Assert.Equal(1, sheet.levelCur);
        Assert.Equal(100 + stats[0] * 10, sheet.healthMax);
        Assert.Equal(new[] { 500, 500, 500 }, sheet.bloodNeedPerLv);
    }

    [Fact]
    public void NoLevelWithTooLittleBloodOrAtTheTablesLastLevel()
    {
        PlayerStatSystem sheet = Player("None");
        sheet.bloodCur = 249;
        Engine.Frame(0.1F);
        Engine.Frame(0.1F, KeyCode.V);
        Assert.Equal(0, sheet.levelCur);
        Assert.Equal(249, sheet.bloodCur);

        // The level 2 tested here is the last index of the three-entry table, so even 1000 blood
        // must give no level and change no stat.
        sheet.levelCur = 2;
        sheet.bloodCur = 1000;
        Engine.Frame(0.1F);
        Engine.Frame(0.1F, KeyCode.V);
        Assert.Equal(2, sheet.levelCur);
        Assert.Equal(1000, sheet.bloodCur);
        Assert.Equal(new[] { 10, 10, 10, 10, 10, 10, 10 }, sheet.stats);
    }
}
