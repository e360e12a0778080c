/// <summary>
/// Setup hooks for slot content, called with a slot alone or with its content info.
/// </summary>
public interface INeedToBeSetup
{
    void OnSetupByContentInfo(Slot slot, SlotContent info);
    void OnSetup(Slot slot);
}
