/*
 * Fades a UI Image's alpha while keeping its starting RGB. StartCor raises alfa toward 1 at 0.5
 * per unscaled second, and AlfaZero lowers it toward 0.2 at 3 per scaled second. Both coroutines
 * read and write the same alfa field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadeScript : MonoBehaviour {


    public float alfa;

    float red, green, blue;

    void Start () {
        red = GetComponent<Image>().color.r;
        green = GetComponent<Image>().color.g;
        blue= GetComponent<Image>().color.b;

    }

    public void StartCor()
    {
        StartCoroutine(FadeOut(OnFinishedCoroutine));
    }

    private void OnFinishedCoroutine(float Alfa)
    {
        // Only once alfa has passed 1 does the callback clamp it, draw full opacity and set
        // timeScale back to 1; calls on earlier frames do nothing.
        if(alfa >1)
        {
            alfa = 1;
            GetComponent<Image>().color = new Color(red, green, blue, alfa);
            Time.timeScale = 1;
        }
    }

    void Update () {
	
	}


    public void AlfaZero()
    {
        StartCoroutine(FadeIn());
    }
  


    IEnumerator FadeOut(UnityEngine.Events.UnityAction<float> callback)
    {
        while (alfa < 1)
        {
            GetComponent<Image>().color = new Color(red, green, blue, alfa);
            alfa += 0.5f * Time.unscaledDeltaTime;
           

          

            yield return null;
            callback(alfa);
        }
    }

    IEnumerator FadeIn()
    {


        while (alfa > 0.2f)
        {
            GetComponent<Image>().color = new Color(red, green, blue, alfa);
            alfa -= 3 * Time.deltaTime;
         

          
            yield return null;
        }

    }

}
