/*
 * Shakes the camera while shake is above zero, then puts it back at the position it had when the
 * component was enabled.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Transform camTransform;
	
	public float shake ;
	public float shakeAmount = 0.7f;
	public float decreaseFactor = 1.0f;
	
	Vector3 originalPos;

	
	void Awake()
	{
		if (camTransform == null)
		{
			camTransform = transform;
		}
	}
	
	void OnEnable()
	{
		// Taken at enable time, so the rest position is wherever the camera sat when the shake was
		// switched on.
		originalPos = camTransform.localPosition;
	}
	
	void Update()
	{
		if (shake > 0)
		{
			camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			
			// With shake 1 and decreaseFactor 1 the shake lasts about one second.
			shake -= Time.deltaTime * decreaseFactor;
		}
		else
		{
			shake = 0f;
			camTransform.localPosition = originalPos;
		}
	}
}
