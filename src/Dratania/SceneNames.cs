/*
 * Names the three scenes: Loader, Park and Match3, with Loader as 0.
 */
namespace Dratania
{
    public enum SceneNames
    {
        Loader,
        Park,
        Match3
    }
}
