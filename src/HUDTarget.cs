using UnityEngine;
using DarkTonic.CoreGameKit;

public class HUDTarget : MonoBehaviour
{
	public Vector3 targetPosition; // target position
	private static Camera gameCamera; // game camera (assign only to save perfomance)
	private static Camera UICamera; // UI camera (assign only to save perfomance)
	private Transform mTrans; // transform component
	
	public float lifeTime;
	private float maxLifeTime;
	
	
	void Awake()
	{
		mTrans = transform;
		
		// Cameras are static, so the first instance's lookup serves every instance. The UI camera
		// is the one rendering this object's layer.
		if (gameCamera == null)
			gameCamera = Camera.main;
		if (UICamera == null)
			UICamera = NGUITools.FindCameraForLayer(gameObject.layer);
	}
	
	/// <summary>
	/// Anchors to the world position held at enable time and despawns lifeTime seconds later.
	/// </summary>
	public void OnEnable() {
		targetPosition = mTrans.position;
		maxLifeTime = Time.time + lifeTime;
	}
	
	private void UpdatePos()
	{
		if (UICamera != null)
		{
			// Convert world position to NGUI position
			if(mTrans.localScale != Vector3.one) { mTrans.localScale = Vector3.one; }
			
			// Repositioned only while the point is inside the viewport and not behind a
			// perspective camera. Otherwise it keeps its last position.
			Vector3 pos = gameCamera.WorldToViewportPoint(targetPosition);
			if ((gameCamera.orthographic || pos.z > 0f) && (pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f))
			{
				pos = UICamera.ViewportToWorldPoint(pos);
				// Converted into the parent's local space, so the object needs a parent.
				pos = mTrans.parent.InverseTransformPoint(pos);
				pos.z = 0f;
				mTrans.localPosition = pos;
			}
		}
	}
	
	public void Update() {
		//Position component to target component position
		UpdatePos();
		
		if(Time.time > maxLifeTime) {
			//Destroy Transform
			PoolBoss.Despawn(mTrans);
		}
	}
}
