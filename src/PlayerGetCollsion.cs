/*
 * When an object tagged MainCamera enters this trigger, it sets MasterData.Key, removes KeyModel
 * and plays the item sound. It disables the SphereCollider to stop repeat pickups and destroys
 * this object after one second.
 */
using UnityEngine;

public class PlayerGetCollsion : MonoBehaviour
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
            MasterData.Key = true;
            Destroy(KeyModel);
            _SoundBgm.ItemGet();
            GetComponent<SphereCollider>().enabled =false;
            Invoke("DestroyThis", 1f);
        }
    }
    void DestroyThis()
    {
        Destroy(gameObject);
    }
}
