/*
 * Builds the 2D overview map of a maze level from prefab instances parented under this object, and
 * clears it again. StageMapSet reads MasterData.Level and picks that level's three grids from
 * MazeData. It also picks the maze side length, the step limit and the drawing offsets, and writes
 * the size and limit into MasterData. It then walks the grids, placing wall, door and event
 * prefabs on a 40-unit lattice centred on the object's origin. Destroy removes every child;
 * StageMapSet never removes earlier pieces itself, so Destroy has to run between two builds or the
 * maps stack. StageSelect reads the step limit written here to compute its star thresholds.
 */
using UnityEngine;


public class StageMapManager : MonoBehaviour
{
    /// <summary>
    /// Prefab drawn for every value 1, 8 or 9 in either wall grid. It is placed unrotated on
    /// vertical edges and turned 90 degrees on horizontal ones.
    /// </summary>
    public GameObject Wall1;
    public GameObject Wall2;
    /// <summary>
    /// Prefab drawn for value 2 in either wall grid, with the same placement and rotation as Wall1.
    /// </summary>
    public GameObject Door;
    /// <summary>
    /// Prefab placed in each cell whose event value is 3.
    /// </summary>
    public GameObject Hool;
    /// <summary>
    /// Horizontal edges of the selected level, indexed [edge line D, column W]. The build loop
    /// reads D from 0 through MazeSize, so the array needs MazeSize + 1 rows of MazeSize entries.
    /// It refers to the MazeData array assigned in StageMapSet.
    /// </summary>
    public int[,] MapDepth;
    /// <summary>
    /// Vertical edges, read with the same [D, W] indices as MapDepth, but here D picks the column
    /// line along x and W picks the row along y.
    /// </summary>
    public int[,] MapWaidth;
    /// <summary>
    /// Per-cell events, read [D, W] over the same range as the wall grids.
    /// </summary>
    public int[,] MapEvent;

    /// <summary>
    /// Local x of the grid's left edge, equal to -20 × MazeSize (size 3 gives -60, size 17 gives
    /// -340), which centres a maze of 40-unit cells horizontally on this object. It is static, so
    /// it holds the values of the last StageMapSet call for every instance and every other reader.
    /// </summary>
    public static int MapGrid_W;
    /// <summary>
    /// Local y offset, always 20 above MapGrid_W (-40 for size 3). Horizontal walls subtract a
    /// further 20, so the lowest edge lands at -20 × MazeSize, matching the x extent.
    /// </summary>
    public static int MapGrid_D;

