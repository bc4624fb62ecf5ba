/*
 * Camera shake singleton that moves this object around the position captured in Start and, when
 * rgbEffect is set, drives its colour shifts along with the motion. The overloads all start a
 * coroutine: ShakeScreen jitters randomly for a duration, BounceScreen holds one offset. Both end
 * by restoring startPosition and zeroing the shifts, and overlapping shakes are not cancelled.
 */
using UnityEngine;
using System.Collections;

public class ScreenShake : MonoBehaviour {

	public static ScreenShake Instance;

	Vector3 startPosition;

	public RGBEffect rgbEffect;

	//How long will the camera shake when activated
	[Tooltip("The default duration of the screenshake.")]
	public float defaultDuration = 0.1f;

	//How far will it travel
	[Tooltip("The default amplitude the camera travels")]
	public float defaultAmplitude = 0.5f;

	void Start ()
	{
		if (Instance == null) 
		{
			//if not, set instance to this
			Instance = this;
		}
		//If instance already exists and it's not this:
		else if (Instance != this) 
		{
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of this script.
			Debug.LogWarning("Second screen shake created, deleting this script!");
			Destroy(this);
		}

		// Rest position every shake returns to.
		startPosition = transform.position;
	}
	
	public void Shake()
	{
		Shake(defaultDuration, defaultAmplitude);
	}

	public void ShakeDuration(float duration)
	{
		Shake(duration, defaultAmplitude);
	}

	public void ShakeAmplitude(float amplitude)
	{
		Shake(defaultDuration, amplitude);
	}

	public void Shake (float duration, float amplitude)
	{
		StartCoroutine(ShakeScreen(duration, amplitude));
	}

	public void Shake(Vector2 direction)
	{
		Shake(defaultDuration, direction);
	}

	public void Shake (float duration, Vector2 direction)
	{
		StartCoroutine(BounceScreen(direction, duration));
	}

	public void Shake (float amplitude, float frequency, float duration)
	{
		StartCoroutine(ShakeScreen(duration, amplitude));
	}

	IEnumerator ShakeScreen(float duration, float amplitude)
	{
		// Unscaled time keeps the shake running when Time.timeScale is slowed or zero.
		float startTime = Time.unscaledTime;

		while(Time.unscaledTime - startTime < duration)
		{
			// A new random point in the unit circle scaled by amplitude each frame; amplitude 0.5
			// keeps the offset within 0.5 units.
			Vector2 rndm = Random.insideUnitCircle;
			transform.position = startPosition + (Vector3)rndm * amplitude;

			if(rgbEffect)
			{
				// Channel shifts mirror the offset per channel at 0.02 times amplitude, so
				// amplitude 0.5 gives shifts up to 0.01.
				rgbEffect.redShift = rndm * 0.02f * amplitude;
				rgbEffect.greenShift = new Vector2(-rndm.x, rndm.y) * 0.02f * amplitude;
				rgbEffect.blueShift = new Vector2(-rndm.x, -rndm.y) * 0.02f * amplitude;
			}

			yield return new WaitForEndOfFrame();
		}

		transform.position = startPosition;

		if(rgbEffect)
		{
			transform.position = startPosition;
			rgbEffect.redShift = Vector2.zero;
			rgbEffect.greenShift = Vector2.zero;
			rgbEffect.blueShift = Vector2.zero;
		}
	}

	IEnumerator BounceScreen (Vector2 direction, float duration)
	{
		// The offset is added to the current position, but the end step returns to startPosition.
		transform.position += (Vector3)direction;

		if(rgbEffect)
		{
			// Normalizing fixes each shift's length at 0.01 whatever the direction's size; a zero
			// direction gives zero shift.
			rgbEffect.redShift = new Vector2(direction.x, direction.y).normalized * 0.01f;
			rgbEffect.greenShift = new Vector2(-direction.x, direction.y).normalized * 0.01f;
			rgbEffect.blueShift = new Vector2(direction.x, -direction.y).normalized * 0.01f;
		}

		// Unlike ShakeScreen, this wait uses scaled time.
		yield return new WaitForSeconds(duration);

		transform.position = startPosition;

		if(rgbEffect)
		{
			transform.position = startPosition;
			rgbEffect.redShift = Vector2.zero;
			rgbEffect.greenShift = Vector2.zero;
			rgbEffect.blueShift = Vector2.zero;
		}
	}
}
