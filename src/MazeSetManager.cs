/*
 * Builds one maze level in the scene from three integer grids. MazeBuild picks the grids, MazeSize
 * and related MasterData values by MasterData.Level, randomly runs Normal or Reverse to spawn
 * walls, doors, events and the player start, then lays floor tiles around the maze. Awake must run
 * first, because the event pass moves and turns the camera and compass objects that Awake looks up
 * by name. Depth, Waidth and Event are public statics, so they hold the current level's grids
 * after a build. FloorDestroy removes only the BaseCube tiles, which it can do because they are
 * children of this object.
 */
using UnityEngine;

public class MazeSetManager : MonoBehaviour
{
    /// <summary>
    /// Wall lines of the current level, indexed [j, i]. Entry [j, i] places a wall at x = i, z = j
    /// - 0.5, so a maze of MazeSize cells needs MazeSize + 1 rows. Code 1 is a solid wall, codes 2,
    /// 8 and 9 an end wall, and code 10 a wall without collision.
    /// </summary>
    public static int[,] Depth;
    /// <summary>
    /// Second wall grid with the same [j, i] indices and codes as Depth, but placed with the axes
    /// swapped. Entry [j, i] puts a wall at x = j - 0.5, z = i, turned 90 degrees.
    /// </summary>
    public static int[,] Waidth;
    /// <summary>
    /// Per-cell event codes, applied at x = i, z = j: 3 DownCube, 4 key, 5 FastCamera spot, 6
    /// player start, 7 enemy, 11 letter. Each cell holds a single code, so a cell carries at most
    /// one event.
    /// </summary>
    public static int[,] Event;
    /// <summary>
    /// Point is spawned once per floor tile by MazeBuild, while the wall, door and event prefabs
    /// are loaded from Resources by path.
    /// </summary>
    public GameObject RedWall,EndRedWall,Point;
    /// <summary>
    /// Looked up by name in Awake. The event pass moves MainCamera and FastCamera and turns
    /// Compasse, so if any of them is missing, that step hits a null reference.
    /// </summary>
    GameObject MainCamera,FastCamera,Compasse;
    /// <summary>
    /// Start yaw in degrees, set by the level table and applied to MainCamera about y and to
    /// Compasse about z when an Event cell holds 6. Cases 31 and above do not set it, so it keeps
    /// its previous value, which is 0 on a fresh component.
    /// </summary>
    int MainCameraRotate;

    /// <summary>
    /// Resolves the scene objects once, when the component loads. MazeBuild relies on these
    /// references but never looks them up itself.
    /// </summary>
    private void Awake()
    {
        ObjectFind();
    }

    void ObjectFind()
    {
        // GameObject.Find matches the exact object name and finds only active objects, so a
        // renamed or inactive object yields null.
        MainCamera = GameObject.Find("Main Camera");
        FastCamera = GameObject.Find("FastCamera");
        Compasse = GameObject.Find("Compasse");
    }

