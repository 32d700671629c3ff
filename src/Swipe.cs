/*
 * Turns keyboard and touch input into moves of the CameraManager found at start, and turns toward
 * an enemy once when asked. Input is read only while no letter, settings or map screen is open and
 * MasterData.MoveOn is true. Keys act on every frame they are held, while a touch acts once when
 * it ends. For a touch, the distance between its start and end points decides between turn,
 * advance and back. MasterData.Turn swaps which way left and right input turns.
 */
using UnityEngine;
using DG.Tweening;

public class Swipe : MonoBehaviour
{
    /// <summary>
    /// Minimum travel along each axis, in screen pixels, for a touch to count as a swipe; Start
    /// sets both to 30.
    /// </summary>
    private float minSwipeDistX;
    private float minSwipeDistY;
    private Vector2 startPos;
    private Vector2 endPos;
    private float swipeDistX;
    private float swipeDistY;

    private float SignValueX;
    private float SignValueY;

    CameraManager _CameraManager;

    public GameObject Enemy;
    public bool EnemyLook = false;
    public bool LookFlg = true;

    void Start()
    {
        this.minSwipeDistX = 30;
        this.minSwipeDistY = 30;

        // The scene must contain an object named CameraManager carrying that component.
        GameObject CameraManager = GameObject.Find("CameraManager");
        _CameraManager = CameraManager.GetComponent<CameraManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (TextFeild.LetterOpen == false && SettingButton.SettingOpenFlg == false && ToMap.ToMapOpenFlg == false && MasterData.MoveOn == true)
        {
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
            {
                _CameraManager.Advance();
            }
            if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
            {
                // When Turn is false, the left key turns right, mirroring the controls.
                if (MasterData.Turn == true)
                {
                    _CameraManager.LeftTurn();
                }
                else
                {
                    _CameraManager.RightTurn();
                }
            }
            if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
            {
                if (MasterData.Turn == true)
                {
                    _CameraManager.RightTurn();

                }
                else
                {
                    _CameraManager.LeftTurn();

                }
            }

            if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
            {
                _CameraManager.Back();
            }
            // Only the first touch is followed. Its start position is stored on Began and read on
            // Ended, so a touch that began while input was gated uses the previously stored point.
            if (Input.touchCount > 0)
            {
                Touch touch = Input.touches[0];

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        this.startPos = touch.position;
                        break;
                    case TouchPhase.Ended:
                        this.endPos = new Vector2(touch.position.x, touch.position.y);

                        // Each axis distance is absolute: start (100, 100) and end (180, 120) give
                        // X 80 and Y 20.
                        this.swipeDistX = (new Vector3(this.endPos.x, 0, 0) - new Vector3(this.startPos.x, 0, 0)).magnitude;
                        this.swipeDistY = (new Vector3(0, this.endPos.y, 0) - new Vector3(0, this.startPos.y, 0)).magnitude;

                        Debug.Log("X" + this.swipeDistX);
                        Debug.Log("Y" + this.swipeDistY);
                        // Horizontal wins only when X exceeds both Y and 30, so the example above
                        // is a rightward swipe. When X equals Y, the vertical test decides.
                        if (this.swipeDistX > this.swipeDistY && this.swipeDistX > this.minSwipeDistX)
                        {
                            SignValueX = Mathf.Sign(endPos.x - startPos.x);

                            if (SignValueX > 0)
                            {
                                // With Turn true, a rightward swipe turns left, the reverse of the
                                // right arrow key.
                                if (MasterData.Turn == true)
                                {
                                    _CameraManager.LeftTurn();

                                }
                                else
                                {
                                    _CameraManager.RightTurn();

                                }
                            }
                            else if (SignValueX < 0)
                            {
                                if (MasterData.Turn == true)
                                {
                                    _CameraManager.RightTurn();
                                }
                                else
                                {
                                    _CameraManager.LeftTurn();

                                }
                            }
                        }
                        else if (this.swipeDistY > minSwipeDistY)
                        {
                            // Touch y grows upward on screen, so an upward swipe advances and a
                            // downward swipe goes back.
                            SignValueY = Mathf.Sign(endPos.y - startPos.y);

                            if (SignValueY > 0)
                            {
                                _CameraManager.Advance();
                            }
                            else if (SignValueY < 0)
                            {
                                _CameraManager.Back();
                            }
                        }

                        // A touch under 30 pixels on both axes counts as a tap and advances. A
                        // touch with X above Y but no more than 30 also ends here, because Y is
                        // then below 30 too.
                        if (this.swipeDistX < minSwipeDistX && this.swipeDistY < minSwipeDistY)
                        {
                            _CameraManager.Advance();
                        }

                        break;
                }
            }
        }
        // Runs outside the input gate. LookFlg makes the encounter call and the 0.7 s turn happen
        // once, until something sets the flag true again.
        if (EnemyLook == true && LookFlg == true)
        {
            _CameraManager.EnemyEncount();
            // Aims at the enemy's local position raised by 0.3 on y.
            transform.DOLookAt(Enemy.transform.localPosition + new Vector3(0, 0.3f, 0), 0.7f);
            LookFlg = false;
        }


    }




}
