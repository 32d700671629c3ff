using UnityEngine;
using UnityEngine.UI;

public class StartText : MonoBehaviour
{
    public string TextCode;
    Text text;
    void Start()
    {
        // This declares a local variable that hides the field, so the field stays null.
        Text text = GetComponent<Text>();

        //直接textにしていするとコードを入力できない なのでstringに格納する
        Texture texture = text.font.material.mainTexture;
        //ぼやけ対策
        texture.filterMode = FilterMode.Point;
        //コードを入力
        text.text = TextCode;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
