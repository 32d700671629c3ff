using UnityEngine;
using DG.Tweening;

/// <summary>
/// Button that starts collapsed and pops open when SizeUp is called.
/// </summary>
public class ClearMap : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Y scale 0 hides the button without deactivating it, so SizeUp can still reach it.
        this.transform.DOScale(new Vector3(1, 0, 1), 0f);
    }

    public void SizeUp()
    {
        this.transform.DOScale(new Vector3(1, 1, 1), 0.1f).SetEase(Ease.OutBack);
    }
}
