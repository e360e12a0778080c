/*
 * Drives an orthographic camera over a diamond-shaped play area, combining scripted DOTween moves
 * and zooms with direct touch and mouse control. Init computes the area bounds and starts an
 * opening zoom and move; the tween methods return the controller so calls can be chained, but each
 * one starts its tween at once rather than after the previous call. Every LateUpdate first steers
 * toward a follow target, then either ends running tweens when the user presses, or applies drag,
 * fling inertia, pinch or scroll zoom, and finally clamps the rig into the area. Drag and pinch
 * share the stored previous-touch array, and any direct input clears the follow target.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;

namespace Dratania
{
    public class CameraController : Singleton<CameraController>
    {
        public static event Action OnPauseRendering;
        public static event Action OnResumeRendering;

        public Camera GetCamera => _camera;

        public bool DisableInteractions
        {
            get { return _disableInteractions; }
            set { this._disableInteractions = value; }
        }

        public float Size => _camera.orthographicSize;
        public float Ratio => _camera.aspect;

        [SerializeField]
        private bool _transitionIn;
        [SerializeField]
        private Camera _camera;
        [SerializeField]
        private Transform _cameraRig;
        [SerializeField]
        private float _transitionInTime = 3f;
        [SerializeField]
        private float _cameraMinSizeLimit = 3f;
        [SerializeField]
        private float _cameraMaxSizeLimit = 50f;
        [SerializeField]
        private bool _disableInteractions;
        [SerializeField]
        private Transform _target;
        [SerializeField]
        private FullScreenBlur fullScreenBlur;

        /// <summary>
        /// Corners of the bounding rectangle of the diamond; x bounds both sides and y runs from 0
        /// up to the cathetus.
        /// </summary>
        private Vector3 _bottomRightLimit;
        private Vector3 _topLeftLimit;
        private Vector3 _center;
        /// <summary>
        /// For areaSize 10 the hypotenuse is about 14.14 (full width of the diamond) and the
        /// cathetus half of that, about 7.07 (its full height).
        /// </summary>
        private float _hypotenuse;
        private float _cathetus;
        /// <summary>
        /// Stays false until Init runs, so clamping does nothing before the bounds exist.
        /// </summary>
        private bool _areaSet;

        private double _followSeconds;
        /// <summary>
        /// Wall-clock start of the current follow; null when no follow is active.
        /// </summary>
        private DateTime? _followTimeStart;

        private bool _isPaused;

        /// <summary>
        /// Slot 0 holds the last drag position or first pinch finger; slot 1 is non-null only while
        /// a pinch is in progress, which lets drag and pinch tell each other apart.
        /// </summary>
        private Vector2?[] _prevPosArr = new Vector2?[2];
        private Vector2 _oldTouchVector;
        private float _oldTouchDistance;

        /// <summary>
        /// Last non-zero per-frame pan delta in world units, replayed and decayed as fling inertia
        /// after release.
        /// </summary>
        private Vector3 _velocity;

        private void OnDestroy()
        {
            StopAllTransitions();
        }

        /// <summary>
        /// With areaSize 10: center (0, 3.54), top-left limit (-7.07, 7.07), bottom-right limit
        /// (7.07, 0).
        /// </summary>
        public void Init(int areaSize)
        {
            _hypotenuse = areaSize * Mathf.Sqrt(2);
            _cathetus = Mathf.Sin(Mathf.Deg2Rad * 30) * _hypotenuse;
            _center = new Vector3(0, _cathetus * .5F);
            _topLeftLimit = new Vector3(-_hypotenuse * .5F, _cathetus);
            _bottomRightLimit = new Vector3(_hypotenuse * .5F, 0f);

            bool isNewAccount = World.Instance.GetModel().IsNew;

            // Zoom and Move each start their tween immediately, so the move and the seven-second
            // zoom run side by side rather than in sequence.
            if (isNewAccount)
            {
                _cameraRig.position = _center;
                Zoom(1, 0f)
                    .Move(new Vector3(0f, _center.y * 0.05f), false, _transitionInTime * 0.6f, 0f, Ease.OutExpo)
                    .Zoom(0.36f, 7);
            }
            else if (_transitionIn)
            {
                _transitionInTime = 0;

                _cameraRig.position = _center;
                Zoom(0.5f, 0f).Move(new Vector3(0f, _center.y * 0.2f), is3D: false, time: _transitionInTime * 0.6f).Zoom(0.2f, _transitionInTime);
            }
            else
            {
                Zoom(0.2f, 0f).Move(new Vector3(0f, _center.y * 0.2f), false, 0f);
            }

            _areaSet = true;
        }

        public void ManageRendering(bool pause)
        {
            if (pause)
            {
                PauseRendering();
            }
            else
            {
                ResumeRendering();
            }
        }

        public void PauseRendering()
        {
            if (_isPaused)
                return;
            _isPaused = true;

            // The blur captures while the camera still renders; the coroutine switches the camera
            // off only a frame later.
            OnPauseRendering?.Invoke();

            fullScreenBlur.CaptureAndBlurBackground();
            StartCoroutine(DisableCameraNextFrame());
        }

        public void ResumeRendering()
        {
            if (!_isPaused)
                return;
            _isPaused = false;

            OnResumeRendering?.Invoke();

            fullScreenBlur.AnimateOut();
            GetCamera.enabled = true;
        }

        private IEnumerator DisableCameraNextFrame()
        {
            yield return null;
            // A resume before this frame keeps the camera on.
            if (_isPaused)
                GetCamera.enabled = false;
        }

        /// <summary>
        /// Return true if any transition is going on
        /// </summary>
        public bool InTransition()
        {
            // Checks only tweens whose target is the camera or the rig, the two targets every
            // tween method here uses.
            return DOTween.IsTweening(_camera) || DOTween.IsTweening(_cameraRig);
        }

        /// <summary>
        /// Maps 0..1 linearly onto the size limits; with limits 3 and 50, zoom 0.36 gives 3 + 0.36
        /// × 47 = 19.92. Values outside 0..1 are clamped first.
        /// </summary>
        public CameraController Zoom(float zoom, float time = 3f, Ease ease = Ease.InOutExpo, TweenCallback onComplete = null)
        {
            zoom = Mathf.Clamp01(zoom);
            float size = _cameraMinSizeLimit + zoom * (_cameraMaxSizeLimit - _cameraMinSizeLimit);
            _camera.DOOrthoSize(size, time).SetEase(ease).OnComplete(() => onComplete?.Invoke());
            return this;
        }

        public CameraController ZoomIn(float time = 3f, Ease ease = Ease.OutExpo, TweenCallback onComplete = null)
        {
            _camera.DOOrthoSize(_cameraMinSizeLimit, time).SetEase(ease).OnComplete(() => onComplete?.Invoke());
            return this;
        }

        public CameraController ZoomOut(float time = 3f, float delay = 0, Ease ease = Ease.OutExpo, TweenCallback onComplete = null)
        {
            _camera.DOOrthoSize(_cameraMaxSizeLimit, time).SetEase(ease).SetDelay(delay).OnComplete(() => onComplete?.Invoke());
            return this;
        }

        /// <summary>
        /// With is3D the position is first mapped through IsoUtils; negative y is raised to 0 and z
        /// is forced to 0 so the rig stays in its plane.
        /// </summary>
        public CameraController Move(Vector3 position, bool is3D = true, float time = 3f, float delay = 0, Ease ease = Ease.OutExpo, TweenCallback onComplete = null)
        {
            position = is3D ? IsoUtils.Map3DTo2D(position) : position;
            if (position.y < 0f)
                position.y = 0f;
            position.z = 0;

            _cameraRig.DOMove(position, time).SetEase(ease).SetDelay(delay).OnComplete(() => onComplete?.Invoke());
            return this;
        }

        /// <summary>
        /// With completeCurrentTransition the killed tweens jump to their end values instead of
        /// stopping where they are.
        /// </summary>
        public CameraController StopAllTransitions(bool completeCurrentTransition = false)
        {
            DOTween.Kill(_camera, completeCurrentTransition);
            DOTween.Kill(_cameraRig, completeCurrentTransition);
            return this;
        }

        /// <summary>
        /// This will override the current follow if previously set!
        /// </summary>
        public CameraController Follow(Transform target, double followTime = 1)
        {
            // Running tweens are killed so they do not fight the per-frame follow steering.
            StopAllTransitions();
            _followSeconds = followTime;
            _followTimeStart = DateTime.Now;
            _target = target;
            return this;
        }

        public CameraController StopFollow()
        {
            _followTimeStart = null;
            _followSeconds = 0;
            _target = null;
            return this;
        }

        private void Start()
        {
            if (_camera == null)
                _camera = Camera.main;
            if (_cameraRig == null)
                _cameraRig = transform;
        }

        private void LateUpdate()
        {
            // While rendering is paused all motion state is reset, so resuming does not replay a
            // stale fling or drag.
            if (!GetCamera.enabled)
            {
                StopAllTransitions();
                _velocity = Vector3.zero;
                ClearPrevPos();
                return;
            }

            if (_target != null)
            {
                // Follow duration is measured in wall-clock time, while the steering step per
                // frame scales with Time.deltaTime.
                if (_followTimeStart != null && (DateTime.Now - _followTimeStart.Value).TotalSeconds <= _followSeconds)
                {
                    _cameraRig.position = Vector3.Slerp(_cameraRig.position, IsoUtils.Map3DTo2D(_target.localPosition), Time.deltaTime * 5);
                }
                else
                {
                    StopFollow();
                }
            }

            // Returning here also skips the final clamp.
            if (_disableInteractions)
            {
                _velocity = Vector3.zero;
                ClearPrevPos();
                return;
            }

            if (InTransition())
            {
                // Any press or touch during a scripted transition kills it so the user takes over.
                if (Input.GetMouseButton(0) || (Input.touchSupported && Input.touchCount > 0))
                {
                    StopAllTransitions();
                }
            }

            if (Input.touchSupported)
            {
                // No touches plays inertia; one moving touch pans; two or more pinch. One
                // stationary touch does nothing and keeps the stored position.
                if (Input.touchCount == 0)
                {
                    MoveAfterRelease();
                    ClearPrevPos();
                }
                else if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    SetPosition(Input.GetTouch(0).position);
                }
                else if (Input.touchCount > 1)
                {
                    SetZoom(Input.GetTouch(0).position, Input.GetTouch(1).position);
                }
            }
            else
            {
                if (Input.GetMouseButton(0))
                {
                    SetPosition(Input.mousePosition);
                }
                else
                {
                    MoveAfterRelease();
                    ClearPrevPos();
                }

                // Positive scroll raises the orthographic size, so it zooms out.
                float zoom = Input.GetAxis("Mouse ScrollWheel");
                if (zoom > 0)
                {
                    SetZoom(zoom);
                }
                else if (zoom < 0)
                {
                    SetZoom(zoom);
                }
            }

            // Runs after follow, tweens, drag and inertia have all moved the rig this frame.
            ClampCameraPosition();
        }

        private void ClampCameraPosition()
        {
            if (!_areaSet)
                return;

            float minX;
            // Allowed half-width grows with y to the middle and shrinks above it; with cathetus
            // 7.07, y = 2 allows |x| ≤ 4, y = 5 allows |x| ≤ 4.14, and y = 0 or the top forces x =
            // 0.
            if (_cameraRig.position.y < (_cathetus * .5F))
            {
                minX = (_cameraRig.position.y * 2);
            }
            else
            {
                minX = ((_cathetus - _cameraRig.position.y) * 2);
            }
            minX = Mathf.Max(minX, 0f);

            if (_cameraRig.position.x < -minX)
            {
                _cameraRig.position = new Vector3(-minX, _cameraRig.position.y, _cameraRig.position.z);
            }
            if (_cameraRig.position.x > minX)
            {
                _cameraRig.position = new Vector3(minX, _cameraRig.position.y, _cameraRig.position.z);
            }

            // Then the rig is held inside the bounding rectangle, which mainly bounds y to
            // 0..cathetus.
            if (_cameraRig.position.x < _topLeftLimit.x)
            {
                _cameraRig.position = new Vector3(_topLeftLimit.x, _cameraRig.position.y, _cameraRig.position.z);
            }
            if (_cameraRig.position.y > _topLeftLimit.y)
            {
                _cameraRig.position = new Vector3(_cameraRig.position.x, _topLeftLimit.y, _cameraRig.position.z);
            }

            if (_cameraRig.position.x > _bottomRightLimit.x)
            {
                _cameraRig.position = new Vector3(_bottomRightLimit.x, _cameraRig.position.y, _cameraRig.position.z);
            }
            if (_cameraRig.position.y < _bottomRightLimit.y)
            {
                _cameraRig.position = new Vector3(_cameraRig.position.x, _bottomRightLimit.y, _cameraRig.position.z);
            }
        }

        private void ClearPrevPos()
        {
            _prevPosArr[0] = null;
            _prevPosArr[1] = null;
        }

        private void MoveAfterRelease()
        {
            // Decays by 0.82 per frame, not per second; a delta of 1 unit falls to about 0.137
            // after ten frames.
            if (_velocity.sqrMagnitude > 0f)
            {
                _cameraRig.position += _velocity;
                _velocity *= .82f;
            }
        }

        private void SetPosition(Vector3 inputPosition)
        {
            _target = null;

            // Starts a new drag if nothing is stored or if a pinch was in progress, so switching
            // from two fingers to one does not jump.
            if (_prevPosArr[0] == null || _prevPosArr[1] != null)
            {
                _prevPosArr[0] = (Vector2)inputPosition;
                _prevPosArr[1] = null;
            }
            else
            {
                // Converts pixels to world units, since the view spans 2 × orthographicSize over
                // Screen.height; with size 10 and height 1000, a 100-pixel drag moves 2 units.
                // Prev minus current makes the content follow the finger.
                Vector3 deltaPos = ((_prevPosArr[0] - (Vector2)inputPosition) * _camera.orthographicSize / Screen.height) * 2f ?? new Vector3();
                if (_camera.transform.rotation != Quaternion.identity)
                {
                    // A pitched camera foreshortens vertical movement, so y is stretched by
                    // 1/sin(pitch); at 30° pitch that doubles it.
                    float pitchScale = 1 / Mathf.Sin(Mathf.Deg2Rad * _camera.transform.localEulerAngles.x);
                    _cameraRig.position += _cameraRig.TransformDirection(deltaPos.x, deltaPos.y * pitchScale, 0);
                }
                else
                {
                    _cameraRig.position += _cameraRig.TransformDirection(deltaPos.x, deltaPos.y, 0);
                }

                _prevPosArr[0] = (Vector2)inputPosition;


                // A frame without movement keeps the previous velocity, so the fling speed is not
                // lost when the finger pauses before release.
                if (deltaPos.sqrMagnitude > 0f)
                {
                    _velocity = deltaPos;
                }
            }
        }

        private void SetZoom(float scrollWheel)
        {
            _target = null;

            // Each scroll unit changes the size by a third of a unit, within the min and max
            // limits.
            float size = _camera.orthographicSize + scrollWheel / 3f;
            _camera.orthographicSize = Mathf.Clamp(size, _cameraMinSizeLimit, _cameraMaxSizeLimit);
        }

        private void SetZoom(Vector3 inputPositionA, Vector3 inputPositionB)
        {
            _target = null;

            // First pinch frame only records both fingers and their distance; zoom starts on the
            // next frame.
            if (_prevPosArr[1] == null)
            {
                _prevPosArr[0] = (Vector2)inputPositionA;
                _prevPosArr[1] = (Vector2)inputPositionB;
                _oldTouchVector = (_prevPosArr[0] - _prevPosArr[1]) ?? Vector2.zero;
                _oldTouchDistance = _oldTouchVector.magnitude;
            }
            else
            {
                Vector2 screen = new Vector2(Screen.width, Screen.height);

                Vector2[] posArr = { inputPositionA, inputPositionB };
                Vector2 touchVector = posArr[0] - posArr[1];
                float touchDistance = touchVector.magnitude;

                // Keeps the world point under the pinch midpoint fixed: add the old midpoint's
                // offset from screen center at the old size, rescale, then subtract the new
                // midpoint's offset at the new size; this also pans as the midpoint moves.
                _cameraRig.position += _cameraRig.TransformDirection(((_prevPosArr[0] + _prevPosArr[1] - screen) * _camera.orthographicSize / screen.y) ?? Vector2.zero);
                // Size scales by old over new finger distance; spreading from 200 to 400 pixels
                // halves the size, for example 20 to 10, before clamping.
                _camera.orthographicSize = Mathf.Clamp(_camera.orthographicSize * _oldTouchDistance / touchDistance, _cameraMinSizeLimit, _cameraMaxSizeLimit);
                _cameraRig.position -= _cameraRig.TransformDirection((posArr[0] + posArr[1] - screen) * _camera.orthographicSize / screen.y);

                _prevPosArr[0] = posArr[0];
                _prevPosArr[1] = posArr[1];
                _oldTouchVector = touchVector;
                _oldTouchDistance = touchDistance;
            }
        }
    }
}
