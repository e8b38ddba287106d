using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A news card: shows the title and text of one news entry.
/// </summary>
public class NewsGameobject : MonoBehaviour
{
    [SerializeField] Text textTitle;
    [SerializeField] Text textDescription;

    public void AsignNews(News news)
    {
        textTitle.text = news.title;
        textDescription.text = news.description;
    }
}
