/*
 * Each time the component is enabled, it shows a random LocalAdsBanner sprite every five real-time
 * seconds. OpenImageURL opens the BannerURL at the same index, so the two arrays must line up
 * entry for entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocalBannerAdsManager : MonoBehaviour
{

	public Sprite[] LocalAdsBanner;
	public UI2DSprite BannerSprite;
	private int bannerIndex = 0;
	public string[] BannerURL;


	private void OnEnable()
	{

		StartCoroutine(ShowLocalBanner());
	}

	IEnumerator ShowLocalBanner()
	{
		while(true)
		{
			bannerIndex = Random.Range(0, LocalAdsBanner.Length);
			BannerSprite.sprite2D = LocalAdsBanner[bannerIndex];
			yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(5f));
		}
	}

	public void OpenImageURL()
	{
		Application.OpenURL(BannerURL[bannerIndex]);
	}

}
