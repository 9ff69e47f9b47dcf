/*
 * Tests pin down the write-once rules of GA4UserFlowData: a hint type is taken only over NoHint,
 * and flow and screen name only while unset. They also check that GetEmpty builds distinct
 * "not_set" instances, and that ToAnalyticsInterval puts each interval's upper edge inside that
 * interval.
 */
using System;
using Xunit;

namespace MiraLor.Utils.Analytics.Tests;

public class UserFlowRulesTests
{
    [Fact]
    public void TryAddHintType_AddsOnlyOverNoHint()
    {
        GA4UserFlowData userFlowData = new GA4UserFlowData(TriggeredBySource.ribbon);

        // Offering NoHint itself returns false, so it does not count as setting a hint.
        Assert.False(userFlowData.TryAddHintType(GA4HintTypes.NoHint));
        Assert.True(userFlowData.TryAddHintType(GA4HintTypes.Sidepanel));
        // Rejected because Sidepanel has already replaced NoHint.
        Assert.False(userFlowData.TryAddHintType(GA4HintTypes.WelcomeScreen));
        Assert.Equal(GA4HintTypes.Sidepanel, userFlowData.HintType);
    }

    [Fact]
    public void TryAddFlowAndScreenName_AddOnlyWhenNotSet()
    {
        GA4UserFlowData userFlowData = new GA4UserFlowData("hint", "ribbon", " ");

        Assert.True(userFlowData.TryAddFlow("flow_a"));
        Assert.False(userFlowData.TryAddFlow("flow_b"));
        Assert.True(userFlowData.TryAddScreenName("home"));
        Assert.False(userFlowData.TryAddScreenName("settings"));
        Assert.Equal(("flow_a", "home"), (userFlowData.Flow, userFlowData.ScreenName));
    }

    [Fact]
    public void GetEmpty_GivesANewNotSetUserFlowEachTime_ThatTakesAHint()
    {
        GA4UserFlowData empty = GA4UserFlowData.GetEmpty();

        Assert.Equal(("", "not_set", "", ""), (empty.HintType, empty.TriggeredBy, empty.Flow, empty.ScreenName));
        Assert.False(empty.IsFlowSet());
        // Two calls yield different TrackingId values, so GetEmpty does not hand back one shared
        // instance.
        Assert.NotEqual(empty.TrackingId, GA4UserFlowData.GetEmpty().TrackingId);
        Assert.True(empty.TryAddHintType(GA4HintTypes.Sidepanel));
        Assert.Equal(GA4HintTypes.Sidepanel, empty.HintType);
    }

    [Theory]
    [InlineData(2, "Between0and2sec")]
    [InlineData(2.001, "Between2and5sec")]
    [InlineData(5, "Between2and5sec")]
    [InlineData(10, "Between5and10sec")]
    [InlineData(20, "Between10and20sec")]
    [InlineData(20.001, "Above20sec")]
    public void ToAnalyticsInterval_PutsEachEdgeInItsInterval(double seconds, string interval)
    {
        Assert.Equal(interval, TimeSpan.FromSeconds(seconds).ToAnalyticsInterval());
    }
}
