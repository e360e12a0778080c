/*
 * EnableRoadMode turns the mode on and stores a callback, and DisableRoadMode turns it off and
 * calls that callback once. While the mode is on, each press maps the pointer to a grid point and
 * adds a road there if the world has a tile at it.
 */
using System;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// While road mode is on, a press adds a road on the tile under the pointer.
    /// </summary>
    public class RoadInput : Singleton<RoadInput>
    {
        private bool _enabled;
        private Action _onDisabled;

        public void EnableRoadMode(Action onDisabled)
        {
            _enabled = true;
            _onDisabled = onDisabled;
        }

        public void DisableRoadMode()
        {
            _enabled = false;
            // Clearing before invoking means a second Disable calls nothing, and a callback that
            // re-enables road mode keeps its new callback.
            var onDisabled = _onDisabled;
            _onDisabled = null;
            onDisabled?.Invoke();
        }

        private void Update()
        {
            if (!_enabled || !Input.GetMouseButtonDown(0))
                return;

            // Screen point to 2D world, then onto the ground grid with IsoUtils.
            var p = IsoUtils.Map2DToGrid(Camera.main.ScreenToWorldPoint(Input.mousePosition));
            if (World.Instance.GetTileAt(p) == null)
                Debug.Log("[RoadInput] Press outside the area");
            else
                World.Instance.AddRoad(p);
        }
    }
}