    /// <summary>
    /// Order matters: the switch must set MazeSize and the three grids before Normal or Reverse
    /// reads them, and the floor loop then uses the same MazeSize. A Level with no case leaves the
    /// size and grids exactly as the previous build left them.
    /// </summary>
    public void MazeBuild()
    {
        //ここで迷路のサイズとか設定
        switch (MasterData.Level)
        {
            // Levels 1 to 30 each set MazeSize, FootMax, the start yaw and all three grids. The
            // size grows in steps: 3 for levels 1 to 5, 5 for levels 6 to 15, and 7 for levels 16
            // to 30.
            case 1:
                MasterData.MazeSize = 3;
                // FootMax rises by 2 per level through level 5, giving 2, 4, 6, 8 and 10.
                MasterData.FootMax = 2;
                MainCameraRotate = 0;
                Depth = MazeData.Level01D;
                Waidth = MazeData.Level01W;
                
                Event = MazeData.Level01E;
                break;
            case 2:
                MasterData.MazeSize = 3;
                MasterData.FootMax = 4;
                MainCameraRotate = 0;
                Depth = MazeData.Level02D;
                Waidth = MazeData.Level02W;
                Event = MazeData.Level02E;
                break;
            case 3:
                MasterData.MazeSize = 3;
                MasterData.FootMax = 6;
                MainCameraRotate = 0;
                Depth = MazeData.Level03D;
                Waidth = MazeData.Level03W;
                Event = MazeData.Level03E;
                break;
            case 4:
                MasterData.MazeSize = 3;
                MasterData.FootMax = 8;
                // A yaw of -90 turns the start view a quarter turn about the y axis. The event
                // pass turns the compass about its z axis by the same value.
                MainCameraRotate = -90;
                Depth = MazeData.Level04D;
                Waidth = MazeData.Level04W;
                Event = MazeData.Level04E;
                break;
            case 5:
                MasterData.MazeSize = 3;
                MasterData.FootMax = 10;
                MainCameraRotate = +90;
                Depth = MazeData.Level05D;
                Waidth = MazeData.Level05W;
                Event = MazeData.Level05E;
                break;
            case 6:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MainCameraRotate = 0;
                Depth = MazeData.Level06D;
                Waidth = MazeData.Level06W;
                Event = MazeData.Level06E;
                break;
            case 7:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MainCameraRotate = 0;
                Depth = MazeData.Level07D;
                Waidth = MazeData.Level07W;
                Event = MazeData.Level07E;
                break;
            case 8:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MainCameraRotate = 0;
                Depth = MazeData.Level08D;
                Waidth = MazeData.Level08W;
                Event = MazeData.Level08E;
                break;
            case 9:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MainCameraRotate = 0;
                Depth = MazeData.Level09D;
                Waidth = MazeData.Level09W;
                Event = MazeData.Level09E;
                break;
            case 10:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MainCameraRotate = -90;
                Depth = MazeData.Level10D;
                Waidth = MazeData.Level10W;
                Event = MazeData.Level10E;
                break;
            case 11:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                MainCameraRotate = 90;
                Depth = MazeData.Level11D;
                Waidth = MazeData.Level11W;
                Event = MazeData.Level11E;
                break;
            case 12:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                MainCameraRotate = 0;
                Depth = MazeData.Level12D;
                Waidth = MazeData.Level12W;
                Event = MazeData.Level12E;
                break;
            case 13:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                MainCameraRotate = 0;
                Depth = MazeData.Level13D;
                Waidth = MazeData.Level13W;
                Event = MazeData.Level13E;
                break;
            case 14:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                MainCameraRotate = -90;
                Depth = MazeData.Level14D;
                Waidth = MazeData.Level14W;
                Event = MazeData.Level14E;
                break;
            case 15:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                // A yaw of 180 starts the player facing the opposite way from the levels that use
                // 0.
                MainCameraRotate = 180;
                Depth = MazeData.Level15D;
                Waidth = MazeData.Level15W;
                Event = MazeData.Level15E;
                break;
            case 16:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MainCameraRotate = 0;
                Depth = MazeData.Level16D;
                Waidth = MazeData.Level16W;
                Event = MazeData.Level16E;
                break;
            case 17:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MainCameraRotate = 0;
                Depth = MazeData.Level17D;
                Waidth = MazeData.Level17W;
                Event = MazeData.Level17E;
                break;
            case 18:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MainCameraRotate = 0;
                Depth = MazeData.Level18D;
                Waidth = MazeData.Level18W;
                Event = MazeData.Level18E;
                break;
            case 19:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MainCameraRotate = 90;
                Depth = MazeData.Level19D;
                Waidth = MazeData.Level19W;
                Event = MazeData.Level19E;
                break;
            case 20:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MainCameraRotate = 0;
                Depth = MazeData.Level20D;
                Waidth = MazeData.Level20W;
                Event = MazeData.Level20E;
                break;
            case 21:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MainCameraRotate = 90;
                Depth = MazeData.Level21D;
                Waidth = MazeData.Level21W;
                Event = MazeData.Level21E;
                break;
            case 22:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MainCameraRotate = -90;
                Depth = MazeData.Level22D;
                Waidth = MazeData.Level22W;
                Event = MazeData.Level22E;
                break;
            case 23:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MainCameraRotate = 0;
                Depth = MazeData.Level23D;
                Waidth = MazeData.Level23W;
                Event = MazeData.Level23E;
                break;
            case 24:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MainCameraRotate = 0;
                Depth = MazeData.Level24D;
                Waidth = MazeData.Level24W;
                Event = MazeData.Level24E;
                break;
            case 25:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MainCameraRotate = 180;
                Depth = MazeData.Level25D;
                Waidth = MazeData.Level25W;
                Event = MazeData.Level25E;
                break;
            case 26:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MainCameraRotate = -90;
                Depth = MazeData.Level26D;
                Waidth = MazeData.Level26W;
                Event = MazeData.Level26E;
                break;
            case 27:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MainCameraRotate = 180;
                Depth = MazeData.Level27D;
                Waidth = MazeData.Level27W;
                Event = MazeData.Level27E;
                break;
            case 28:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MainCameraRotate = 90;
                Depth = MazeData.Level28D;
                Waidth = MazeData.Level28W;
                Event = MazeData.Level28E;
                break;
            case 29:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MainCameraRotate = 180;
                Depth = MazeData.Level29D;
                Waidth = MazeData.Level29W;
                Event = MazeData.Level29E;
                break;
            case 30:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MainCameraRotate = 90;
                Depth = MazeData.Level30D;
                Waidth = MazeData.Level30W;
                Event = MazeData.Level30E;
                break;
            // From level 31 on, only every fifth level (31, 36, ... 91) and levels 96 to 100 have
            // a case, and these set only MazeSize and the grids. FootMax and MainCameraRotate keep
            // whatever the last build left. Levels such as 32 to 35 match no case and pass through
            // the switch with nothing changed.
            case 31:
                MasterData.MazeSize = 9;
                Depth = MazeData.Level31D;
                Waidth = MazeData.Level31W;
                Event = MazeData.Level31E;
                break;
            case 36:
                MasterData.MazeSize = 9;
                Depth = MazeData.Level36D;
                Waidth = MazeData.Level36W;
                Event = MazeData.Level36E;
                break;
            case 41:
                MasterData.MazeSize = 9;
                Depth = MazeData.Level41D;
                Waidth = MazeData.Level41W;
                Event = MazeData.Level41E;
                break;
            case 46:
                MasterData.MazeSize = 9;
                Depth = MazeData.Level46D;
                Waidth = MazeData.Level46W;
                Event = MazeData.Level46E;
                break;
            case 51:
                MasterData.MazeSize = 11;
                Depth = MazeData.Level51D;
                Waidth = MazeData.Level51W;
                Event = MazeData.Level51E;
                break;
            case 56:
                MasterData.MazeSize = 11;
                Depth = MazeData.Level56D;
                Waidth = MazeData.Level56W;
                Event = MazeData.Level56E;
                break;
            case 61:
                MasterData.MazeSize = 11;
                Depth = MazeData.Level61D;
                Waidth = MazeData.Level61W;
                Event = MazeData.Level61E;
                break;
            case 66:
                MasterData.MazeSize = 11;
                Depth = MazeData.Level66D;
                Waidth = MazeData.Level66W;
                Event = MazeData.Level66E;
                break;
            case 71:
                MasterData.MazeSize = 11;
                Depth = MazeData.Level71D;
                Waidth = MazeData.Level71W;
                Event = MazeData.Level71E;
                break;
            case 76:
                MasterData.MazeSize = 13;
                Depth = MazeData.Level76D;
                Waidth = MazeData.Level76W;
                Event = MazeData.Level76E;
                break;
            case 81:
                MasterData.MazeSize = 13;
                Depth = MazeData.Level81D;
                Waidth = MazeData.Level81W;
                Event = MazeData.Level81E;
                break;
            case 86:
                MasterData.MazeSize = 13;
                Depth = MazeData.Level86D;
                Waidth = MazeData.Level86W;
                Event = MazeData.Level86E;
                break;
            case 91:
                MasterData.MazeSize = 13;
                Depth = MazeData.Level91D;
                Waidth = MazeData.Level91W;
                Event = MazeData.Level91E;
                break;
            case 96:
                // The largest size, 17, makes the floor loop cover 27 by 27 tiles.
                MasterData.MazeSize = 17;
                Depth = MazeData.Level96D;
                Waidth = MazeData.Level96W;
                Event = MazeData.Level96E;
                break;
            case 97:
                MasterData.MazeSize = 17;
                Depth = MazeData.Level97D;
                Waidth = MazeData.Level97W;
                Event = MazeData.Level97E;
                break;
            case 98:
                MasterData.MazeSize = 17;
                Depth = MazeData.Level98D;
                Waidth = MazeData.Level98W;
                Event = MazeData.Level98E;
                break;
            case 99:
                MasterData.MazeSize = 17;
                Depth = MazeData.Level99D;
                Waidth = MazeData.Level99W;
                Event = MazeData.Level99E;
                break;
            case 100:
                MasterData.MazeSize = 17;
                Depth = MazeData.Level100D;
                Waidth = MazeData.Level100W;
                Event = MazeData.Level100E;
                break;
        }
        
        // The int overload of Random.Range excludes its upper bound, so it returns 1 or 2 with
        // equal odds. Each build therefore picks Normal or Reverse at random.
        switch(Random.Range(1,3))
        {
            case 1:
                Normal();
                break;
            case 2:
                Reverse();
                break;
        }

        //天面
        // The floor cubes are parented to this object, so FloorDestroy can find them.
        for (int h = -5; h < MasterData.MazeSize+5; h++)
        {
            // Floor tiles extend 5 units past the maze on every side. For MazeSize 3, h and w each
            // run from -5 to 7, giving 13 by 13 = 169 positions, each with one Point and one
            // BaseCube.
            for (int w = -5; w < MasterData.MazeSize+5; w++)
            {
                Instantiate(Point, new Vector3(w, 0.5f, h), Quaternion.Euler(0, 0, 0), transform);
                // BaseCube's centre sits at y = -0.125. It is the only tile that FloorDestroy
                // removes; the Point tiles stay.
                Instantiate(Resources.Load("Prefab/BaseCube"), new Vector3(w, -0.125f, h), Quaternion.Euler(0, 0, 0), transform);
            }
        }
    }

