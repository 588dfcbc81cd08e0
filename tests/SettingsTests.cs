/*
 * Checks the static push and explosion levels. Each steps up and down with wraparound, and its
 * scaled value is half the level, so push runs from 0.5 to 1.5 and explosion from 0.5 to 2.
 */
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
    [Fact]
    public void PushStepsOneToThreeWithWraparoundAndScalesHalfToOneAndAHalf()
    {
        // The level is static and may have been left anywhere by other tests; stepping up with
        // wraparound reaches 1 from any start.
        while (staticSettingsHolder.Get_PushValue() != 1)
        {
            staticSettingsHolder.IncreasePush();
        }
        Assert.Equal(0.5f, staticSettingsHolder.Get_PushValue_Formatted());
        // Stepping down from 1 wraps around to the top level, 3.
        staticSettingsHolder.DecreasePush();
        Assert.Equal(3, staticSettingsHolder.Get_PushValue());
        Assert.Equal(1.5f, staticSettingsHolder.Get_PushValue_Formatted());
        staticSettingsHolder.IncreasePush();
        Assert.Equal(1, staticSettingsHolder.Get_PushValue());
        staticSettingsHolder.IncreasePush();
        Assert.Equal(1f, staticSettingsHolder.Get_PushValue_Formatted());
    }

    [Fact]
    public void ExplosionStepsOneToFourWithWraparoundAndScalesHalfToTwo()
    {
        // Setting the field directly puts the level at 4 whatever it was before.
        staticSettingsHolder.Explosion_power = 4;
        Assert.Equal(2f, staticSettingsHolder.Get_ExpValue_Formatted());
        staticSettingsHolder.IncreaseExplosion();
        Assert.Equal(1, staticSettingsHolder.Get_ExplosionValue());
        Assert.Equal(0.5f, staticSettingsHolder.Get_ExpValue_Formatted());
        staticSettingsHolder.DecreaseExplosion();
        Assert.Equal(4, staticSettingsHolder.Get_ExplosionValue());
        staticSettingsHolder.DecreaseExplosion();
        Assert.Equal(1.5f, staticSettingsHolder.Get_ExpValue_Formatted());
    }
}
