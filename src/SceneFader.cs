/*
 * Fades a full-screen image between black and clear. Alpha is curve.Evaluate(t), with t moving
 * across 0 to 1 by frame time. FadeIn runs automatically on start. FadeTo fades out and then loads
 * the named scene, while FadeOutt fades out without loading. Awake keeps the latest instance in a
 * static field so that other scripts can reach it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneFader : MonoBehaviour
{
    public static SceneFader instance;


    public Image img;

    public AnimationCurve curve;


    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        StartCoroutine(FadeIn());
    }

    public void FadeTo(string scene)
    {
        StartCoroutine(FadeOut(scene));
    }

    public IEnumerator FadeIn()
    {
        // t counts down from 1 to 0, the same span of the curve as fading out.
        float t = 1f;

        while (t > 0f)
        {
            t -= Time.deltaTime;
            float a = curve.Evaluate(t);
            img.color = new Color(0f, 0f, 0f, a);
            yield return 0;
        }
    }

    IEnumerator FadeOut(string scene)
    {
        float t = 0f;

        while (t < 1f)
        {
            t += Time.deltaTime;
            float a = curve.Evaluate(t);
            img.color = new Color(0f, 0f, 0f, a);
            yield return 0;
        }

        // The load happens after the loop, when t has reached 1, so the screen is at the curve's
        // end value at the moment the scene switches.
        SceneManager.LoadScene(scene);
    }

    public IEnumerator FadeOutt()
    {
        float t = 0f;

        while (t < 1f)
        {
            t += Time.deltaTime;
            float a = curve.Evaluate(t);
            img.color = new Color(0f, 0f, 0f, a);
            yield return 0;
        }
    }
}
