// Stand-in for NGUI, the game's UI package: labels, textures, sliders and the scale / position tweens.
// Nothing is drawn; the host prints what would be shown.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UITexture : MonoBehaviour { }

/// <summary>
/// A slider; when the player moves it, the host sends functionName to eventReceiver.
/// </summary>
public class UISlider : MonoBehaviour {
	public float value;
	public GameObject eventReceiver;
	public string functionName;
}

public class UIScrollBar : UISlider { }

/// <summary>
/// While enabled, moves from 'from' to 'to' over duration seconds after delay seconds, then turns
/// itself off. Tweens run on unscaled time, so they also play while the game is paused.
/// </summary>
public class UITweener : MonoBehaviour {
	public float duration = 1, delay;
	float fTime;

	public void ResetToBeginning() {
		fTime = 0;
		Sample(0);
	}

	protected virtual void Sample(float factor) { }

	void Update() {
		fTime += Time.unscaledDeltaTime;
		if (fTime < delay)
			return;
		float factor = duration > 0 ? Mathf.Clamp01((fTime - delay) / duration) : 1;
		Sample(factor);
		if (factor >= 1)
			enabled = false;
	}
}

public class TweenScale : UITweener {
	public Vector3 from, to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}
