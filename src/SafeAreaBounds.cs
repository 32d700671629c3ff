/*
 * Clamps a RectTransform's anchors into the screen's safe area once, in Awake, after turning that
 * area into 0–1 screen fractions.
 */
using UnityEngine;

public class SafeAreaBounds : MonoBehaviour 
{
	private RectTransform target;
	
	private void Awake()
	{
		target = GetComponent<RectTransform>();
		ApplySafeArea();
	}
	
	private void ApplySafeArea()
	{
		Rect safeArea = Screen.safeArea;
		Vector2 anchorMin = safeArea.position;
		Vector2 anchorMax = safeArea.position + safeArea.size;
		anchorMin.x /= Screen.width;
		anchorMin.y /= Screen.height;
		anchorMax.x /= Screen.width;
		anchorMax.y /= Screen.height;

		// Anchors already inside are kept: on a 1080-wide screen with safe x from 0 to 1000,
		// anchor x 1 becomes about 0.926.
		target.anchorMin = new Vector2(
			Mathf.Clamp(target.anchorMin.x, anchorMin.x, anchorMax.x),
			Mathf.Clamp(target.anchorMin.y, anchorMin.y, anchorMax.y)
		);

		target.anchorMax = new Vector2(
			Mathf.Clamp(target.anchorMax.x, anchorMin.x, anchorMax.x),
			Mathf.Clamp(target.anchorMax.y, anchorMin.y, anchorMax.y)
		);
	}
}
