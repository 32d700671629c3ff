using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class TweenYoyo : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // -1 loops forever: one full linear turn every 2 s about the y axis.
        transform.DORotate(new Vector3(0, 360, 0), 2,RotateMode.FastBeyond360).SetLoops(-1).SetEase(Ease.Linear);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
