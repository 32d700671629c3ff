using UnityEngine;
using TMPro;
using DG.Tweening;

public class RankTextScale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Tweens from whatever rotation and scale the label starts with, so the pop-in depends on
        // its initial transform.
        transform.DOLocalRotate(new Vector3(0f, 0f), 0.3f, RotateMode.Fast).SetEase(Ease.OutBack);
        transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutBack);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
