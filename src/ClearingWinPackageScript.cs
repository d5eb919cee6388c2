/*
 * Win screen, shown after GameOverScript has already raised LevelNum. Start shows the gold earned
 * and, when the SwitchRedPackge preference is 1, the levels left until a red packet plus a
 * progress bar. The next button either opens the red-packet canvas or banks the gold and reloads
 * GameScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ClearingWinPackageScript : MonoBehaviour
{
    //文本显示关卡
    Transform level_Text;
    //进度条
    Transform red_Image;
    //显示获得的金币
    Text getGoldNum;
    //双倍广告按钮
    Button doubleGet_But;
    //直接领取按钮
    Button nextPackage_But;
    // Start is called before the first frame update
    void Start()
    {
        //实例组件
        level_Text = transform.Find("LevelText");      
        getGoldNum = transform.Find("ShowText/NumberText").GetComponent<Text>();
        doubleGet_But = transform.Find("DoubleAwardGetBut").GetComponent<Button>();
        nextPackage_But = transform.Find("NextButton").GetComponent<Button>();
        red_Image = transform.Find("ProgressBGImage");


        //文本显示金币
        getGoldNum.text = GameControllerScript.Instance.AGetGold.ToString();

        //显示关卡数据
        if (PlayerPrefs.GetInt("SwitchRedPackge")==1)
        {
            level_Text.gameObject.SetActive(true);
            red_Image.gameObject.SetActive(true);
            // With LevelNum 3, (3 − 1) % 5 = 2, so the text shows 3 levels left and the bar fills
            // 0.2 × 2 = 0.4.
            level_Text.GetComponent<Text>().text = "还差"+ ((5-(GameControllerScript.Instance.LevelNum-1)%5))+"关获得红包";
            red_Image.Find("ProgressImage").GetComponent<Image>().fillAmount = 0.2f * ((GameControllerScript.Instance.LevelNum-1) % 5);
        }
        //调用方法双倍奖励
        doubleGet_But.onClick.AddListener(DoubleGetGold);
        nextPackage_But.onClick.AddListener(NextPackage);
    }
    void DoubleGetGold()
    {
        GameControllerScript.Instance.ShowTempCanvas();
    }
    void NextPackage()
    {
        if (PlayerPrefs.GetInt("SwitchRedPackge") == 1)
        {
            // In this branch the gold is not added here and the scene is not reloaded; the
            // red-packet canvas is opened instead.
            MyToolsScript.Instance.CreatUGUI(UINameEnum.ClearingWinRedPackageCanvas);
        }
        else
        {
            // Same order as on the loss screen: bank AGetGold first, then zero FlyDistance that it
            // is derived from.
            GameControllerScript.Instance.GoldNum += GameControllerScript.Instance.AGetGold;
            GameControllerScript.Instance.FlyDistance = 0;
            SceneManager.LoadScene("GameScene");
        }
    }
}