    /// <summary>
    /// Spawns the layout with walls at height 11.5, reading all three grids in a single sweep.
    /// Walls and doors become children of this object, while DownCube, key, enemy and letter
    /// instances are created at the scene root.
    /// </summary>
    void Normal()
    {
        //ここから生成
        // The loop runs to MazeSize inclusive because a row of n cells has n+1 wall lines. A
        // 3-cell maze therefore reads rows 0 through 3.
        for (int j = 0; j < MasterData.MazeSize + 1; j++)
        {
            // Every grid needs at least MazeSize + 1 rows and MazeSize columns, or indexing throws
            // IndexOutOfRangeException. The Event grid is also read on the extra row, at z =
            // MazeSize.
            for (int i = 0; i < MasterData.MazeSize; i++)
            {
                // Cell (i, j) occupies x = i, z = j, so a Depth wall at z = j - 0.5 lies between
                // cell rows j - 1 and j. For MazeSize 3, row 0 gives the edge at z = -0.5 and row
                // 3 gives the edge at z = 2.5.
                if (Depth[j, i] == 1)
                {
                    Instantiate(Resources.Load("Prefab/Wall"), new Vector3(i, 11.5f, j - 0.5f), Quaternion.Euler(0, 0, 0), transform);

                }
                // Codes 2, 8 and 9 all draw an EndWall. Code 9 adds nothing else, while codes 2
                // and 8 each add a door below.
                if (Depth[j, i] == 2 || Depth[j, i] == 8 || Depth[j, i] == 9)
                {
                    Instantiate(Resources.Load("Prefab/EndWall"), new Vector3(i, 11.5f, j - 0.5f), Quaternion.Euler(0, 0, 0), transform);
                }
                if (Depth[j, i] == 2)
                {
                    // On row 0 the door sits 0.02 toward the maze side of the wall line (z =
                    // -0.48) and faces the other way, 270 degrees instead of 90. On every other
                    // row it sits 0.02 on the lower-z side.
                    if (j != 0)
                    {
                        // Doors are placed at y = 20.5, above the walls at 11.5.
                        Instantiate(Resources.Load("Prefab/door_02"), new Vector3(i, 20.5f, j - 0.52f), Quaternion.Euler(0, 90, 0), transform);
                    }
                    else
                    {
                        Instantiate(Resources.Load("Prefab/door_02"), new Vector3(i, 20.5f, j - 0.48f), Quaternion.Euler(0, 270, 0), transform);
                    }
                }
                // Code 8 places a door_Fake at y = -1 and a DownCube on cell row j, or on row -1
                // outside the maze when j is 0. That DownCube has no parent, so FloorDestroy never
                // removes it.
                if (Depth[j, i] == 8)
                {
                    if (j != 0)
                    {
                        Instantiate(Resources.Load("Prefab/door_Fake"), new Vector3(i, -1, j - 0.52f), Quaternion.Euler(0, 90, 0), transform);
                        Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(i, -0.13f, j), Quaternion.Euler(0, 90, 0));
                    }
                    else
                    {
                        Instantiate(Resources.Load("Prefab/door_Fake"), new Vector3(i, -1, j - 0.48f), Quaternion.Euler(0, 270, 0), transform);
                        Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(i, -0.13f, j-1), Quaternion.Euler(0, 90, 0));
                    }
                }
                // Code 10 draws an ordinary Wall but disables its BoxCollider, so the wall is
                // visible but does not block.
                if (Depth[j, i] == 10)
                {
                    GameObject Wall = Instantiate(Resources.Load("Prefab/Wall"), new Vector3(i, 11.5f, j - 0.5f), Quaternion.Euler(0, 0, 0), transform) as GameObject;
                    Wall.GetComponent<BoxCollider>().enabled = false;
                }

                //こっちが横に伸びる壁
                if (Waidth[j, i] == 1)
                {
                    // Waidth swaps the axes: entry [3, 1] puts a wall at x = 2.5, z = 1, turned 90
                    // degrees, between cell columns 2 and 3. So j counts wall lines along x and i
                    // picks the cell along z.
                    Instantiate(Resources.Load("Prefab/Wall"), new Vector3(j - 0.5f, 11.5f, i), Quaternion.Euler(0, 90, 0), transform);
                }
                if (Waidth[j, i] == 2 || Waidth[j, i] == 8 || Waidth[j, i] == 9)
                {
                    Instantiate(Resources.Load("Prefab/EndWall"), new Vector3(j - 0.5f, 11.5f, i), Quaternion.Euler(0, 90, 0), transform);
                }
                // Door placement mirrors the Depth case, using 180 and 0 degrees in place of 90
                // and 270 and applying the 0.48 or 0.52 offset to x.
                if (Waidth[j, i] == 2)
                {
                    if (j != 0)
                    {
                        Instantiate(Resources.Load("Prefab/door_02"), new Vector3(j - 0.52f, 20.5f, i), Quaternion.Euler(0, 180, 0), transform);
                    }
                    else
                    {
                        Instantiate(Resources.Load("Prefab/door_02"), new Vector3(j - 0.48f, 20.5f, i), Quaternion.Euler(0, 0, 0), transform);
                    }
                }
                // This matches Depth code 8 with the axes swapped. For j = 0 the DownCube lands at
                // x = -1, outside the first column.
                if (Waidth[j, i] == 8)
                {
                    if (j != 0)
                    {
                        Instantiate(Resources.Load("Prefab/door_Fake"), new Vector3(j - 0.52f, -1, i), Quaternion.Euler(0, 180, 0), transform);
                        Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(j, -0.13f, i), Quaternion.Euler(0, 90, 0));
                    }
                    else
                    {
                        Instantiate(Resources.Load("Prefab/door_Fake"), new Vector3(j - 0.48f, -1, i), Quaternion.Euler(0, 0, 0), transform);
                        Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(j-1, -0.13f, i), Quaternion.Euler(0, 90, 0));
                    }
                }
                if (Waidth[j, i] == 10)
                {
                    GameObject Wall = Instantiate(Resources.Load("Prefab/Wall"), new Vector3(j - 0.5f, 11.5f, i), Quaternion.Euler(0, 90, 0), transform) as GameObject;
                    Wall.GetComponent<BoxCollider>().enabled = false;
                }

                //ここで迷路のイベント設定
                if (Event[j, i] == 3)
                {
                    // Code 3 places an unparented DownCube on the cell itself, like the one code 8
                    // adds beside a fake door.
                    Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(i, -0.13f, j), Quaternion.Euler(0, 90, 0));
                }

                if (Event[j, i] == 4)
                {
                    // The key spawns unparented at y = 0.45 on its cell.
                    Instantiate(Resources.Load("Prefab/Key_gold"), new Vector3(i, 0.45f, j), Quaternion.Euler(0, 0, 0));
                }

                if (Event[j, i] == 5)
                {
                    // Only FastCamera's position is set; its rotation stays as it was in the
                    // scene.
                    FastCamera.transform.position = new Vector3(i, 0.3f, j);
                }

                // If several cells hold 6, the last one in loop order wins: rows j are the outer
                // loop and columns i the inner, so the highest row, then the highest column, takes
                // effect. A grid with no 6 leaves the camera where the scene put it.
                if (Event[j, i] == 6)
                {
                    MainCamera.transform.position = new Vector3(i, 1, j);
                    MainCamera.transform.rotation = Quaternion.Euler(0, MainCameraRotate, 0);
                    Compasse.transform.rotation= Quaternion.Euler(0, 0,MainCameraRotate);
                    // MainCamera must carry a Rigidbody. Its gravity is switched on here, after
                    // the camera has been placed at height 1 on the start cell.
                    MainCamera.GetComponent<Rigidbody>().useGravity = true;
                    // PlayerMovePos records the same start point in the shared MasterData.
                    MasterData.PlayerMovePos = new Vector3(i, 1, j);
                }
                if (Event[j, i] == 7)
                {
                    Instantiate(Resources.Load("Prefab/Banshee"), new Vector3(i, 0.5f, j), Quaternion.Euler(0, 0, 0));
                    // This method sets Enemy to true but never to false, so a level without code 7
                    // leaves the flag unchanged.
                    MasterData.Enemy = true;
                    MasterData.EnemyMovePos = new Vector3(i, 0.5f, j);
                }
                if(Event[j,i] == 11)
                {
                    Instantiate(Resources.Load("Prefab/Letter"), new Vector3(i, 0.45f, j), Quaternion.Euler(0, 0, 0));
                }
            }
        }
    }

    /// <summary>
    /// Performs the same sweep as Normal with one difference: the wall prefabs for codes 1, 2, 8, 9
    /// and 10 are placed at y = -3.5 instead of 11.5. Doors, fake doors, DownCubes and every event
    /// are placed exactly as in Normal, so any change to event handling in one method must be
    /// repeated in the other.
    /// </summary>
    void Reverse()
    {
        //ここから生成
        for (int j = 0; j < MasterData.MazeSize + 1; j++)
        {
            for (int i = 0; i < MasterData.MazeSize; i++)
            {
                if (Depth[j, i] == 1)
                {
                    Instantiate(Resources.Load("Prefab/Wall"), new Vector3(i, -3.5f, j - 0.5f), Quaternion.Euler(0, 0, 0), transform);

                }
                if (Depth[j, i] == 2 || Depth[j, i] == 8 || Depth[j, i] == 9)
                {
                    Instantiate(Resources.Load("Prefab/EndWall"), new Vector3(i, -3.5f, j - 0.5f), Quaternion.Euler(0, 0, 0), transform);
                }
                if (Depth[j, i] == 2)
                {
                    if (j != 0)
                    {
                        // Doors keep y = 20.5 in this layout too, even though the walls here sit
                        // at -3.5.
                        Instantiate(Resources.Load("Prefab/door_02"), new Vector3(i, 20.5f, j - 0.52f), Quaternion.Euler(0, 90, 0), transform);
                    }
                    else
                    {
                        Instantiate(Resources.Load("Prefab/door_02"), new Vector3(i, 20.5f, j - 0.48f), Quaternion.Euler(0, 270, 0), transform);
                    }
                }
                if (Depth[j, i] == 8)
                {
                    if (j != 0)
                    {
                        Instantiate(Resources.Load("Prefab/door_Fake"), new Vector3(i, -1, j - 0.52f), Quaternion.Euler(0, 90, 0), transform);
                        Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(i, -0.13f, j), Quaternion.Euler(0, 90, 0));
                    }
                    else
                    {
                        Instantiate(Resources.Load("Prefab/door_Fake"), new Vector3(i, -1, j - 0.48f), Quaternion.Euler(0, 270, 0), transform);
                        Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(i, -0.13f, j - 1), Quaternion.Euler(0, 90, 0));
                    }
                }
                if (Depth[j, i] == 10)
                {
                    GameObject Wall = Instantiate(Resources.Load("Prefab/Wall"), new Vector3(i, -3.5f, j - 0.5f), Quaternion.Euler(0, 0, 0), transform) as GameObject;
                    Wall.GetComponent<BoxCollider>().enabled = false;
                }


                //こっちが横に伸びる壁
                if (Waidth[j, i] == 1)
                {
                    // The axes swap as in Normal; only the height differs.
                    Instantiate(Resources.Load("Prefab/Wall"), new Vector3(j - 0.5f, -3.5f, i), Quaternion.Euler(0, 90, 0), transform);
                }
                if (Waidth[j, i] == 2 || Waidth[j, i] == 8 || Waidth[j, i] == 9)
                {
                    Instantiate(Resources.Load("Prefab/EndWall"), new Vector3(j - 0.5f, -3.5f, i), Quaternion.Euler(0, 90, 0), transform);
                }
                if (Waidth[j, i] == 2)
                {
                    if (j != 0)
                    {
                        Instantiate(Resources.Load("Prefab/door_02"), new Vector3(j - 0.52f, 20.5f, i), Quaternion.Euler(0, 180, 0), transform);
                    }
                    else
                    {
                        Instantiate(Resources.Load("Prefab/door_02"), new Vector3(j - 0.48f, 20.5f, i), Quaternion.Euler(0, 0, 0), transform);
                    }
                }
                if (Waidth[j, i] == 8)
                {
                    if (j != 0)
                    {
                        Instantiate(Resources.Load("Prefab/door_Fake"), new Vector3(j - 0.52f, -1, i), Quaternion.Euler(0, 180, 0), transform);
                        Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(j, -0.13f, i), Quaternion.Euler(0, 90, 0));
                    }
                    else
                    {
                        Instantiate(Resources.Load("Prefab/door_Fake"), new Vector3(j - 0.48f, -1, i), Quaternion.Euler(0, 0, 0), transform);
                        Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(j - 1, -0.13f, i), Quaternion.Euler(0, 90, 0));
                    }
                }
                if (Waidth[j, i] == 10)
                {
                    GameObject Wall = Instantiate(Resources.Load("Prefab/Wall"), new Vector3(j - 0.5f, -3.5f, i), Quaternion.Euler(0, 90, 0), transform) as GameObject;
                    Wall.GetComponent<BoxCollider>().enabled = false;
                }

                //ここで迷路のイベント設定
                if (Event[j, i] == 3)
                {
                    Instantiate(Resources.Load("Prefab/DownCube"), new Vector3(i, -0.13f, j), Quaternion.Euler(0, 90, 0));
                }

                if (Event[j, i] == 4)
                {
                    Instantiate(Resources.Load("Prefab/Key_gold"), new Vector3(i, 0.45f, j), Quaternion.Euler(0, 0, 0));
                }

                if (Event[j, i] == 5)
                {
                    FastCamera.transform.position = new Vector3(i, 0.3f, j);
                }

                if (Event[j, i] == 6)
                {
                    // The player start works as in Normal, including the rule that the last 6 in
                    // loop order wins.
                    MainCamera.transform.position = new Vector3(i, 1, j);
                    MainCamera.transform.rotation = Quaternion.Euler(0, MainCameraRotate, 0);
                    Compasse.transform.rotation = Quaternion.Euler(0, 0, MainCameraRotate);
                    MainCamera.GetComponent<Rigidbody>().useGravity = true;
                    MasterData.PlayerMovePos = new Vector3(i, 1, j);
                }

                if (Event[j, i] == 7)
                {
                    Instantiate(Resources.Load("Prefab/Banshee"), new Vector3(i, 0.5f, j), Quaternion.Euler(0, 0, 0));
                    MasterData.Enemy = true;
                    MasterData.EnemyMovePos = new Vector3(i, 0.5f, j);
                }

                if (Event[j, i] == 11)
                {
                    Instantiate(Resources.Load("Prefab/Letter"), new Vector3(i, 0.45f, j), Quaternion.Euler(0, 0, 0));
                }
            }
        }
    }

    /// <summary>
    /// Removes the floor cubes that MazeBuild parented to this object, keeping the Point tiles,
    /// walls and doors. Instantiate names each copy after its prefab with "(Clone)" appended, and
    /// that is the name this check matches, so a renamed prefab or child would be skipped.
    /// </summary>
    public void FloorDestroy()
    {
        foreach (Transform targetChild in transform.gameObject.transform)
        {
            if (targetChild.gameObject.name == "BaseCube(Clone)")
            {
                // Destroy takes effect only at the end of the frame, so removing children while
                // iterating over transform does not disturb the loop.
                Destroy(targetChild.gameObject);
            }
        }
    } //迷路床削除
}
