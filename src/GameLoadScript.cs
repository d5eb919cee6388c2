using UnityEngine;

/// <summary>
/// Opens the loading screen for the game scene as soon as this scene starts.
/// </summary>
public class GameLoadScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        MyToolsScript.Instance.CreatLoadSceneUGUI(SceneNameEnum.GameScene,UINameEnum.LoadGameCanvas);
    }
}
