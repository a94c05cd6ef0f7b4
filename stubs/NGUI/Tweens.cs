// Stand-in for NGUI's tweens (not NGUI): the tweener moves its value from `from` (factor 0) to `to`
// (factor 1) over duration, forward or in reverse, then disables itself and runs onFinished.
// As NGUI's do by default, they run on while the game is paused (unscaled time).
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate> ();
	float direction = 1;

	public void PlayForward () { Play (1); }
	public void PlayReverse () { Play (-1); }

	void Play (float direction)
	{
		this.direction = direction;
		enabled = true;
	}

	protected void Update ()
	{
		tweenFactor = Mathf.Clamp01 (tweenFactor + direction * Time.unscaledDeltaTime / duration);
		Sample (tweenFactor);
		if (tweenFactor == (direction > 0 ? 1 : 0)) {
			enabled = false;
			onFinished.ForEach (d => d.Execute ());
		}
	}

	protected abstract void Sample (float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample (float factor) { transform.localPosition = Vector3.Lerp (from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3 (1, 1, 1), to = new Vector3 (1, 1, 1);

	protected override void Sample (float factor) { transform.localScale = Vector3.Lerp (from, to, factor); }
}

public class TweenVolume : UITweener
{
	public float from = 1, to = 1;

	protected override void Sample (float factor) { GetComponent<AudioSource> ().volume = from + (to - from) * factor; }
}

// Calls the named method of its target, private ones included.
public class EventDelegate
{
	readonly MonoBehaviour target;
	readonly string methodName;

	public EventDelegate (MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute () { Engine.Send (target, methodName); }
}