    /// <summary>
    /// Must run after MasterData.Level is set. Each call adds a new set of children without
    /// removing the old ones, so call Destroy first when rebuilding.
    /// </summary>
    public void StageMapSet()
    {
        // Every case sets the same six values. Levels 1–30 come in blocks of five whose step limit
        // rises per block, while from 31 on only selected level numbers have a case. A level with
        // no case leaves the arrays, offsets and MasterData values from the previous call in
        // place.
        switch (MasterData.Level)
        {
            // Size-3 block: the step limit climbs by 2 per level, from 2 at level 1 to 10 at level
            // 5.
            case 1:
                MasterData.MazeSize = 3;
                MasterData.FootMax = 2;
                MapDepth = MazeData.Level01D;
                MapWaidth = MazeData.Level01W;
                MapEvent = MazeData.Level01E;
                MapGrid_W = -60;
                MapGrid_D = -40;
                break;
            case 2:
                MasterData.MazeSize = 3;
                MasterData.FootMax = 4;
                MapDepth = MazeData.Level02D;
                MapWaidth = MazeData.Level02W;
                MapEvent = MazeData.Level02E;
                MapGrid_W = -60;
                MapGrid_D = -40;
                break;
            case 3:
                MasterData.MazeSize = 3;
                MasterData.FootMax = 6;
                MapDepth = MazeData.Level03D;
                MapWaidth = MazeData.Level03W;
                MapEvent = MazeData.Level03E;
                MapGrid_W = -60;
                MapGrid_D = -40;
                break;
            case 4:
                MasterData.MazeSize = 3;
                MasterData.FootMax = 8;
                MapDepth = MazeData.Level04D;
                MapWaidth = MazeData.Level04W;
                MapEvent = MazeData.Level04E;
                MapGrid_W = -60;
                MapGrid_D = -40;
                break;
            case 5:
                MasterData.MazeSize = 3;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level05D;
                MapWaidth = MazeData.Level05W;
                MapEvent = MazeData.Level05E;
                MapGrid_W = -60;
                MapGrid_D = -40;
                break;
            // Size-5 levels run from here to level 15, with a limit of 12 for levels 6–10 and 18
            // for levels 11–15.
            case 6:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MapDepth = MazeData.Level06D;
                MapWaidth = MazeData.Level06W;
                MapEvent = MazeData.Level06E;
                // -100 = -20 × 5 and -80 = -100 + 20, the same rule as for size 3.
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;
            case 7:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MapDepth = MazeData.Level07D;
                MapWaidth = MazeData.Level07W;
                MapEvent = MazeData.Level07E;
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;
            case 8:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MapDepth = MazeData.Level08D;
                MapWaidth = MazeData.Level08W;
                MapEvent = MazeData.Level08E;
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;
            case 9:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MapDepth = MazeData.Level09D;
                MapWaidth = MazeData.Level09W;
                MapEvent = MazeData.Level09E;
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;
            case 10:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 12;
                MapDepth = MazeData.Level10D;
                MapWaidth = MazeData.Level10W;
                MapEvent = MazeData.Level10E;
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;

            case 11:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                MapDepth = MazeData.Level11D;
                MapWaidth = MazeData.Level11W;
                MapEvent = MazeData.Level11E;
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;
            case 12:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                MapDepth = MazeData.Level12D;
                MapWaidth = MazeData.Level12W;
                MapEvent = MazeData.Level12E;
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;
            case 13:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                MapDepth = MazeData.Level13D;
                MapWaidth = MazeData.Level13W;
                MapEvent = MazeData.Level13E;
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;
            case 14:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                MapDepth = MazeData.Level14D;
                MapWaidth = MazeData.Level14W;
                MapEvent = MazeData.Level14E;
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;
            case 15:
                MasterData.MazeSize = 5;
                MasterData.FootMax = 18;
                MapDepth = MazeData.Level15D;
                MapWaidth = MazeData.Level15W;
                MapEvent = MazeData.Level15E;
                MapGrid_W = -100;
                MapGrid_D = -80;
                break;
            // Size-7 levels run from 16 to 30, with limits of 24, 30 and 36 for each block of
            // five; the offsets are -140 and -120.
            case 16:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MapDepth = MazeData.Level16D;
                MapWaidth = MazeData.Level16W;
                MapEvent = MazeData.Level16E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 17:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MapDepth = MazeData.Level17D;
                MapWaidth = MazeData.Level17W;
                MapEvent = MazeData.Level17E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 18:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MapDepth = MazeData.Level18D;
                MapWaidth = MazeData.Level18W;
                MapEvent = MazeData.Level18E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 19:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MapDepth = MazeData.Level19D;
                MapWaidth = MazeData.Level19W;
                MapEvent = MazeData.Level19E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 20:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 24;
                MapDepth = MazeData.Level20D;
                MapWaidth = MazeData.Level20W;
                MapEvent = MazeData.Level20E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;


            case 21:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MapDepth = MazeData.Level21D;
                MapWaidth = MazeData.Level21W;
                MapEvent = MazeData.Level21E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 22:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MapDepth = MazeData.Level22D;
                MapWaidth = MazeData.Level22W;
                MapEvent = MazeData.Level22E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 23:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MapDepth = MazeData.Level23D;
                MapWaidth = MazeData.Level23W;
                MapEvent = MazeData.Level23E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 24:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MapDepth = MazeData.Level24D;
                MapWaidth = MazeData.Level24W;
                MapEvent = MazeData.Level24E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 25:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 30;
                MapDepth = MazeData.Level25D;
                MapWaidth = MazeData.Level25W;
                MapEvent = MazeData.Level25E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 26:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MapDepth = MazeData.Level26D;
                MapWaidth = MazeData.Level26W;
                MapEvent = MazeData.Level26E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 27:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MapDepth = MazeData.Level27D;
                MapWaidth = MazeData.Level27W;
                MapEvent = MazeData.Level27E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 28:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MapDepth = MazeData.Level28D;
                MapWaidth = MazeData.Level28W;
                MapEvent = MazeData.Level28E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 29:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MapDepth = MazeData.Level29D;
                MapWaidth = MazeData.Level29W;
                MapEvent = MazeData.Level29E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;
            case 30:
                MasterData.MazeSize = 7;
                MasterData.FootMax = 36;
                MapDepth = MazeData.Level30D;
                MapWaidth = MazeData.Level30W;
                MapEvent = MazeData.Level30E;
                MapGrid_W = -140;
                MapGrid_D = -120;
                break;

            // From level 31 up, the maze grows by two every few listed levels (9, 11, 13, then
            // 17), and the step limit is 10.
            case 31:
                MasterData.MazeSize = 9;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level31D;
                MapWaidth = MazeData.Level31W;
                MapEvent = MazeData.Level31E;
                MapGrid_W = -180;
                MapGrid_D = -160;
                break;
            case 36:
                MasterData.MazeSize = 9;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level36D;
                MapWaidth = MazeData.Level36W;
                MapEvent = MazeData.Level36E;
                MapGrid_W = -180;
                MapGrid_D = -160;
                break;
            case 41:
                MasterData.MazeSize = 9;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level41D;
                MapWaidth = MazeData.Level41W;
                MapEvent = MazeData.Level41E;
                MapGrid_W = -180;
                MapGrid_D = -160;
                break;
            case 46:
                MasterData.MazeSize = 9;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level31D;
                MapWaidth = MazeData.Level31W;
                MapEvent = MazeData.Level31E;
                MapGrid_W = -180;
                MapGrid_D = -160;
                break;

            // Size 11, with offsets -220 and -200.
            case 51:
                MasterData.MazeSize = 11;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level51D;
                MapWaidth = MazeData.Level51W;
                MapEvent = MazeData.Level51E;
                MapGrid_W = -220;
                MapGrid_D = -200;
                break;
            case 56:
                MasterData.MazeSize = 11;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level56D;
                MapWaidth = MazeData.Level56W;
                MapEvent = MazeData.Level56E;
                MapGrid_W = -220;
                MapGrid_D = -200;
                break;
            case 61:
                MasterData.MazeSize = 11;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level61D;
                MapWaidth = MazeData.Level61W;
                MapEvent = MazeData.Level61E;
                MapGrid_W = -220;
                MapGrid_D = -200;
                break;
            case 66:
                MasterData.MazeSize = 11;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level66D;
                MapWaidth = MazeData.Level66W;
                MapEvent = MazeData.Level66E;
                MapGrid_W = -220;
                MapGrid_D = -200;
                break;
            case 71:
                MasterData.MazeSize = 11;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level71D;
                MapWaidth = MazeData.Level71W;
                MapEvent = MazeData.Level71E;
                MapGrid_W = -220;
                MapGrid_D = -200;
                break;

            // Size 13, with offsets -260 and -240.
            case 76:
                MasterData.MazeSize = 13;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level76D;
                MapWaidth = MazeData.Level76W;
                MapEvent = MazeData.Level76E;
                MapGrid_W = -260;
                MapGrid_D = -240;
                break;
            case 81:
                MasterData.MazeSize = 13;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level81D;
                MapWaidth = MazeData.Level81W;
                MapEvent = MazeData.Level81E;
                MapGrid_W = -260;
                MapGrid_D = -240;
                break;
            case 86:
                MasterData.MazeSize = 13;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level76D;
                MapWaidth = MazeData.Level76W;
                MapEvent = MazeData.Level76E;
                MapGrid_W = -260;
                MapGrid_D = -240;
                break;
            case 91:
                MasterData.MazeSize = 13;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level91D;
                MapWaidth = MazeData.Level91W;
                MapEvent = MazeData.Level91E;
                MapGrid_W = -260;
                MapGrid_D = -240;
                break;

            // Size 17, with offsets -340 and -320, the largest grid here.
            case 96:
                MasterData.MazeSize = 17;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level96D;
                MapWaidth = MazeData.Level96W;
                MapEvent = MazeData.Level96E;
                MapGrid_W = -340;
                MapGrid_D = -320;
                break;
            case 97:
                MasterData.MazeSize = 17;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level97D;
                MapWaidth = MazeData.Level97W;
                MapEvent = MazeData.Level97E;
                MapGrid_W = -340;
                MapGrid_D = -320;
                break;
            case 98:
                MasterData.MazeSize = 17;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level98D;
                MapWaidth = MazeData.Level98W;
                MapEvent = MazeData.Level98E;
                MapGrid_W = -340;
                MapGrid_D = -320;
                break;
            case 99:
                MasterData.MazeSize = 17;
                MasterData.FootMax = 10;
                MapDepth = MazeData.Level99D;
                MapWaidth = MazeData.Level99W;
                MapEvent = MazeData.Level99E;
                MapGrid_W = -340;
                MapGrid_D = -320;
                break;
            // Level 100 keeps size 17 but raises the step limit to 100.
            case 100:
                MasterData.MazeSize = 17;
                MasterData.FootMax = 100;
                MapDepth = MazeData.Level100D;
                MapWaidth = MazeData.Level100W;
                MapEvent = MazeData.Level100E;
                MapGrid_W = -340;
                MapGrid_D = -320;
                break;
        }
        // MakeDepth
        for (int D = 0; D < MasterData.MazeSize + 1; D++)
        {
            // The outer loop (D) covers MazeSize + 1 lines, because a row of n cells has n + 1
            // horizontal edges; this inner loop covers MazeSize cells. The vertical and event
            // grids are read over the same range.
            for (int W = 0; W < MasterData.MazeSize; W++)
            {
                // Values 1, 8 and 9 all draw the same plain wall. Any value other than these and 2
                // leaves the edge open.
                if (MapDepth[D, W] == 1 || MapDepth[D, W] == 8 || MapDepth[D, W] == 9)
                {
                    // Instantiate creates the piece without a parent. SetParent with
                    // worldPositionStays false then makes the local position and rotation set next
                    // apply in this object's space.
                    GameObject Set = Instantiate(Wall1);
                    Set.transform.SetParent(this.gameObject.transform, false);
                    // Horizontal edge line D sits at y = MapGrid_D + 40D - 20, and column W is
                    // centred at x = MapGrid_W + 40W + 20. For level 1 (size 3), W=0 and D=0 give
                    // (-40, -60), and D=3 gives (-40, 60), the top border.
                    Set.transform.localPosition = new Vector2(MapGrid_W + W * 40 + 20, MapGrid_D + D * 40 - 20);
                    // Turns the prefab 90 degrees about z to lie along x; vertical edges use it
                    // unrotated.
                    Set.transform.localRotation = Quaternion.Euler(0, 0, 90);
                }
                // A door takes the edge instead of a wall. The conditions do not overlap, so each
                // value places at most one piece.
                if (MapDepth[D, W] == 2)
                {
                    GameObject Set = Instantiate(Door);
                    Set.transform.SetParent(this.gameObject.transform, false);
                    Set.transform.localPosition = new Vector2(MapGrid_W + W * 40 + 20, MapGrid_D + D * 40 - 20);
                    Set.transform.localRotation = Quaternion.Euler(0, 0, 90);
                }
                // 縦壁設置
                if (MapWaidth[D, W] == 1 || MapWaidth[D, W] == 8 || MapWaidth[D, W] == 9 )
                {
                    GameObject Set = Instantiate(Wall1);
                    Set.transform.SetParent(this.gameObject.transform, false);
                    // Here D is the column line and W is the row: x = MapGrid_W + 40D and y =
                    // MapGrid_D + 40W. For size 3, D from 0 to 3 gives x = -60, -20, 20, 60, and
                    // W=1 gives y = 0, the centre of the middle row.
                    Set.transform.localPosition = new Vector2(MapGrid_W + D * 40, MapGrid_D + W * 40);
                }
                // Door on a vertical edge, at the same position as a wall and unrotated.
                if (MapWaidth[D, W] == 2)
                {
                    GameObject Set = Instantiate(Door);
                    Set.transform.SetParent(this.gameObject.transform, false);
                    Set.transform.localPosition = new Vector2(MapGrid_W + D * 40, MapGrid_D + W * 40);
                }

                // イベント
                if (MapEvent[D, W] == 3)
                {
                    // Event marker for value 3; other event values place nothing.
                    GameObject Set = Instantiate(Hool);
                    Set.transform.SetParent(this.gameObject.transform, false);
                    Set.transform.localPosition = new Vector2(MapGrid_D + W * 40, MapGrid_D + D * 40);
                }
            }
        }
    }

    /// <summary>
    /// Clears the map by destroying every direct child of this object, which includes every piece
    /// StageMapSet created. Unity destroys objects at the end of the frame, so the pieces still
    /// count as children until then.
    /// </summary>
    public void Destroy()
    {
        foreach (Transform n in gameObject.transform)
        {
            // Iterating the Transform yields direct children only, so any grandchildren go with
            // their parents.
            GameObject.Destroy(n.gameObject);
        }
    }
}
