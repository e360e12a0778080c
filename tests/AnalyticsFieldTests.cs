/*
 * Checks that tracked fields read a dotted member path from a target, and how value parameters
 * choose between a trimmed static string and a live field read, and when they count as valid.
 */
using UnityEngine;
using UnityEngine.Analytics.Experimental.Tracker;
using Xunit;
using Kind = UnityEngine.Analytics.Experimental.Tracker.ValueProperty.PropertyType;

public class AnalyticsFieldTests : TestWorld
{
    static TrackableField Field(Object target, string path) => new TrackableField().Set("m_Target", target).Set("m_Path", path);

    static ValueProperty Value(Kind kind, string value, TrackableField target = null, string type = null)
    {
        return new ValueProperty().Set("m_PropertyType", kind).Set("m_Value", value).Set("m_Target", target).Set("m_ValueType", type);
    }

    [Fact]
    public void FieldsReadTheirPathAndValuesAreStaticOrLive()
    {
        var player = EngineHost.Create("Player");
        player.transform.position = new Vector3(3, 4, 5);
        Assert.Equal(4f, Field(player, "transform.position.y").GetValue());
        Assert.Null(Field(null, "name").GetValue());
        Assert.Null(Field(player, "").GetValue());

        // A dynamic value reads its field when asked, so the later move to x = 7 shows up and its
        // stored "unused" string is ignored.
        var live = Value(Kind.Dynamic, "unused", Field(player, "transform.position.x"));
        player.transform.position = new Vector3(7, 0, 0);
        Assert.Equal("7", live.propertyValue);
        // Static values are trimmed, and a dynamic value with no target falls back to its trimmed
        // string.
        Assert.Equal("42", Value(Kind.Static, " 42 ").propertyValue);
        Assert.Equal("fallback", Value(Kind.Dynamic, " fallback ").propertyValue);

        Assert.True(live.IsValid());
        // A path ending on transform.parent makes the value invalid, and an empty static value
        // fails as System.String but passes as System.Int32.
        Assert.False(Value(Kind.Dynamic, "x", Field(player, "transform.parent")).IsValid());
        Assert.False(Value(Kind.Static, "", null, "System.String").IsValid());
        Assert.True(Value(Kind.Static, "", null, "System.Int32").IsValid());
        Assert.False(Value(Kind.Disabled, "x").IsValid());
        Assert.Null(new AnalyticsEventParam().name);
    }
}
