/*
 * Drives the tutorial's on-screen helpers: it toggles a text box and a confirm box, and animates a
 * hand that is created on first use and then reused. Hand calls take grid points, map them through
 * IsoUtils.Map3DTo2D and raise them by offsetY. RemoveTutorialHand destroys the hand, so the next
 * hand call creates a new one.
 */
using UnityEngine;

namespace Dratania
{
    public class TutorialManager : Singleton<TutorialManager>
    {
        [SerializeField]
        private TutorialBoxController _tutorialBox;

        [SerializeField]
        private WorldTutorialHandController _tutorialHandPrefab;

        [SerializeField]
        private GameObject _confirmPositionBox;

        /// <summary>
        /// Stays null until the first hand animation, and again after RemoveTutorialHand.
        /// </summary>
        private WorldTutorialHandController _tutorialHand;

        public void ShowTutorialBox(string text)
        {
            _tutorialBox.gameObject.SetActive(true);
            _tutorialBox.SetText(text);
        }

        public void HideTutorialBox()
        {
            _tutorialBox.gameObject.SetActive(false);
        }

        public void AnimateTutorialHandTap(Point point, float offsetY)
        {
            GetTutorialHand().SetPositionAndTap(ToWorld(point, offsetY));
        }

        public void AnimateTutorialHandToPosition(Point from, Point to, float move, float startWait, float endWait, float offsetY)
        {
            GetTutorialHand().SetStartPositionAndMoveTo(ToWorld(from, offsetY), ToWorld(to, offsetY), move, startWait, endWait);
        }

        public void RemoveTutorialHand()
        {
            if (_tutorialHand != null)
            {
                Destroy(_tutorialHand.gameObject);
            }
            // Cleared even when the object was already destroyed elsewhere, so the next animation
            // always makes a fresh hand.
            _tutorialHand = null;
        }

        public void ShowConfirmPositionBox(bool show = true)
        {
            _confirmPositionBox.SetActive(show);
        }

        private WorldTutorialHandController GetTutorialHand()
        {
            if (_tutorialHand == null)
            {
                // Instantiated with no parent, so the hand sits at the scene root.
                _tutorialHand = Instantiate(_tutorialHandPrefab);
            }
            return _tutorialHand;
        }

        private static Vector3 ToWorld(Point point, float offsetY)
        {
            // Example: with offsetY 0.5, the hand is drawn half a unit above the point's mapped
            // spot.
            return IsoUtils.Map3DTo2D(new Vector3(point.x, point.y, point.z)) + new Vector3(0f, offsetY, 0f);
        }
    }
}
