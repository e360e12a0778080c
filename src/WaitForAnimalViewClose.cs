/*
 * A task step that waits frame by frame while an AnimalFound view is anywhere on the navigation
 * stack, and ends at once if none is.
 */
using System.Collections;
using Dratania;
using Gameworks;

public class WaitForAnimalViewClose : CustomTaskActionScript
{
    public override IEnumerator Run()
    {
        while (NavigationManager.Instance.IsOpen(ViewName.AnimalFound))
        {
            yield return null;
        }
    }
}
