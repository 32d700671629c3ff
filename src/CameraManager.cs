/*
 * Moves a first-person camera around a grid of tagged "Point" objects. It tweens 90-degree turns
 * and short raycast-found steps, reports danger from the enemy, and ends the game through clear or
 * dead panels. MoveOn blocks new turns and Point steps while a tween runs, and only Moving sets it
 * back to true, when a camera tween completes. Moving then rates the hazard level from a 10-unit
 * forward ray and the distance between the positions kept in MasterData, and updates the text
 * window and BGM volume to match. Doors, falling below y = 0 and enemy encounters each lead,
 * through Invoke delays or a coroutine, to scaling up the clear or dead panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CameraManager : MonoBehaviour
{

    //Camera
    private GameObject MainCamera;
    private GameObject CompasseObject;

    /// <summary>
    /// Set false when a turn, a Point step, a door opening or an enemy hit starts, and set true
    /// again only by Moving.
    /// </summary>
    public bool MoveOn;  //移動制御

    public RaycastHit hit;

    //Panel オブジェクト
    private GameObject ClearPanel;
    private GameObject DeadPanel;

    public GameObject KeyImage;

    //SoundManager
    private SoundBgm _SoundBgm;

    //TextFeild
    private TextFeild _TextFeild;

    public int RotateY;

    public GameObject Enemy;

    public bool EnemyLook;

    public LayerMask EnemyLayer;

    /// <summary>
    /// Hazard level from the previous completed move, which LevelCheck compares with the new one.
    /// </summary>
    public int PoolHazardLevel;

    public bool DethFlg; //Enemyに接触したら

    /// <summary>
    /// One-shot guards so that Update reacts only once to falling, to the key and to the letter.
    /// </summary>
    private bool FallFlg = true;
    private bool KeyFlg = true;
    private bool LetterFlg = true;

    public bool DangerFlg;

    /// <summary>
    /// When true, the next Moving call skips the hazard checks once and clears the flag.
    /// </summary>
    public bool DistancePath;

    // Start is called before the first frame update
    void Start()
    {
        //初期設定
        MainCamera = GameObject.Find("Main Camera");
        CompasseObject = GameObject.Find("Compasse");
        ClearPanel = GameObject.Find("ClearPanel");
        DeadPanel = GameObject.Find("DeadPanel");

        GameObject TextFeildObject = GameObject.Find("TextFeild");
        _TextFeild = TextFeildObject.GetComponent<TextFeild>();

        GameObject _SoundManager = GameObject.Find("SoundManager");
        _SoundBgm = _SoundManager.GetComponent<SoundBgm>();

        MoveOn = true;

        DangerFlg = false;
        DethFlg = false;

        DistancePath = false;

    }

    //右に90度回転
    public void RightTurn()
    {
        if(MoveOn)
        {
            MoveOn = false;
            // The target yaw is the current local yaw plus 90, for example 270 becomes 360. Only
            // this camera tween calls Moving on completion, which unlocks input.
            MainCamera.transform.DORotate(new Vector3(0, MainCamera.transform.localEulerAngles.y + 90f), 0.3f).OnComplete(() => Moving());
            // The compass turns about its z axis to the same angle over the same 0.3 s, and
            // nothing waits for it.
            CompasseObject.transform.DORotate(new Vector3(0, 0, MainCamera.transform.localEulerAngles.y + 90f), 0.3f);

        }

    }

    //左に90度回転
    public void LeftTurn()
    {
        if (MoveOn)
        {
            MoveOn = false;
            // The target yaw is the current local yaw minus 90, for example 0 becomes -90.
            MainCamera.transform.DORotate(new Vector3(0, MainCamera.transform.localEulerAngles.y - 90f), 0.3f).OnComplete(() => Moving());
            CompasseObject.transform.DORotate(new Vector3(0, 0, MainCamera.transform.localEulerAngles.y - 90f), 0.3f);

        }

    }

    //前進する
    public void Advance()
    {

        // Only the first collider within one unit ahead counts, and each tag below is tested on
        // that single hit.
        Ray ray = new Ray(MainCamera.transform.position, MainCamera.transform.forward);
        RaycastHit hit;

        if (Physics.Raycast(ray,out hit,1))
        {
            //次のPoint
            if (hit.collider.tag == "Point")
            {
                if (MoveOn)
                {
                    // The destination is stored before the tween starts, so the distance checks
                    // that run afterwards use the new cell.
                    MasterData.PlayerMovePos = hit.transform.localPosition;//移動後の位置
                    MoveOn = false;
                    _SoundBgm.AudioFootPlay();
                    MainCamera.transform.DOMove(hit.transform.localPosition, 0.3f).SetEase(Ease.Linear).OnComplete(() => Moving());
                    // Counts each step that is started, not each step that finishes.
                    MasterData.FootCount++;
                }
            }

            //ゴール前のドア
            if(hit.collider.tag == "Door")
            {

                // Needs the key. The MoveOn gate stops repeated presses from queuing more than one
                // DoorOpen.
                if(MasterData.Key)//鍵を持っているか
                {
                    if(MoveOn)
                    {
                        MoveOn = false;
                        MasterData.MoveOn = false;
                        // DoorOpen runs after 1 s and schedules the clear panel 3 s later, so the
                        // panel appears about 4 s after the press.
                        Invoke("DoorOpen", 1.0f);//1秒後に処理
                        _SoundBgm.BgmFead();
                        _SoundBgm.DoorOpen();
                        _TextFeild.WindowDown();
                    }
                    
                }
                else
                {
                    //Text
                    _TextFeild.DoorCloseText();
                    // Without the key, movement is not locked, so each press repeats the message
                    // and the sound.
                    _SoundBgm.DoorClose();
                }

            }

            //フェイクドア
            if (hit.collider.tag == "FakeDoor")
            {

                if (MasterData.Key)//鍵を持っているか
                {
                    if (MoveOn)
                    {
                        MoveOn = false;
                        MasterData.MoveOn = false;
                        // The dead panel follows 1 s plus 5 s after the press.
                        Invoke("FakeDoorOpen", 1.0f);//1秒後に処理
                        _SoundBgm.BgmFead();
                        _SoundBgm.DoorOpen();
                    }

                }
                else
                {
                    //Text
                    _TextFeild.DoorCloseText();
                    _SoundBgm.DoorClose();
                }

            }

            //壁に接触した場合
            if(hit.collider.tag == "Wall" || hit.collider.tag == "EndWall")
            {
                // Walls only show text. The camera does not move and MoveOn is unchanged.
                _TextFeild.WallHitText();
            }

            //Enemy
            if(hit.collider.tag == "Enemy")
            {
                // The hit object must carry a BansheeScript, because GetComponent returns null
                // otherwise and Hit would throw.
                Enemy = hit.transform.gameObject;
                MoveOn = false;

                EnemyLook = true;

                // The player has not moved, so the current position is recorded for the distance
                // checks.
                MasterData.PlayerMovePos = MainCamera.transform.localPosition;

                hit.transform.gameObject.GetComponent<BansheeScript>().Hit();
            }


        }

    }

    public void Back()
    {
        // Casts one unit behind the camera without turning it. Only Point and Enemy hits are
        // handled here.
        Ray ray = new Ray(MainCamera.transform.position, -MainCamera.transform.forward);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 1))
        {
            //次のPoint
            if (hit.collider.tag == "Point")
            {
                if (MoveOn)
                {
                    MasterData.PlayerMovePos = hit.transform.localPosition;//移動後の位置
                    MoveOn = false;
                    _SoundBgm.AudioFootPlay();
                    MainCamera.transform.DOMove(hit.transform.localPosition, 0.3f).SetEase(Ease.Linear).OnComplete(() => Moving());
                    MasterData.FootCount++;
                }
            }

            //Enemy
            if (hit.collider.tag == "Enemy")
            {
                Enemy = hit.transform.gameObject;
                MoveOn = false;

                EnemyLook = true;

                MasterData.PlayerMovePos = MainCamera.transform.localPosition;

                hit.transform.gameObject.GetComponent<BansheeScript>().Hit();


            }

        }
    }


    //ClearでDoor前に進む処理
    private void DoorOpen()
    {
        // Moves one unit forward over 3 s. The InBack ease pulls back slightly before going
        // forward.
        MainCamera.transform.DOMove(MainCamera.transform.position + MainCamera.transform.forward, 3.0f).SetEase(Ease.InBack);
        Invoke("ClearFeadOn" ,3.0f);
    }

    //フェイクドアをで裏へ向かう
    private void FakeDoorOpen()
    {
        MainCamera.transform.DOMove(MainCamera.transform.position + MainCamera.transform.forward, 3.0f).SetEase(Ease.InBack);
        Invoke("DeadFeadOn", 5.0f);
    }

    //地面の下に行ったとき
    private void DownCamera()
    {
        // Falling mutes the BGM, pitches the camera to face -90 on x over 2 s, and shows the dead
        // panel after 1 s, while that tilt is still running.
        _SoundBgm.VolumeZero();
        MainCamera.transform.DORotate(new Vector3(-90f, MainCamera.transform.localEulerAngles.y, MainCamera.transform.localEulerAngles.z), 2f);
        Invoke("DeadFeadOn", 1.0f);
    }

    private void Update()
    {
        // FallFlg makes this fire on the first frame below y = 0 only.
        if(MainCamera.transform.position.y <0 && FallFlg)
        {
            DownCamera();
            _TextFeild.WindowDown();
            FallFlg = false;
        }

        // Shows the key icon and text once, and sets DistancePath so that the next completed move
        // skips the hazard checks and their text and volume changes.
        if(MasterData.Key && KeyFlg)
        {
            KeyImage.SetActive(true);
            _TextFeild.KeyGetText();
            DistancePath = true;
            KeyFlg = false;


        }

        if(MasterData.Letter && LetterFlg)
        {
            _TextFeild.LetterGetText();
            DistancePath = true;
            // The letter also clears MasterData.MoveOn, but not this class's MoveOn.
            MasterData.MoveOn = false;
            LetterFlg = false;
        }


    }


    //クリア画面
    private void ClearFeadOn()
    {
        // A zero duration makes the scale jump straight to full size.
        ClearPanel.transform.DOScale(new Vector3(1, 1, 1), 0);

        // Transform.Find looks for the child by name under ClearPanel.
        GameObject ClearM = ClearPanel.transform.Find("ClearManager").gameObject;
        ClearM.GetComponent<ClearManager>().PanelOpen();

    }

    //死亡画面
    public void DeadFeadOn()
    {
        DeadPanel.transform.DOScale(new Vector3(1, 1, 1), 0);

        DeadPanel.GetComponent<DeadText>().PanelOpen();
    }

    //距離，プレイヤーの位置と敵の位置
    public void Distance()
    {
        if(MasterData.Enemy)
        {
            float distance = Vector3.Distance(MasterData.PlayerMovePos, MasterData.EnemyMovePos);
            Debug.Log(distance);

            // For example, a distance of 4.0 shows danger (or the death text when DethFlg is set)
            // and lowers the volume without checking Sound. A distance of 5.0 clears both flags,
            // hides the window and raises the volume only if Sound is on.
            if(distance <=  4.1f)
            {
                if (!DethFlg)
                {
                    _TextFeild.DangerText();
                }
                else
                {
                    _TextFeild.DethText();
                }

                _SoundBgm.VolumeDown();

                DangerFlg = true;
            }
            else
            {
                if(MasterData.Sound)
                {
                    _SoundBgm.VolumeUp();
                }
               
                DangerFlg = false;
                DethFlg = false;

                _TextFeild.WindowDown();
            }
        }

        
    }

    public void DethText()
    {
        _TextFeild.DethText();
    }

    /// <summary>
    /// Unlocks input first, so a new move is possible even if the checks below change the UI.
    /// </summary>
    private void Moving()
    {
        MoveOn = true;

        if(!DistancePath)
        {
            EnemyCheck();
            LevelCheck();//Levelでレイが出たときに何か起こるか
            HazardLevelText();//危険レベルによってUIに反映
        }
        else
        {
            DistancePath = false;
        }
    }

    /// <summary>
    /// Hides the window only while no danger is flagged.
    /// </summary>
    private void TextWindowDown()
    {
        if(!DangerFlg)
        {
            _TextFeild.WindowDown();
        }
    }

    
    private void EnemyCheck()
    {
        if(MasterData.Enemy)
        {
            Ray ray = new Ray(MainCamera.transform.position, MainCamera.transform.forward);
            RaycastHit hit;

            // Range 10. The mask is every layer except 11, since 1 << 11 = 2048 and ~ clears only
            // that bit.
            int dis = 10;
            int layer = ~(1 << 11);
           
            // If the ray hits nothing, HazardLevel keeps its previous value.
            if (Physics.Raycast(ray,out hit,dis,layer))
            {
                //当たっているとき
                if(hit.collider.tag == "Enemy")
                {
                    // Level 2 means the enemy is in direct sight within 10 units.
                    MasterData.HazardLevel = 2;//死亡
                }
                else
                {
                    //レイがあたってないとき
                    //接近
                    float distance = Vector3.Distance(MasterData.PlayerMovePos, MasterData.EnemyMovePos);
                    if (distance <= 4.1f)
                    {
                        MasterData.HazardLevel = 1;//接近
                    }
                    else
                    {
                        MasterData.HazardLevel = 0;//通常
                    }
                }
            }
        }
        
    }

    private void LevelCheck()
    {
        // Holds a level of 2 through a following 1: previous 2 and new 1 stays 2, while a new 0
        // resets the pool to 0.
        if(PoolHazardLevel == 2 && MasterData.HazardLevel == 1)//Levelが2
        {
            MasterData.HazardLevel = PoolHazardLevel;
        }
        else
        {
            PoolHazardLevel = MasterData.HazardLevel;
        }
    }

    //危険レベルでUIに反映
    private void HazardLevelText()
    {
        // 0 hides the window and raises the volume, 1 shows danger and lowers it, and 2 shows the
        // death text and mutes. Volume changes only when MasterData.Sound is set, and any other
        // value does nothing.
        switch (MasterData.HazardLevel)
        {
            case 0:

                _TextFeild.WindowDown();
                if (MasterData.Sound)
                {
                    _SoundBgm.VolumeUp();
                }

                break;

            case 1:

                _TextFeild.DangerText();
                
                if(MasterData.Sound)
                {
                    _SoundBgm.VolumeDown();
                }

                break;

            case 2:
                _TextFeild.DethText();

                if (MasterData.Sound)
                {
                    _SoundBgm.VolumeZero();
                }

                break;

            default:
                break;
        }
    }

    public void EnemyEncount()
    {
        // Public entry point, because the encounter sequence has to run as a coroutine on this
        // MonoBehaviour.
        StartCoroutine(EnemyEncountCol());
    }

    //敵に遭遇した時の処理
    private IEnumerator EnemyEncountCol()
    {
        // Mutes the BGM, plays the enemy sound, shows the death text after 0.3 s, then the dead
        // panel 0.2 s later, 0.5 s in all.
        _SoundBgm.VolumeZero();
        _SoundBgm.EnemySound();
        yield return new WaitForSeconds(0.3f);

        DethText();

        yield return new WaitForSeconds(0.2f);//0.2秒待つ

        DeadFeadOn();

    }

}
