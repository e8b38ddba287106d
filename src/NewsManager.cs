using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Reads the news list from the data file Data/News and shows it in the news popup.
/// </summary>
public class NewsManager : MonoBehaviour
{
    [SerializeField] NewsView newsView;

    public void ShowNews()
    {
        TextAsset newsData = Resources.Load<TextAsset>("Data/News");
        List<News> newsList = newsData == null ? new List<News>() : JsonConvert.DeserializeObject<List<News>>(newsData.text);
        newsView.ShowView(newsList);
    }
}
