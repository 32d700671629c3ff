/*
 * Builds one UI child per sprite in icons when the object wakes, each a new GameObject with a
 * RectTransform and an Image showing that sprite, named by its index.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class IconPreview : MonoBehaviour
{
    public Sprite[] icons;
    /// <summary>
    /// Holds only the most recently created child, since each loop pass replaces it.
    /// </summary>
    private GameObject icon;

    private void Awake()
    {
        for (int i = 0; i < icons.Length; i++)
        {
            icon = new GameObject("icon" + i);
            icon.transform.SetParent(this.gameObject.transform);
            icon.AddComponent<RectTransform>();        // RectTransform追加
            icon.AddComponent<Image>();                 // image追加
            icon.GetComponent<Image>().sprite = icons[i];       //スプライトを変更
        }
    }

    private void Update()
    {

    }
}
