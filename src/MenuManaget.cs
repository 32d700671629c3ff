/*
 * Each button method stores a level number in the static MasterData.Level, which
 * MazeSetManager.MazeBuild switches on, then loads the "main" scene. The static value survives the
 * scene change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManaget : MonoBehaviour
{
    public int Level;
    
    // Start is called before the first frame update
    void Start()
    {

    }

    public void Level01()
    {
        MasterData.Level = 1;
        SceneManager.LoadScene("main");
    }

    public void Level02()
    {
        MasterData.Level = 2;
        SceneManager.LoadScene("main");
    }

    public void Level07()
    {
        MasterData.Level = 7;
        SceneManager.LoadScene("main");
    }
}
