/// <summary>
/// Names the task event objects: Smoke and FancyAutoDestroyed, with Smoke as 0.
/// </summary>
public enum TaskEventObject
{
    Smoke,
    FancyAutoDestroyed
}
