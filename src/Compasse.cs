using UnityEngine;
using DG.Tweening;

/// <summary>
/// Holds a camera reference; no behaviour of its own.
/// </summary>
public class Compasse : MonoBehaviour
{
    public GameObject MainCamera;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
