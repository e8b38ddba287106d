using UnityEngine;

/// <summary>
/// A page marker of the news popup; it is lit while its card is the centred one.
/// </summary>
public class NewsBarGameobject : MonoBehaviour
{
    [SerializeField] GameObject objActive;

    public void SetActive()
    {
        objActive.SetActive(true);
    }

    public void SetDeactive()
    {
        objActive.SetActive(false);
    }
}
