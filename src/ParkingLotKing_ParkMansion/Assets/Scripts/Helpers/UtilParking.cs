/*
 * Static helpers for material alpha, angle wrapping, timer text and opening URLs.
 */
using UnityEngine;

public static class UtilParking {

	public static void SetAlpha(GameObject gameObj, float alphaValue) {

		Material mat = gameObj.GetComponent<Renderer>().material;

		Color c = mat.color;
		c.a = alphaValue;
		mat.color = c;
	}

	/// <summary>
	/// Round-trips the angle through sine and cosine to wrap it into -180 to 180, so 270 becomes
	/// -90.
	/// </summary>
	public static float NormalizeAngleDeg(float value)
	{
		const float RAD_TO_DEG = 180f / Mathf.PI;
		const float DEG_TO_RAD = Mathf.PI / 180f;
		
		value *= DEG_TO_RAD;
		value = Mathf.Atan2(Mathf.Sin(value), Mathf.Cos(value));
		return value * RAD_TO_DEG;
	}
	
	public static float ShortAngleDifDeg(float val1, float val2)
	{
		// For example, 350 and 10 differ by 340, which wraps to -20.
		return NormalizeAngleDeg(val1 - val2);
	}

	public static string FormatSeconds(float time) {
		// Formats minutes, seconds and hundredths, so 65.25 gives 01:05:25.
		return string.Format("{0:D2}:{1:D2}:{2:D2}", (int)time / 60, (int)time % 60, ((int)(time * 100)) % 100);
	}

	//Open a URL in the web browser.
	public static void OpenURL(string url)
	{
		Debug.Log("Open Url: " + url);
		if(Application.isWebPlayer) {
			// Backslashes and single quotes are escaped so the URL stays inside the quoted
			// JavaScript string.
			string safeUrl = url == null ? string.Empty : url.Replace("\\", "\\\\").Replace("'", "\\'");
			Application.ExternalEval("window.location='" + safeUrl + "';");
		}
		else {
			Application.OpenURL(url);
		}
	}

}
