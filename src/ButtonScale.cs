/*
 * Snaps the object to full size at start once the saved stage level reaches this button's level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


public class ButtonScale : MonoBehaviour
{
    public int StageLevel;
    public ButtonScale()
    {

    }
    
    void Start()
    {
        if (MasterData.StageLevel >= StageLevel)
        {
            // A zero-second tween applies the scale immediately; locked buttons keep their scene
            // scale.
            transform.DOScale(new Vector3(1.0f, 1.0f, 1.0f), 0.0f);
        }

    }
}
