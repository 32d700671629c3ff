/*
 * Opens a door when the main camera enters its trigger. It destroys the end wall remembered from
 * an earlier trigger contact, swings the door to 120 degrees of local yaw, and, unless Fake is
 * set, marks the game cleared. DoorAttack instead turns the door into a falling physics body
 * pushed along the world axis that matches its parent's yaw.
 */
using UnityEngine;

using DG.Tweening;
public class DoorOpen : MonoBehaviour
{
    public GameObject EndWall;
    public bool Fake;
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "EndWall")
        {
            EndWall = Col.gameObject;
        }
            if(Col.gameObject.tag == "MainCamera")
        {
            // This relies on an EndWall contact having arrived earlier to fill EndWall.
            Destroy(EndWall.gameObject);
            transform.DOLocalRotate(new Vector3(0, 120, 0), 0.6f, RotateMode.Fast);
            if (!Fake)
            {
                MasterData.GameClear = true;
            }
        }
    }

    /// <summary>
    /// Only parent yaws of 0, 90, 180 and 270 (to the nearest degree) get a push; any other angle
    /// leaves the door falling under gravity alone.
    /// </summary>
    void DoorAttack()
    {
        var rb = GetComponent<Rigidbody>();
        rb.useGravity = true;
        rb.isKinematic = false;

        GameObject parent = gameObject.transform.parent.gameObject;

        Vector3 DoorRot = parent.transform.localRotation.eulerAngles;
        DoorRot.y = Mathf.Round(DoorRot.y);

        if(DoorRot.y == 0)
        {
            // The impulse lands one unit left of and one unit above the door's position, so it
            // adds spin as well as push.
            rb.AddForceAtPosition(Vector3.forward * 8f, transform.position + new Vector3(-1, 1), ForceMode.Impulse);
        }

        if (DoorRot.y == 180)
        {
            rb.AddForceAtPosition(-Vector3.forward * 8f, transform.position + new Vector3(-1, 1), ForceMode.Impulse);
        }

        if (DoorRot.y == 270)
        {
            rb.AddForceAtPosition(-Vector3.right * 8f, transform.position + new Vector3(-1, 1), ForceMode.Impulse);
        }

        if (DoorRot.y == 90)
        {
            rb.AddForceAtPosition(Vector3.right * 8f, transform.position + new Vector3(-1, 1), ForceMode.Impulse);
        }

    }
}
