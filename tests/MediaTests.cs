using System;
using System.IO;
using MVCS;
using TreeView;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Distance, remote image, images, tree animation, line wrap.
/// </summary>
public class MediaTests
{
    [Fact]
    public void DistanceDrawsLineAndLabel()
    {
        TestHost.Reset();
        // The two points differ by 3 in x and 4 in y, so the range is sqrt(9 + 16) = 5.
        double d = CalculationDistance.ComputedRange(new[] { new Vector3(1, 0, 0), new Vector3(4, 4, 0) });

        Assert.Equal(5.0, d, 5);
        LineRenderer line = UnityEngine.Object.FindObjectOfType<LineRenderer>();
        Assert.Equal(new Vector3(4, 4, 0), line.GetPosition(1));
        TextMesh label = UnityEngine.Object.FindObjectOfType<TextMesh>();
        // The label shows two decimals with the metre suffix and sits at the midpoint of the line:
        // x = (1 + 4) / 2 = 2.5 and y = (0 + 4) / 2 = 2.
        Assert.Equal("5.00米", label.text);
        Assert.Equal(new Vector3(2.5f, 2, 0), label.transform.position);
        // Null input gives a range of zero.
        Assert.Equal(0.0, CalculationDistance.ComputedRange(null));
    }

    [Fact]
    public void RemoteImageLandsOnTheImage()
    {
        StandInServer server = TestHost.StartScene();
        Image avatar = new GameObject("avatar").AddComponent<Image>();
        Image plan = new GameObject("plan").AddComponent<Image>();
        Image none = new GameObject("none").AddComponent<Image>();
        bool called = false, loaded = false, failed = false;

        AsyncImageLoader.shareInstance().LoadImageCached(server.BaseUrl + "img/avatar.png", avatar.gameObject, () => loaded = true);
        Singleton<ControllerManager>.Instance.imageLoader.LoadFrom(server.BaseUrl + "img/plan.png", plan, () => called = true);
        // The missing image reports through the fourth argument, the failure callback; passing
        // null skips the success callback.
        AsyncImageLoader.shareInstance().LoadImageCached(server.BaseUrl + "img/none.png", none.gameObject, null, () => failed = true);

        // Waits until all three loads have reported, through either their success or their failure
        // callback.
        TestHost.Until(() => avatar.sprite && called && loaded && failed);
        Assert.Equal(16, avatar.sprite.texture.width);
        Assert.Equal(16, plan.sprite.texture.height);
        // An extra half second lets any late work for the failed load run before checking that it
        // left no sprite and raised nothing.
        EngineHost.Run(0.5f);
        Assert.Null(none.sprite);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ImagesConvertToPngAndBack()
    {
        TestHost.Reset();
        Sprite red = FileTests.RedSprite(6, 4);
        byte[] png = ImageUtils.GetByte(red);
        // The sprite overload and the texture overload must give the same PNG bytes for the same
        // pixels.
        Assert.Equal(png, ImageUtils.GetByte(red.texture));

        Texture2D back = ImageUtils.GetTexture2D(png);
        Assert.Equal(6, back.width);
        // (5, 3) is the far corner of the 6 by 4 image, so the full size survived the round trip.
        Assert.Equal(Color.red, back.GetPixel(5, 3));
        Sprite sprite = ImageUtils.GetSprite(png);
        Assert.Equal(new Rect(0, 0, 6, 4), sprite.rect);

        red.texture.SetPixel(1, 2, Color.blue);
        // The copy is taken after the blue pixel is set, so it carries the texture's current
        // pixels; (2, 1) staying red shows that x and y are not swapped.
        Texture2D copy = ImageUtils.GetTexture2D(red.texture);
        Assert.Equal(Color.blue, copy.GetPixel(1, 2));
        Assert.Equal(Color.red, copy.GetPixel(2, 1));
    }

    [Fact]
    public void TreeRectsMoveAndSizeInHalfASecond()
    {
        TestHost.Reset();
        RectTransform panel = new GameObject("panel").AddComponent<RectTransform>();
        RectTransform child = new GameObject("child").AddComponent<RectTransform>();
        panel.sizeDelta = new Vector2(100, 40);
        child.localPosition = new Vector3(10, 5, 0);

        AnimationUtils.MoveToLeft(panel);
        AnimationUtils.ChildMoveLeft(panel, child);
        // After 0.26 s the width lies strictly between 100 and 200, so the change is animated
        // rather than instant.
        EngineHost.Run(0.26f);
        Assert.InRange(panel.sizeDelta.x, 101, 199);
        EngineHost.Run(0.26f);
        Assert.Equal(new Vector2(200, 40), panel.sizeDelta);
        // The panel doubled from 100 to 200 wide, and the child moved left by that same 100, from
        // x 10 to -90, keeping its y.
        Assert.Equal(new Vector3(-90, 5, 0), child.localPosition);

        AnimationUtils.MoveToRight(panel);
        AnimationUtils.ChildMoveRight(panel, child);
        // The right moves undo the left ones within the same half second.
        EngineHost.Run(0.5f);
        Assert.Equal(new Vector2(100, 40), panel.sizeDelta);
        Assert.Equal(new Vector3(10, 5, 0), child.localPosition);
    }

    [Fact]
    public void LineWrapBreaksEveryNumCharacters()
    {
        TestHost.Reset();
        GameObject go = new GameObject("text");
        go.AddComponent<Text>().text = "abcdefghij";
        go.AddComponent<AutoEnter>().num = 4;
        // One frame lets AutoEnter rewrite the text.
        EngineHost.Frame();

        // Ten characters at 4 per line give two full lines and a final line holding the remaining
        // 2.
        Assert.Equal("abcd\nefgh\nij", go.GetComponent<Text>().text);
    }
}
