/*
 * Checks persistent progress: the coin counter's animation, part counts and garage locks in
 * GlobalData, and the timed delivery queue in DeliveryData. The delivery queue is stored as JSON
 * under the "deliveries" PlayerPrefs key. The delivery tests check both the query methods and that
 * stored string.
 */
using System;
using Common.Managers;
using Common.Utils;
using Gameplay;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
    [Fact]
    public void SettingCoinsAnimatesTheCounter()
    {
        Start();
        Program.Click("Start");
        GlobalData.coins = 750;
        // After one frame the counter shows neither the old 500 nor the new 750, so it is still
        // animating; RunFrames lets it settle on 750.
        Engine.RunFrame();
        Assert.DoesNotContain("CoinsCounter: 500\n", Program.Screen());
        Assert.DoesNotContain("CoinsCounter: 750\n", Program.Screen());
        Program.RunFrames();
        Assert.Contains("CoinsCounter: 750\n", Program.Screen());
    }

    [Fact]
    public void PartsMayGoBelowZeroAndGaragesStayLockedUntilUnlocked()
    {
        GlobalData.AddPart("wheel");
        GlobalData.RemovePart("wheel");
        // The second removal has no matching add, and the count drops to -1 instead of stopping at
        // zero.
        GlobalData.RemovePart("wheel");
        Assert.Equal(-1, GlobalData.PartCount("wheel"));
        // Selecting garage 1 does not unlock it, and unlocking it leaves currentGarage unchanged.
        GlobalData.currentGarage = 1;
        Assert.True(GlobalData.LockedGarage(1));
        GlobalData.UnlockGarage(1);
        Assert.False(GlobalData.LockedGarage(1));
        Assert.Equal(1, GlobalData.currentGarage);
    }

    [Fact]
    public void DeliveriesDueTogetherAreCreditedTogether()
    {
        var now = DateTime.Now;
        // The first wheel delivery carries 2 parts; the second uses the default count and is due
        // an hour later.
        DeliveryData.AddDelivery("wheel", now.AddHours(1), 2);
        DeliveryData.AddDelivery("wheel", now.AddHours(2));
        Assert.True(DeliveryData.HasDelivery("wheel"));
        Assert.False(DeliveryData.HasDelivery("door"));
        // The earliest due time is reported, and the two-second tolerance allows for times being
        // stored as floats.
        Assert.Equal(now.AddHours(1), DeliveryData.GetNextDeliveryTime("wheel"), TimeSpan.FromSeconds(2));

        // Removing a door delivery when none is queued must leave the stored JSON unchanged and
        // credit no parts.
        var stored = PlayerPrefs.GetString("deliveries");
        DeliveryData.RemoveNextDelivery("door");
        Assert.Equal(stored, PlayerPrefs.GetString("deliveries"));
        Assert.Equal(0, GlobalData.PartCount("door"));

        // Removing the next wheel delivery credits its 2 parts, and the one due at +2h becomes
        // next.
        DeliveryData.RemoveNextDelivery("wheel");
        Assert.Equal(2, GlobalData.PartCount("wheel"));
        Assert.Equal(now.AddHours(2), DeliveryData.GetNextDeliveryTime("wheel"), TimeSpan.FromSeconds(2));
    }

    [Fact]
    public void UpdateCreditsDeliveriesWhoseTimeHasPassed()
    {
        // Writes the stored form directly: part name mapped to an array of due times as floats,
        // here one door delivery a minute overdue.
        PlayerPrefs.SetString("deliveries", JSONHelper.ToJSON(new { door = new[] { Misc.ToFloat(DateTime.Now.AddMinutes(-1)) } }));
        // Before Update the next door time reads as default(DateTime); Update then credits the
        // overdue part and empties the door queue.
        Assert.Equal(default(DateTime), DeliveryData.GetNextDeliveryTime("door"));
        DeliveryData.Update();
        Assert.Equal(1, GlobalData.PartCount("door"));
        Assert.False(DeliveryData.HasDelivery("door"));
    }
}
