/*
 * Runs a task marker that floats above an iso object, forwards taps to a callback and animates
 * with DOTween. Init places the marker, stores the task and callback, and subscribes SetState to
 * the task's state changes. OnEnable grows the marker in. When that finishes, AnimateAvailable
 * starts a pulse that re-runs itself on completion until AnimateDown sets killing. OnDisable and
 * OnDestroy kill the tweens that target the marker and image transforms.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Dratania
{
    public class WorldTaskCanvasController : MonoBehaviour
	{
		#region variables
		[Header("UI References")]
		[SerializeField] private Image taskStatusIndicator = null;
		[SerializeField] private Image pulseImage = null;

		public System.Action<Task> OnTapped;

		private Task task;
		private bool killing = false;
		private bool isInited;
		#endregion


		#region Init and unity tick
		// Use this for initialization
		void Start ()
		{
			
		}

		void Update()
        {
			// Setting the world rotation every frame keeps the marker upright however its parent
			// is rotated.
			transform.rotation = Quaternion.identity;
		}

		public void OnEnable()
		{
			AnimateUp();
		}

		public void OnDisable()
		{
			DOTween.Kill(this.transform, false);
			DOTween.Kill(this.pulseImage.transform, false);
			DOTween.Kill(this.taskStatusIndicator.transform, false);
		}

		public void OnDestroy()
		{
			DOTween.Kill(this.transform, false);
			DOTween.Kill(this.pulseImage.transform, false);
			DOTween.Kill(this.taskStatusIndicator.transform, false);
			// task is only assigned once Init succeeds, so the flag guards the unsubscribe.
			if (isInited)
				task.OnStateChanged -= SetState;
		}

		public bool Init(Task task, IsoObject isoParent, System.Action<Task> OnTapped)
		{
			// On a null task or callback, the marker stays uninitialised and the caller gets
			// false.
			if (task == null || OnTapped == null) {
				Debug.LogError( "WorldTaskCanvas: Tried to init with null task or callback." );
				return false;
			}

			// The height scales with the parent's footprint. A real base size x of 2 gives y =
			// 1.2, and PinOffset is added after that.
			float y = isoParent.RealBaseSize().x * 0.6f;
			transform.localPosition = new Vector3( 0, y, 0 ) + isoParent.PinOffset;

			this.task = task;
			this.OnTapped = OnTapped;
			// The subscription is removed when the marker is destroyed.
			task.OnStateChanged += SetState;
			SetState( task.State );
			// This is the only place that sets the indicator colour.
			if ( task.IsExpeditionTask )
				taskStatusIndicator.color = Color.yellow;
			isInited = true;
			return true;
		}

		public void SetState( TaskState state ) {
			AnimateToState( state );
		}

		private void AnimateToState( TaskState state ) {
			switch ( state ) {
				case TaskState.Available:
					
					break;
				case TaskState.ViewingTask:
					
					break;
				case TaskState.Accepted:
					
					break;
			}
        }
		#endregion

		public void OnTap()
		{
			if (OnTapped != null)
			{
				OnTapped(task);
			}
		}

		public void AnimateUp()
        {
			killing = false;
			transform.localScale = Vector3.zero;
			// Grows from zero over 1.25s. The overshoot/amplitude of 0.1 is set on the tween that
			// OnComplete returns.
			transform.DOScale(Vector3.one, 1.25f).SetEase(Ease.OutElastic).OnComplete(() =>
			{
				AnimateAvailable();
			}).easeOvershootOrAmplitude = 0.1f;
		}

		public void AnimateDown(bool kill = false, float delay = 0f )
		{
			// Setting killing first stops AnimateAvailable from starting another pulse cycle while
			// the marker shrinks away; AnimateUp clears it.
			killing = true;
			// With kill true, the game object is destroyed once the 0.5s shrink finishes, after
			// any delay.
			transform.DOScale(Vector3.zero, 0.5f).SetEase(Ease.InBack).SetDelay(delay).OnComplete(() => { if (kill) { Destroy(gameObject); } });
		}

		private void AnimateAvailable()
		{
			if (killing) { return; }

			// The pulse runs for Available tasks or for any expedition task. Otherwise the image
			// is reset once and the loop stops.
			if (task.State == TaskState.Available || task.IsExpeditionTask)
			{
				// Set off
				pulseImage.transform.localScale = Vector3.one;
				pulseImage.SetAlpha(1f);

				// Animate to
				float duration = 1.6f;
				// The target lets OnDisable and OnDestroy kill the sequence.
				Sequence s = DOTween.Sequence().SetTarget(pulseImage.transform);
				s.Prepend(pulseImage.DOFade(0f, duration)).SetEase(Ease.OutBounce);
				// Fades to zero and grows to 1.5× together over 1.6s. On completion the method
				// calls itself, which restarts the cycle from full size and alpha.
				s.Join(pulseImage.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), duration)
				)
				.SetEase(Ease.OutBounce).OnComplete(() =>
				{
					AnimateAvailable();
				});
			}
			else
			{
				pulseImage.transform.localScale = Vector3.one;
				pulseImage.SetAlpha(1f);
			}
		}

		public Task GetTask()
        {
			return task;
        }
	}

}
