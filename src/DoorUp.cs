/*
 * Finds the SoundManager's SoundBgm, then drops this object to y = 0 over two seconds with an
 * accelerating ease and plays the door-down sound once the move completes.
 */
using UnityEngine;
using DG.Tweening;
public class DoorUp : MonoBehaviour
{
    public SoundBgm _SoundBgm;

    void Start()
    {
        GameObject sound = GameObject.Find("SoundManager");
        _SoundBgm = sound.GetComponent<SoundBgm>();

        this.transform.DOMove(new Vector3(transform.position.x,0,transform.position.z),2f).SetEase(Ease.InExpo).OnComplete(() => { SoundOn();});
    }
    void SoundOn()
    {
        _SoundBgm.DoorDownExp();
    }
   

    
}
