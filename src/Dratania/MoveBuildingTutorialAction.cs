/*
 * Walks the player through moving a building in three stages: tap it, drag it, then confirm its
 * position. Each stage shows a tutorial box or hand and polls once per frame for a flag set by a
 * HabitatEditorController event handler. All three handlers are subscribed before any waiting
 * begins, so no event is missed. A restore skips the whole walk-through.
 */
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class MoveBuildingTutorialAction : AbstractTaskAction
    {
        [SerializeField]
        private IsoObject isoObjectTarget;

        private bool tappedBuilding = false;
        private bool movedBuilding = false;
        private bool confirmedPosition = false;

        private Point originalGridCoord;

        private IsoObject tutorialBuilding;

        public MoveBuildingTutorialAction(IsoObject isoObject)
        {
            isoObjectTarget = isoObject;
        }

        public override IEnumerator ExecuteAction(bool restoreEndState = false)
        {
            if (restoreEndState)
            {
                yield break;
            }

            HabitatEditorController.Instance.OnEditModeEnabled += OnBuildingTapped;
            HabitatEditorController.Instance.OnEditModeInputUp += OnBuildingDraggedToPosition;
            HabitatEditorController.Instance.OnEditModeDisabled += OnEditModeDisabled;

            tutorialBuilding = World.Instance.GetFirstIsoObjectWithName(isoObjectTarget.IsoObjectModel.PrefabName);

            originalGridCoord = tutorialBuilding.GridCoordinate;

            // Half of the building's BaseSize.z, passed to both hand animations as their starting
            // offset.
            var startOffsetY = tutorialBuilding.BaseSize.z/2;

            TutorialManager.Instance.ShowTutorialBox("TAP THE BUILDING");

            // The tap animation plays at the building's current grid coordinate.
            TutorialManager.Instance.AnimateTutorialHandTap(tutorialBuilding.GridCoordinate, startOffsetY);

            while(!tappedBuilding)
            {
                yield return null;
            }

            TutorialManager.Instance.ShowTutorialBox("NOW MOVE IT");
            // The hand moves from the building's grid coordinate toward the coordinate of the tile
            // at Point(5, 0, 5).
            TutorialManager.Instance.AnimateTutorialHandToPosition(tutorialBuilding.GridCoordinate, World.Instance.GetTileAt(new Point(5, 0, 5)).coordinate, 1.0f, 0.2f, 0.6f, startOffsetY);

            // Set by any OnEditModeInputUp since the walk-through started; the building's final
            // position is not checked.
            while (!movedBuilding)
            {
                yield return null;
            }

            TutorialManager.Instance.RemoveTutorialHand();
            TutorialManager.Instance.HideTutorialBox();
            TutorialManager.Instance.ShowConfirmPositionBox();

            // Confirmation is detected as edit mode being disabled.
            while (!confirmedPosition)
            {
                yield return null;
            }

            // The tap handler unsubscribed itself; the drag and disable handlers go here.
            HabitatEditorController.Instance.OnEditModeInputUp -= OnBuildingDraggedToPosition;
            HabitatEditorController.Instance.OnEditModeDisabled -= OnEditModeDisabled;
            TutorialManager.Instance.ShowConfirmPositionBox(false);

            yield return null;
        }

        void OnBuildingTapped(EditableIsoObject isoObject)
        {
            tappedBuilding = true;
            // Unsubscribing here keeps later entries into edit mode from reaching this tutorial.
            HabitatEditorController.Instance.OnEditModeEnabled -= OnBuildingTapped;
        }

        void OnBuildingDraggedToPosition()
        {
            movedBuilding = true;
        }

        void OnEditModeDisabled()
        {
            confirmedPosition = true;
        }
    }
}
