// Stand-in for NGUI's UI2DSpriteAnimation: a frame animation of a UI2DSprite that plays its frames over time.
using UnityEngine;

public class UI2DSpriteAnimation : MonoBehaviour
{
    public int framerate = 20;
    public bool loop = true;
    public Sprite[] frames = new Sprite[0];
    float time;
    bool playing;


    public void Play()
    {
        playing = true;
        time = 0f;
    }

    void Update()
    {
        if (!playing || frames.Length == 0 || framerate <= 0) return;
        time += Time.deltaTime;
        int frame = (int)(time * framerate);
        if (frame >= frames.Length && !loop) { playing = false; frame = frames.Length - 1; }
        UI2DSprite sprite = GetComponent<UI2DSprite>();
        if (sprite != null) sprite.sprite2D = frames[frame % frames.Length];
    }
}
