/*
 * Maps a CustomTaskActionName to one of two scripts set in the inspector and yields that script's
 * Run result, so a calling coroutine waits on it. A name with no case yields nothing and ends at
 * once.
 */
using System.Collections;
using Dratania;

public class CustomTaskActionsHolder : Singleton<CustomTaskActionsHolder>
{
    public CustomTaskActionScript introduceNextUiBehaviour;
    public CustomTaskActionScript waitForAnimalViewClose;

    public IEnumerator RunScript(CustomTaskActionName script)
    {
        switch (script)
        {
            case CustomTaskActionName.IntroduceNextUi: yield return introduceNextUiBehaviour.Run(); break;
            case CustomTaskActionName.WaitForAnimalViewClose: yield return waitForAnimalViewClose.Run(); break;
        }
    }
}
