/// <summary>
/// Names custom task actions: introducing the next UI, or waiting for the animal view to close.
/// </summary>
public enum CustomTaskActionName
{
    IntroduceNextUi,
    WaitForAnimalViewClose
}
