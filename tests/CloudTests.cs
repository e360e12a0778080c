/*
 * Builds two clouds by hand, each with a big sprite, a small sprite and a Select button, puts them
 * under a Clouds component, and runs a three-second expedition through them. Before select mode,
 * choosing a cloud has no visible effect. In select mode, the chosen cloud fades and is destroyed
 * when the expedition ends, the completion event carries the asset, and the XP and coins are
 * awarded and saved. It then checks that KillAnimations freezes a fade and that FadeAndDestroy
 * calls its callback while the cloud still exists.
 */
using System.Collections.Generic;
using System.IO;
using Dratania;
using UnityEngine;
using Xunit;

public class CloudTests : TestWorld
{
    [Fact]
    public void AnExpeditionClearsTheChosenCloudThenRewards()
    {
        Scenes.BuildLoader();
        EngineHost.Run(1.1f);
        var root = EngineHost.Create("Clouds");
        var list = new List<Cloud>();
        var s = new List<SpriteRenderer>();
        GameObject button = null;
        // i takes the values 0 and 2, so s[i] and s[i + 1] are the big and small sprites of cloud
        // i / 2, and each small sprite starts transparent.
        for (int i = 0; i < 4; i += 2)
        {
            var cloud = EngineHost.Create("Cloud", root.transform);
            foreach (var name in new[] { "Big", "Small" }) s.Add(EngineHost.Create(name, cloud.transform).AddComponent<SpriteRenderer>());
            s[i + 1].color = new Color(1, 1, 1, 0);
            (button = EngineHost.Create("Select", cloud.transform)).SetActive(true);
            list.Add(cloud.AddComponent<Cloud>().Set("bigCloud", s[i]).Set("smallCloud", s[i + 1]).Set("expeditionSelect", button));
            cloud.SetActive(true);
        }
        var clouds = root.AddComponent<Clouds>().Set("_clouds", list);
        root.SetActive(true);
        EngineHost.Step();
        var trip = EngineHost.Asset<Expedition>("Trip", e => { e.secs = 3; e.XPReward = 30; e.CoinsReward = 40; });
        Expedition done = null;
        GameEvents.OnExpeditionCompleted.AddListener(e => done = e);
        clouds.SelectDestination(list[0]);
        // The buttons were made active during setup, so being inactive here shows the Clouds
        // component turned them off.
        Assert.False(button.activeSelf || s[3].gameObject.activeSelf);

        var wait = clouds.EnableSelectDestinationMode(trip).WaitForExpeditionCompletion();
        Assert.True(button.activeSelf);
        EngineHost.Run(1f);
        clouds.SelectDestination(list[0]);
        EngineHost.Run(2.05f);
        Assert.Equal((true, 1f, false, false, 1f), (s[2].gameObject.activeSelf, s[2].color.a, s[3].gameObject.activeSelf, button.activeSelf, s[1].color.a));
        EngineHost.Run(2.85f);
        // 5.9 seconds after select mode began, the cloud still exists, the wait coroutine is still
        // pending and no completion has fired. 0.2 seconds later all three have changed.
        Assert.True(list[0] != null && wait.MoveNext() && done == null);
        EngineHost.Run(0.2f);
        Assert.Equal(0.35f, s[1].transform.localPosition.y, 4);
        Assert.False(list[0] != null || wait.MoveNext());
        Assert.Same(trip, done);
        Assert.Equal(30, GameSystem.ProgressionController.GetModel().CurrentXp);
        // The coin reward of 40 is expected as the first entry of an array in wallet.json.
        Assert.Contains("[40,", File.ReadAllText(Folder + "/wallet.json"));

        list[1].SetSelectableForExpedition(true);
        EngineHost.Run(1f);
        list[1].KillAnimations();
        var alpha = s[2].color.a;
        // After KillAnimations, two more seconds leave the alpha exactly where it was frozen.
        EngineHost.Run(2f);
        Assert.Equal((true, alpha), (s[2].gameObject.activeSelf, s[2].color.a));
        var called = false;
        // The callback records whether the cloud still exists, so called being true shows the
        // callback runs before the object is destroyed.
        list[1].FadeAndDestroy(0f, () => called = list[1] != null);
        EngineHost.Run(2.05f);
        Assert.True(called && list[1] == null);
    }
}
