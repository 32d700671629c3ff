/*
 * When an object tagged MainCamera enters this trigger, it sets the letter flags, removes KeyModel
 * and plays the item sound. It then disables its SphereCollider so the pickup cannot fire again,
 * and destroys itself one second later.
 */
using UnityEngine;

public class PLayerCol : MonoBehaviour
{
    public GameObject KeyModel;
    public SoundBgm _SoundBgm;
    // Start is called before the first frame update
    void Start()
    {
        GameObject SoundManager = GameObject.Find("SoundManager");
        _SoundBgm = SoundManager.GetComponent<SoundBgm>();
    }

    private void OnTriggerEnter(Collider Col)
    {
        //プレイヤーに触れたら
        if (Col.gameObject.tag == "MainCamera")
        {
            MasterData.Letter = true;
            TextFeild.LetterOpen = true;
            Destroy(KeyModel);
            _SoundBgm.ItemGet();
            GetComponent<SphereCollider>().enabled = false;
            Invoke("DestroyThis", 1f);
        }
    }
    void DestroyThis()
    {
        Destroy(gameObject);
    }
}
