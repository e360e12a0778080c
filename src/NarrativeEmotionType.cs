/// <summary>
/// Emotions a narrative can show; normal is first and therefore the default value.
/// </summary>
public enum NarrativeEmotionType 
{
    normal,
    happy,
    sad,
    laugh,
    think,
    greeting
}
