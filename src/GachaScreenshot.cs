/*
 * After a gacha ends, builds a shareable image of the tank that was won. It copies the tank sprite
 * and name from GachaManager into the UI, waits a second and renders ScreenshotRenderCamera once
 * into the render texture. It then reads the pixels into a Texture2D kept in this class's own
 * static PostImage, which is separate from ScreenShotSystem.PostImage. Start sets the store badge
 * after a one-second delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GachaScreenshot : MonoBehaviour {

	public Camera ScreenshotRenderCamera;
	public RenderTexture screenshotRenderTexture;
	
	[HideInInspector]
	public static Texture2D PostImage;
	
	public GameObject Frame;



    public Image Badge;


    public GachaManager gachaManager;

    public Image TankImage;

    public Text TankName;

    IEnumerator getBadge()
    {
        yield return new WaitForSeconds(1);
        // Android gets the Google badge; every other platform, including the editor, gets the iOS
        // badge.
        if (Application.platform == RuntimePlatform.Android)
            Badge.sprite = Resources.Load<Sprite>("Badge/badge_google");
        else
            Badge.sprite = Resources.Load<Sprite>("Badge/badge_ios");
    }

    void Start()
    {
        StartCoroutine(getBadge());
    }

	void OnEnable () {
        GameplayEventsManager.OnGachaStateChangeEvent += GameplayEventsManager_OnGachaStateChangeEvent;
	}
	
	void OnDisable () {
        GameplayEventsManager.OnGachaStateChangeEvent -= GameplayEventsManager_OnGachaStateChangeEvent;
	}

    void GameplayEventsManager_OnGachaStateChangeEvent(GachaState gachaState)
    {

        if (gachaState == GachaState.EndGacha)
        {
            StartCoroutine(RenderTextureScreenshot());
        }

    }

    IEnumerator RenderTextureScreenshot()
	{
        TankImage.sprite = gachaManager.TankSprite.sprite2D;
        TankName.text = gachaManager.TankName.text;

		yield return new WaitForSeconds(1.0f);
		// The target texture is set only for the single Render call, then cleared so the camera
		// draws to the screen again.
		ScreenshotRenderCamera.targetTexture = screenshotRenderTexture;
		yield return new WaitForEndOfFrame();
		ScreenshotRenderCamera.Render();
		ScreenshotRenderCamera.targetTexture = null;
   
		yield return new WaitForEndOfFrame();    
        // Reads the pixels through ScreenShotSystem's copy of the method; the copy in this class
        // is never called here. The last gacha's screenshot is released before it is replaced.
        if (PostImage != null)
        {
            Destroy(PostImage);
        }
        PostImage = ScreenShotSystem.GetRenderTexturePixel(screenshotRenderTexture);
	}
	
	public static Texture2D GetRenderTexturePixel(RenderTexture rtTarget)
    {
        RenderTexture.active = rtTarget;
        // RGB24 drops alpha, and false turns off mipmaps. ReadPixels copies from
        // RenderTexture.active, which is why active is set first and cleared afterwards.
        Texture2D tempTexture = new Texture2D(rtTarget.width, rtTarget.height, TextureFormat.RGB24, false);

        tempTexture.ReadPixels(new Rect(0, 0, tempTexture.width, tempTexture.height), 0, 0);
        tempTexture.Apply();

        RenderTexture.active = null;

        return tempTexture;
    }
	
}
