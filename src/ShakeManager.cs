/*
 * Exposes static camera shakes through the CameraShake found in Awake. Each call cancels a running
 * shake before starting a new one. Awake must run before either method is used.
 */
using UnityEngine;
using UnityEngine.UI;
using Thinksquirrel.CShake;

public class ShakeManager : MonoBehaviour
{
	
	private static CameraShake _camShake;
	
	void Awake()
	{
		_camShake = GetComponent<CameraShake>();
	}
	
	public static void ShakeCamera()
	{
		if (_camShake.IsShaking())
		{
			_camShake.CancelShake();
		}
		
		_camShake.Shake(CameraShake.ShakeType.CameraMatrix, 2, Vector3.up, Vector3.zero, 0.2f, 50F, 0.1f);
	}

	public static void TinyShake()
	{
		if (_camShake.IsShaking())
		{
			_camShake.CancelShake();
		}
		
		_camShake.Shake(CameraShake.ShakeType.CameraMatrix, 1, Vector3.up, Vector3.zero, 0.1f, 50F, 0.1f);
	}
}
