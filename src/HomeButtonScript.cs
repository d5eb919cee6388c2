/*
 * Runs the three bottom tabs of the home screen. FootBallBut closes whichever of the task and
 * message canvases is open. TaskBut and MyMessageBut each open their own canvas and close the
 * other, so through these handlers at most one of task_ui and myMessage_ui is alive. When the
 * SwitchRedPackge preference is 0 or unset, those two tabs open a single TempCanvas instead.
 * SetButSprite keeps the tab icons in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeButtonScript : MonoBehaviour {

    public Transform footBall;
    public Transform taskPage;
    public Transform myMessagePage;

    public Sprite footBall_Sprite;
    public Sprite task_Sprite;
    public Sprite myMessage_Sprite;

    public Sprite footBall_Sprite_Not;
    public Sprite task_Sprite_Not;
    public Sprite myMessage_Sprite_Not;

    private enum HomeButtonEnum
    {
        FOOBALL,
        TASK,
        MYMENSSAGE
    }
    
    /// <summary>
    /// Canvases for the open tabs, null when closed; the handlers check them so a second copy is
    /// never opened.
    /// </summary>
    private GameObject task_ui;
    private GameObject myMessage_ui;

    private Sprite[] sprite_Arr;

    private int spriteNum = 3;

    /// <summary>
    /// The single TempCanvas instance; while it exists, further clicks reuse it and create no new
    /// one.
    /// </summary>
    private GameObject tempCanvasZanShiweikaitong;
    // Use this for initialization
    void Start() {

        SetButSprite(HomeButtonEnum.FOOBALL);
        GameControllerScript.Instance.TaskShowNumAndNew();

        footBall.transform.GetComponent<Button>().onClick.AddListener(FootBallBut);
        taskPage.transform.GetComponent<Button>().onClick.AddListener(TaskBut);
        myMessagePage.transform.GetComponent<Button>().onClick.AddListener(MyMessageBut);
    }

    private void FootBallBut()
    {
        // With nothing open, the football view is already showing, so the click changes nothing.
        if(myMessage_ui == null && task_ui == null)
        {
            return;
        }
        SetButSprite(HomeButtonEnum.FOOBALL);
        if (myMessage_ui != null)
        {
            Destroy(myMessage_ui);
        }
        if(task_ui != null)
        {
            Destroy(task_ui);
        }
    }

    private void TaskBut()
    {    
        // GetInt returns 0 for a missing key, so this tab stays blocked until SwitchRedPackge
        // holds a nonzero value.
        if(PlayerPrefs.GetInt("SwitchRedPackge") == 0)
        {
            if(tempCanvasZanShiweikaitong == null)
            {
                tempCanvasZanShiweikaitong = Instantiate(Resources.Load<GameObject>("TempCanvas"));
            }
            return;
        }
            

        // A second click on the tab that is already open is ignored instead of rebuilding its
        // canvas.
        if (task_ui != null)
        {
            return;
        }

        SetButSprite(HomeButtonEnum.TASK);
        if (myMessage_ui != null)
        {
            Destroy(myMessage_ui);
        }
        task_ui = MyToolsScript.Instance.CreatUGUI(UINameEnum.TaskPageCanvas);
    }

    private void MyMessageBut()
    {
        if (PlayerPrefs.GetInt("SwitchRedPackge") == 0)
        {
            if (tempCanvasZanShiweikaitong == null)
            {
                tempCanvasZanShiweikaitong = Instantiate(Resources.Load<GameObject>("TempCanvas"));
            }
            return;
        }
        if (myMessage_ui != null)
        {
            return;
        }
        SetButSprite(HomeButtonEnum.MYMENSSAGE);
        if (task_ui != null)
        {
            Destroy(task_ui);
        }
        myMessage_ui = MyToolsScript.Instance.CreatUGUI(UINameEnum.MyMessagePageCanvas);
    }

    private void SetButSprite(HomeButtonEnum _butName)
    {
        if(sprite_Arr == null)
        {
            sprite_Arr = new Sprite[spriteNum];
        }

        // Each pass writes the same three sprites, in the order football, task, message, which
        // matches the Transform array passed below.
        for ( int i = 0; i < sprite_Arr.Length; i ++)
        {
            switch (_butName)
            {
                case HomeButtonEnum.FOOBALL:
                        sprite_Arr[0] = footBall_Sprite;
                        sprite_Arr[1] = task_Sprite_Not;
                        sprite_Arr[2] = myMessage_Sprite_Not;
                    break;
                case HomeButtonEnum.TASK:
                        sprite_Arr[0] = footBall_Sprite_Not;
                        sprite_Arr[1] = task_Sprite;
                        sprite_Arr[2] = myMessage_Sprite_Not;
                    break;
                case HomeButtonEnum.MYMENSSAGE:
                        sprite_Arr[0] = footBall_Sprite_Not;
                        sprite_Arr[1] = task_Sprite_Not;
                        sprite_Arr[2] = myMessage_Sprite;
                    break;
                default:
                    break;
            }
        }
        MyToolsScript.Instance.UIImageSetSprite(sprite_Arr, new Transform[] { footBall, taskPage, myMessagePage });
    } 
}
