/*
 * Checks string helpers that turn HTML into rich text, validate emails and web addresses, and
 * percent-escape text. It also checks extension methods for shuffling, random noise, alpha,
 * edit-state flags and object sizes.
 */
using System.Collections.Generic;
using System.Linq;
using Dratania;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TextAndExtensionTests : TestWorld
{
    [Fact]
    public void TextIsConvertedCheckedAndEscaped()
    {
        // Entities are decoded, bold becomes a black colour tag and a closing paragraph ends in
        // CRLF.
        Assert.Equal("Hi & <color=#000000>you</color>\r\n", "<p class=\"x\">Hi &amp; <b>you</b></p>".ConvertHtmlTags());
        // List items become bullets with no separator between them.
        Assert.Equal("• one• two", "<ol><li>one</li><li>two</li></ol>".ConvertHtmlTags());
        Assert.Equal("x", "<div id=\"d\"><span style=\"c\">x</span></div><p>??</p>".ConvertHtmlTags());
        // An unclosed tag is left as written.
        Assert.Equal("x <a", "x <a".ConvertHtmlTags());
        Assert.True("john.doe+x@mail.example.info".IsValidEmail());
        // An address with no dot after the @ is rejected.
        Assert.False("a@b".IsValidEmail());
        Assert.True("https://x.com/a?b=1".IsValidUri());
        // An https address passes, while ftp and relative paths fail.
        Assert.False("ftp://x.com".IsValidUri());
        Assert.False("/rel/path".IsValidUri());
        Assert.Equal("a%20b%2Bc", "a b+c".Escape());
        Assert.True(((string)null).IsNullOrEmpty());
        // Only null or empty counts; a single space does not.
        Assert.False(" ".IsNullOrEmpty());
    }

    [Fact]
    public void ExtensionsShuffleNoiseAlphaStatesAndSizes()
    {
        var list = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8 };
        // Shuffle works in place and returns the same list, keeping all eight elements; a one-item
        // list comes back unchanged.
        Assert.Same(list, list.Shuffle());
        Assert.Equal(Enumerable.Range(1, 8), list.OrderBy(i => i));
        Assert.Equal(new[] { 9 }, new List<int> { 9 }.Shuffle());

        // The noise is random, so a hundred draws are checked: x and z move by the same offset
        // within ±2 and y stays put.
        for (int i = 0; i < 100; i++)
        {
            var moved = new Vector3(10, 5, -3).AddNoise(2f);
            Assert.InRange(moved.x - 10, -2f, 2f);
            Assert.Equal(moved.x - 10, moved.z + 3, 0.0001f);
            Assert.Equal(5f, moved.y);
        }

        var color = new Color(0.1f, 0.2f, 0.3f, 1f).SetAlpha(0.4f);
        Assert.Equal(new[] { 0.1f, 0.2f, 0.3f, 0.4f }, new[] { color.r, color.g, color.b, color.a });
        var ui = EngineHost.Create("Ui");
        var image = ui.AddComponent<Image>();
        var raw = ui.AddComponent<RawImage>();
        var text = ui.AddComponent<Text>();
        image.SetAlpha(0.25f);
        raw.SetAlpha(0.5f);
        ((Graphic)text).SetAlpha(0.75f);
        // SetAlpha changes only alpha; the red channel of the default white image stays 1.
        Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1f }, new[] { image.color.a, raw.color.a, text.color.a, image.color.r });

        Assert.False(EditableObjectState.Default.IsAnyEditState());
        Assert.True(EditableObjectState.EditModeIddle.IsAnyEditState());
        // Combined flags report invalid placement and not valid placement.
        var invalid = EditableObjectState.EditModeIddle | EditableObjectState.EditModeInvalidPlacement;
        Assert.True(invalid.HasInvalidPlacement());
        Assert.False(invalid.HasValidPlacement());
        Assert.True(EditableObjectState.EditModeValidPlacement.HasValidPlacement());

        Assert.Equal(new Point(3, 0, 3), WorldObjectSize.Base_3X3.ToPoint());
        // A size of zero maps to the origin point.
        Assert.Equal(new Point(0, 0, 0), ((WorldObjectSize)0).ToPoint());
    }
}
