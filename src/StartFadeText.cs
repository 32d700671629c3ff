/*
 * Fades a TextMeshPro label in. Start caches the label's RGB, and StartFade raises alpha from the
 * current alfa to 1 at one unit per real second. Because it uses unscaled time, the fade still
 * runs when Time.timeScale is 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class StartFadeText : MonoBehaviour
{
    public float alfa;
    float red, green, blue;
    void Start()
    {
        red = GetComponent<TextMeshProUGUI>().color.r;
        green = GetComponent<TextMeshProUGUI>().color.g;
        blue = GetComponent<TextMeshProUGUI>().color.b;
    }

    public void StartFade()
    {
        StartCoroutine(FadeIn());
    }

    IEnumerator FadeIn()
    {
        while (alfa < 1)
        {
            GetComponent<TextMeshProUGUI>().color = new Color(red, green, blue, alfa);
            alfa += 1 * Time.unscaledDeltaTime;
            yield return null;
        }
        // The loop ends once alfa reaches 1 without writing that value, so the final colour is set
        // here.
        GetComponent<TextMeshProUGUI>().color = new Color(red, green, blue, 1);
    }

}
