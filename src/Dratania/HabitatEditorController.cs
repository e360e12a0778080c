using System;
using UnityEngine;

namespace Dratania
{
    /// <summary>
    /// A press on an editable object enables edit mode for it (a tap selects); a press on the object
    /// being edited drags it: while held it follows the tile under the pointer, and the release
    /// invokes OnEditModeInputUp. DisableEditMode (the confirm button) leaves edit mode.
    /// </summary>
    public class HabitatEditorController : Singleton<HabitatEditorController>
    {
        public event Action<EditableIsoObject> OnEditModeEnabled;
        public event Action OnEditModeInputUp;
        public event Action OnEditModeDisabled;

        private EditableIsoObject _editing;
        private bool _dragging;
        private bool _cameraWasDisabled;

        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                var isoObject = World.Instance.GetObjectAt(PointerTile());
                var editable = isoObject != null ? isoObject.GetComponent<EditableIsoObject>() : null;
                if (editable == null)
                    return;

                if (editable != _editing)
                {
                    if (_editing != null)
                        _editing.State = EditableObjectState.Default;
                    _editing = editable;
                    editable.State = EditableObjectState.EditModeIddle;
                    OnEditModeEnabled?.Invoke(editable);
                    return;
                }

                // The camera would pan with the drag and keep the same tile under the pointer.
                _dragging = true;
                _cameraWasDisabled = CameraController.Instance.DisableInteractions;
                CameraController.Instance.DisableInteractions = true;
            }
            else if (_dragging && Input.GetMouseButtonUp(0))
            {
                _dragging = false;
                CameraController.Instance.DisableInteractions = _cameraWasDisabled;
                OnEditModeInputUp?.Invoke();
            }
            else if (_dragging && Input.GetMouseButton(0))
            {
                var p = PointerTile();
                if (World.Instance.GetTileAt(p) != null)
                    _editing.GetComponent<IsoObject>().GridCoordinate = p;
            }
        }

        public void DisableEditMode()
        {
            if (_editing == null)
                return;
            _editing.State = EditableObjectState.Default;
            _editing = null;
            OnEditModeDisabled?.Invoke();
        }

        private Point PointerTile()
        {
            return IsoUtils.Map2DToGrid(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        }
    }
}
