/*
 * Controls one cloud made of two sprite layers, a big one and a small one, and cross-fades them
 * with DOTween when the cloud's expedition selectability changes. Each fade first activates its
 * layer and deactivates it again after fading out. FadeAndDestroy lifts and fades the small layer,
 * runs the caller's callback and then destroys the cloud's object. KillAnimations, which also runs
 * on destroy, stops pending tweens on both layers and their transforms.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;

public class Cloud : MonoBehaviour
{
	#region SF & V

	[SerializeField]
	private SpriteRenderer bigCloud = default;

	[SerializeField]
	private SpriteRenderer smallCloud = default;

	[SerializeField]
	private GameObject expeditionSelect = default;

	[SerializeField]
	private Point coordinate = default;

	private bool isExpeditionMode = false;
	private bool isSelectableForExpedition = false;

	#endregion SF & V

	#region MonoBehavior

	private void OnDestroy()
	{
		KillAnimations();
	}

	// Use this for initialization
	void Start()
	{
		// The expedition selector starts hidden until something turns expedition mode on.
		SetExpeditionSelectMode(false);
	}

	#endregion MonoBehavior

	#region Public

	public void SetSelectableForExpedition(bool selectable, bool animate=false)
    {
        isSelectableForExpedition = selectable;
	    // Both fades take 2 s with no delay. Selectable true fades the big layer out and the small
	    // one in, and false does the reverse.
	    Fade(bigCloud, !selectable, 0, null);
		Fade(smallCloud, selectable, 0, null);
    }

	private void Fade(SpriteRenderer spriteRenderer, bool fadeIn, float delay, Action doneCallback)
	{
		// The layer is activated first so that one hidden by an earlier fade-out can fade back in.
		spriteRenderer.gameObject.SetActive(true);
        var fadeTime = 2f;
        var alphaValue = fadeIn ? 1f : 0f;
        spriteRenderer.DOFade(alphaValue, fadeTime).SetDelay(delay).OnComplete(() =>
		{
			if (doneCallback != null)
			{
				doneCallback();
			}
			// Deactivation happens only on a fade-out, and after the callback has run.
			if (!fadeIn)
			{
				spriteRenderer.gameObject.SetActive(false);
			}
		}
		);

	}

	public bool SelectableForExpedition()
    {
        return isSelectableForExpedition;
    }    

	public void FadeAndDestroy(float delay, Action doneCallback)
	{
		// The small layer rises 0.35 units over the same 2 s and with the same delay as its fade,
		// while the big layer is left as it is.
		smallCloud.transform.DOLocalMoveY(smallCloud.transform.localPosition.y + 0.35f, 2f).SetDelay(delay);
		Fade(smallCloud, fadeIn: false, delay: delay, doneCallback: () =>
		{
			if (doneCallback != null)
			{
				doneCallback();
			}
			// The caller's callback runs before the object is destroyed, so it can still reach
			// this cloud.
			Destroy(gameObject);
		}
		);
	}

	public void SetExpeditionSelectMode(bool expeditionMode)
	{
		this.isExpeditionMode = expeditionMode;
		expeditionSelect.SetActive(expeditionMode);
	}

    public bool IsExpeditionMode()
    {
        return isExpeditionMode;
    }

    #endregion Public

    public Point Coordinate
	{
		get { return coordinate; }
		set
		{
			coordinate = value;
		}
	}

	public void KillAnimations()
	{
		if (smallCloud != null)
		{
			smallCloud.DOKill();
			smallCloud.transform.DOKill();
		}

		if (bigCloud != null)
		{
			bigCloud.DOKill();
			bigCloud.transform.DOKill();
		}
	}
}
