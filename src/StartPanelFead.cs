/*
 * Fades a UI Image out. Start and AlfaOn make it opaque using the cached RGB, and FadeOut lowers
 * alpha by one unit per scaled second until it reaches zero. The fade takes about a second and
 * stalls while Time.timeScale is 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StartPanelFead : MonoBehaviour
{
    public float alfa;

    float red, green, blue;


    void Start()
    {
        alfa = 1;
        red = GetComponent<UnityEngine.UI.Image>().color.r;
        green = GetComponent<UnityEngine.UI.Image>().color.g;
        blue = GetComponent<UnityEngine.UI.Image>().color.b;
    }

    /// <summary>
    /// Resets the panel to full opacity so FadeOut can run again.
    /// </summary>
    public void AlfaOn()
    {
        alfa = 1;
        gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(red, green, blue, alfa);
    }
    public void FadeOut()
    {
        StartCoroutine(FadeOutCol());
    }

    IEnumerator FadeOutCol()
    {
        while (alfa > 0)
        {
            GetComponent<UnityEngine.UI.Image>().color = new Color(red, green, blue, alfa);
            alfa -= 1 * Time.deltaTime;
            yield return null;
        }
    }
}
