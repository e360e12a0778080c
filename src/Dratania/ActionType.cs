/*
 * Lists every kind of step an action can perform, from placing buildings and roads to camera
 * moves, narrative and UI toggles.
 */
namespace Dratania
{
    public enum ActionType
    {
        /// <summary>
        /// Values follow declaration order, so inserting a member renumbers all later ones wherever
        /// they are stored as integers.
        /// </summary>
        PlaceBuilding,
        StartNarrative,
        LaunchExpedition,
        WaitSeconds,
        PlaceRoads,
        MoveCamera,
        DisableUI,
        EnableUI,
        OpenView,
        CustomScript,
        WaitForBuilding,
        Narrative,
        EnableVisitors,
        PopViewToRoot,
        AddEventObjectToWorldObject,
        RemoveEventAction,
        MoveAgentToObject,
        ChangeState,
        ReplaceObject,
        OpenMatch3,
        ZoomCamera,
        MoveAndZoomCamera,
        MoveBuildingTutorial
    }
}
