using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen image: BeginFade(1) darkens the screen and BeginFade(-1) clears it, each in
/// 1 / fadeSpeed seconds.
/// </summary>
public class Fading : MonoBehaviour
{
    public Image FadeImage;

    public float fadeSpeed = 4;

    private int fadeDir = -1;

    private float alpha;

    public void BeginFade(int direction)
    {
        fadeDir = direction;
    }

    void Update()
    {
        alpha = Math.Clamp(alpha + fadeDir * fadeSpeed * Time.deltaTime, 0, 1);
        FadeImage.SetTransparency(alpha);
    }
}
