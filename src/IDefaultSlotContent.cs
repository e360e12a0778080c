/// <summary>
/// Lets slot content decide whether it may be placed in a new slot of a level design.
/// </summary>
public interface IDefaultSlotContent
{
    bool CanBeSetInNewSlot(LevelDesign design, SlotSettings slot);
}
