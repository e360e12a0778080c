/// <summary>
/// Lists three ways a building edit can run: default, or placing from a purchase or a task.
/// </summary>
public enum BuildingEditMode
{
    Default,
    PlaceFromPurchase,
    PlaceFromTask
}
