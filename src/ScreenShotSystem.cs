/*
 * Captures two images. On the first Play this object sees, it renders PlayerRenderCamera once into
 * playerImageRenderTexture. On End it waits two seconds, shows the share frame and updates the
 * high score, renders ScreenshotRenderCamera into screenshotRenderTexture, then hides the frame
 * and copies the pixels into the static PostImage. GetRenderTexturePixel is static, and
 * GachaScreenshot calls it as well. Start sets the store badge the same way GachaScreenshot does.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class ScreenShotSystem : MonoBehaviour {


	public Camera PlayerRenderCamera;
	public Camera ScreenshotRenderCamera;
	public RenderTexture screenshotRenderTexture;
	public RenderTexture playerImageRenderTexture;
    public GameObject ScreenshotFrame;

	
	public Text resultTextToShare;
	/// <summary>
	/// Set to true only once, so the player image is rendered on the first Play only.
	/// </summary>
	bool hasPlayerImage;

    public Image Badge;

    public static Texture2D PostImage;

    void Start()
    {
        StartCoroutine(getBadge());
    }

    IEnumerator getBadge()
    {
        yield return new WaitForSeconds(1);
        if (Application.platform == RuntimePlatform.Android)
            Badge.sprite = Resources.Load<Sprite>("Badge/badge_google");
        else
            Badge.sprite = Resources.Load<Sprite>("Badge/badge_ios");
    }

    void OnEnable () {
		GameplayEventsManager.OnGameStateChangeEvent += HandleOnGameStateChange;
	}
	
	void OnDisable () {
		GameplayEventsManager.OnGameStateChangeEvent -= HandleOnGameStateChange;
	}
	
	void HandleOnGameStateChange (GameplayState state)
	{
		if (state == GameplayState.Play) {
			if(!hasPlayerImage){
				hasPlayerImage = true;
				StartCoroutine(RenderPlayerImage());
			}
		}else if(state == GameplayState.End)
		{
			StartCoroutine(RenderTextureScreenshot());
		}
	}
    
    IEnumerator RenderPlayerImage()
    {
    	yield return new WaitForEndOfFrame();
    	PlayerRenderCamera.targetTexture = playerImageRenderTexture;
        yield return new WaitForEndOfFrame();        
		PlayerRenderCamera.Render();
		RenderTexture.active = playerImageRenderTexture;
		PlayerRenderCamera.targetTexture = null;      
 		RenderTexture.active = null;
 		
	}

	IEnumerator RenderTextureScreenshot()
	{		
		yield return new WaitForSeconds(2.0f);
		// The frame is active only while the screenshot camera renders, so it appears in the
		// capture.
		ScreenshotFrame.SetActive(true);
        // The high score is saved here as a side effect. The shared text shows the high score, not
        // this game's score.
        if (GameData.Score > GameData.HighScore)
        {
            GameData.HighScore = GameData.Score;
        }

        resultTextToShare.text = GameData.HighScore.ToString();

        ScreenshotRenderCamera.targetTexture = screenshotRenderTexture;
		yield return new WaitForEndOfFrame();
		ScreenshotRenderCamera.Render();
		RenderTexture.active = screenshotRenderTexture;
		ScreenshotRenderCamera.targetTexture = null;
		RenderTexture.active = null;
 
		yield return new WaitForEndOfFrame();    
        ScreenshotFrame.SetActive(false);
        // The last game's screenshot is released before it is replaced.
        if (PostImage != null)
        {
            Destroy(PostImage);
        }
        PostImage = GetRenderTexturePixel(screenshotRenderTexture);
	}
    
    /// <summary>
    /// Copies the whole render texture into a new RGB24 texture with no mipmaps.
    /// RenderTexture.active is set to null afterwards, not restored to its earlier value. Each call
    /// allocates a new texture, which the caller has to Destroy.
    /// </summary>
    public static Texture2D GetRenderTexturePixel(RenderTexture rtTarget)
    {
        RenderTexture.active = rtTarget;
        Texture2D tempTexture = new Texture2D(rtTarget.width, rtTarget.height, TextureFormat.RGB24, false);
        
        tempTexture.ReadPixels(new Rect(0, 0, tempTexture.width, tempTexture.height), 0, 0);
        tempTexture.Apply();
        
        RenderTexture.active = null;
        
        return tempTexture;
    }
}
