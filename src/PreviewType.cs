/// <summary>
/// Kinds of preview: Target, Complete or Current, with Target as the default value.
/// </summary>
public enum PreviewType
{
    Target,
    Complete,
    Current
}
