/*
 * Boots the game with and without a model.json and checks values from the ModelManager's modules
 * and from GlobalData, including that a file with a different version leaves the defaults in
 * place.
 */
using Common.Managers;
using Gameplay;
using Xunit;

public class ModelTests : GameTest
{
    static ModelManager model => Manager.Get<ModelManager>();

    [Fact]
    public void ModulesGiveTheirDefaultsWithoutAModel()
    {
        Start();
        Assert.Equal(500, GlobalData.coins);
        Assert.Equal(new[] { 0, 1000, 0 }, new[] { model.pricing.GaragePrice(0), model.pricing.GaragePrice(1), model.pricing.GaragePrice(2) });
        Assert.Equal(500, model.upgrades.ToolPrice(5, -1));
        Assert.Equal(-1, model.upgrades.ToolPrice(6, -1));
        Assert.Equal(0.5f, model.upgrades.ToolDifficulty(2, -1));
        Assert.Equal(0.14f, model.upgrades.ToolDifficulty(0, -1));
        Assert.Equal(0.4f, model.jobsBalance.GetChanceOfDestroyingPart());
        Assert.False(model.leaderboards.LeaderboardsEnabled());
        Assert.False(model.sog.IsSOGEnabled());
    }

    /// <summary>
    /// Version 2 is the one whose values apply; with version 1, AbstractModelManager's Awake
    /// returns before reading values, so 500 coins and 6 choices stay.
    /// </summary>
    [Theory]
    [InlineData(2, 1000, 4)]
    [InlineData(1, 500, 6)]
    public void AModelOfTheExpectedVersionOverridesTheDefaults(int version, int coins, int jobsToChoose)
    {
        Start("\"coins.start\": 1000, \"jobs.choose.count\": 4, \"leaderboards.enabled\": 2", version);
        Assert.Equal(coins, GlobalData.coins);
        var counts = new int[4];
        // Only the count at four jobs done depends on the model; zero to three jobs done give 1, 2
        // and 3 either way.
        for (GlobalData.jobsDone = 0; GlobalData.jobsDone < 4; GlobalData.jobsDone++)
            counts[GlobalData.jobsDone] = model.jobsBalance.JobsToChooseCount();
        Assert.Equal(new[] { 1, 2, 3, jobsToChoose }, counts);
        Assert.False(model.leaderboards.LeaderboardsEnabled());
    }
}
