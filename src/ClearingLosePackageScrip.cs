/*
 * Loss screen. Start shows the gold earned and, when the SwitchRedPackge preference is 1, how many
 * levels remain until a red packet. The double button asks GameControllerScript for its temporary
 * canvas; the next button banks the gold and reloads GameScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ClearingLosePackageScrip : MonoBehaviour
{
    //文本显示关卡
    Transform level_Text;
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
        //文本显示金币
        getGoldNum.text = GameControllerScript.Instance.AGetGold.ToString();

        //显示关卡数据
        if (PlayerPrefs.GetInt("SwitchRedPackge") == 1)
        {
            level_Text.gameObject.SetActive(true);
            // Levels left in the current block of five. Example: LevelNum 7 gives (7 − 1) % 5 = 1,
            // so 5 − 1 = 4.
            level_Text.GetComponent<Text>().text = "还差" + ((5- (GameControllerScript.Instance.LevelNum - 1) % 5)) + "关获得红包";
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
        // Gold must be added before FlyDistance is zeroed, because AGetGold is computed from
        // FlyDistance. GameControllerScript survives scene loads, so without the reset the old
        // distance would carry over.
        GameControllerScript.Instance.GoldNum += GameControllerScript.Instance.AGetGold;
        GameControllerScript.Instance.FlyDistance = 0;
        SceneManager.LoadScene("GameScene");
    }
}
