/*
 * Shows the total hint-use count from MasterData once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintCount : MonoBehaviour
{
    public Text text;
    void Start()
    {
        text.text = MasterData.HintCount.ToString();
    }
    void Update()
    {

    }
}
