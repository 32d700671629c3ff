/*
 * Performs the same fade-in as the text version, for a UI Image. The colour is cached in Start,
 * and StartFade lifts alpha from alfa to 1 using unscaled time, then sets it to exactly 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StartUiFade : MonoBehaviour
{
    public float alfa;
    float red, green, blue;
    void Start()
    {
        red = GetComponent<UnityEngine.UI.Image>().color.r;
        green = GetComponent<UnityEngine.UI.Image>().color.g;
        blue = GetComponent<UnityEngine.UI.Image>().color.b;
    }

    public void StartFade()
    {
        StartCoroutine(FadeIn());
    }

    IEnumerator FadeIn()
    {
        // If alfa already starts at 1 or more, the loop is skipped and only the final opaque
        // colour is written.
        while (alfa < 1)
        {
            GetComponent<UnityEngine.UI.Image>().color = new Color(red, green, blue, alfa);
            alfa += 1 * Time.unscaledDeltaTime;
            yield return null;
        }
        GetComponent<UnityEngine.UI.Image>().color = new Color(red, green, blue, 1);
    }

}
