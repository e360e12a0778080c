/// <summary>
/// Names two outcomes of a comparison: deactivating something or locking a button.
/// </summary>
public enum ComparisonAction
{
    Deactivate,
    LockButton
}
