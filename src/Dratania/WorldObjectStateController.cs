/*
 * Keeps an object's sprite in step with its IsoObject state and adds DOTween scale effects on
 * certain transitions. Start caches the components, subscribes UpdateState to StateChanged and
 * applies the sprite for the current state. OnDestroy removes that subscription. Entering the
 * under-construction state adds an IsoObjectBuilder and plays a squeeze. Leaving it initialises
 * any container, raises the building-placed event and pops the object from 75% to full size. Going
 * from Broken to Default spawns an effect and punches the scale before swapping the sprite.
 */
using DG.Tweening;
using UnityEngine;

namespace Dratania
{
    [RequireComponent(typeof(IsoObject))]
    [RequireComponent(typeof(WorldObjectData))]
    public class WorldObjectStateController : MonoBehaviour
    {
        private IsoObject _isoObject = null;
        private SpriteRenderer _spriteRenderer = null;
        private WorldObjectData _worldObjectData = null;

        // Use this for initialization
        private void Start()
        {
            _worldObjectData = GetComponent<WorldObjectData>();

            _isoObject = GetComponent<IsoObject>();
            // UpdateState only runs when StateChanged is raised, so the current state is applied
            // once by hand on the next line.
            _isoObject.StateChanged += UpdateState;
            
            _spriteRenderer = _isoObject.GetSpriteRenderer();
            _spriteRenderer.sprite = GetSpriteForState(_isoObject.State);
        }

        private void OnDestroy()
        {
            // _isoObject stays null if the object is destroyed before Start has run, and then
            // there is nothing to unsubscribe.
            if (_isoObject != null)
            {
                _isoObject.StateChanged -= UpdateState;
            }
        }

        private void UpdateState(WorldObjectState previousState, WorldObjectState newState)
        {
            if (previousState != WorldObjectState.UnderContruction && newState == WorldObjectState.UnderContruction)
            {
                _spriteRenderer.sprite = GetSpriteForState(newState);
                _isoObject.gameObject.AddComponent<IsoObjectBuilder>();
                PunchScaleIn();
            }
            else if (previousState == WorldObjectState.UnderContruction && newState != WorldObjectState.UnderContruction)
            {
                _spriteRenderer.sprite = GetSpriteForState(newState);
                IsoObjectContainer isoObjectContainer = GetComponent<IsoObjectContainer>();
                if (isoObjectContainer != null)
                {
                    isoObjectContainer.Init();
                }
                // This should be called when a building is placed
                GameEvents.OnBuildingPlacedEvent.Invoke(_worldObjectData);

                // Starts at 75% and eases to full size over 0.25s, with OutBack overshooting
                // slightly before it settles.
                transform.localScale = Vector3.one * 0.75f;
                transform.DOScale(Vector3.one, 0.25f).SetEase(Ease.OutBack);
            }
            // Make a fancy animation when the building is done and it get's destroyed
            else if (previousState == WorldObjectState.Broken && newState == WorldObjectState.Default)
            {
                GameSystem.TaskEventObjectController.CreateTaskEventObjectOnType(TaskEventObject.FancyAutoDestroyed, _isoObject);
                PunchScaleOut(0.3f);
                // The punch starts after a 0.3s delay, so swapping the sprite at 0.4s lands 0.1s
                // into the 0.28s punch.
                DOVirtual.DelayedCall(0.4f, () =>
                {
                    _spriteRenderer.sprite = GetSpriteForState(newState);
                });
            }
            else
            {
                _spriteRenderer.sprite = GetSpriteForState(newState);
            }
        }

        private void PunchScaleIn()
        {
            // A negative punch squeezes the object inward, and the punch tween returns it to its
            // starting scale when it ends.
            transform.DOPunchScale(Vector3.one * -0.04f, 0.5f, 1, 1);
        }

        private void PunchScaleOut(float delay = 0f)
        {
            transform.DOPunchScale(Vector3.one * 0.06f, 0.28f, 1, 1).SetDelay(delay);
        }

        private Sprite GetSpriteForState(WorldObjectState state)
        {
            // The default sprite covers Default and any state without its own case.
            Sprite sprite = _worldObjectData.DefaultSprite;
            switch (state)
            {
                case WorldObjectState.Broken:
                    sprite = _worldObjectData.BrokenSprite;
                    break;
                case WorldObjectState.UnderContruction:
                    sprite = _worldObjectData.UnderConstructionSprite;
                    break;
            }
            return sprite;
        }
    }
}
