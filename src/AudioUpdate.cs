/*
 * Per-frame component that drives AudioEngine cleanup of finished effect sources.
 */
using UnityEngine;






public class AudioUpdate : MonoBehaviour
{

	public void Update()
	{
		AudioEngine.Instance.update();
	}
}
