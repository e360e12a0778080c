/// <summary>
/// Exposes a settable layer together with a separate OnChangeLayer callback and per-layer reward.
/// </summary>
public interface ILayered
{
    // the most bottom layer
    int GetLayerCount();

    // the current layer
    int layer { get; set; }

    void OnChangeLayer(int layer);

    int destroyLayerReward { get; }
}
