/*
 * Checks that an agent sent to the Fountain arrives on a set frame and raises its reached event
 * exactly once, and that the instant move puts it on the target at once.
 */
using Dratania;
using UnityEngine;
using Xunit;

public class AgentTests : TestWorld
{
    [Fact]
    public void AnAgentWalksToItsTargetAtItsSpeedAndSaysSoOnce()
    {
        Scenes.BuildLoader();
        EngineHost.Run(1.1f);
        var target = World.Instance.GetFirstIsoObjectWithName("Fountain").transform;
        var agent = EngineHost.Create("Agent");
        var walker = agent.AddComponent<NavMeshAgentControllerBase>().Set("_speed", 2f);
        agent.SetActive(true);
        int reached = 0;
        walker.OnReachedDestination += () => reached++;
        walker.MoveToObject(target.GetComponent<IsoObject>());
        EngineHost.Run(1.4f);
        Assert.Equal(0, reached);
        EngineHost.Step();
        Assert.Equal(target.position, agent.transform.position);
        // A further second at the target still leaves the count at one, so the event does not fire
        // every frame.
        EngineHost.Run(1f);
        Assert.Equal(1, reached);

        agent.transform.position = Vector3.zero;
        walker.MoveToObjectInstant(target.GetComponent<IsoObject>());
        Assert.Equal(target.position, agent.transform.position);
    }
}
