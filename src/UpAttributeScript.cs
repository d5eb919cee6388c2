/*
 * Runs the upgrade button on an attribute panel. A click reads the attribute from the
 * KingAttriScript on the same object. If GameControllerScript has enough gold, it charges the
 * price held in AttributeScript.goldNum, raises that level, and has AttributeScript rebuild the
 * panel under AttributeLevelBG; otherwise it calls ShowTempCanvas. RefreshShowAtt runs at Start
 * and after each upgrade, and changes the button's look when gold cannot cover the next price,
 * using its own copy of the cost formula.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpAttributeScript : MonoBehaviour {

    private Transform upAtt_But;
    private Transform showGold_Text;

    public Sprite lookVB;
    public Sprite huiB;

    private Image butt_image;

    private AttributeScript attHome;
    private GameObject attParent;
    private float SumNum = 0;

    // Use this for initialization
    void Start () {
        // attHome and attParent resolve to the same AttributeLevelBG object, and attParent is
        // handed to CreatAtt as the parent of the new panel.
        attHome = GameObject.Find("GameSceneCanvas").transform.Find("AttributeLevelBG").GetComponent<AttributeScript>();

        // An existing flag is reset to 0 on each Start, and a missing key also reads as 0, so
        // ShowUpButton sees 0 unless other code changes it.
        if (PlayerPrefs.HasKey("LookVideoUpLevelBut"))
        {
            PlayerPrefs.SetInt("LookVideoUpLevelBut", 0);
        }

        attParent = GameObject.Find("GameSceneCanvas/AttributeLevelBG");

        showGold_Text = transform.Find("UpLevelBut/GoldUpLevelNumText");

        upAtt_But = transform.Find("UpLevelBut");
        butt_image = upAtt_But.GetComponent<Image>();

        RefreshShowAtt();
        upAtt_But.transform.GetComponent<Button>().onClick.AddListener(UpLevelAtt);
    }

    private void UpLevelAtt()
    {
       AttributeEnum _attrName = transform.GetComponent<KingAttriScript>().AttKing;

        switch (_attrName)
        {
            case AttributeEnum.Force:
                // The price is the goldNum that AttributeScript set when it last built a panel.
                // The charge and the level increase must come before CreatAtt, because CreatAtt
                // computes the next price from the new level.
                if (GameControllerScript.Instance.GoldNum >= attHome.goldNum)
                {
                    Debug.Log(transform.GetComponent<KingAttriScript>().AttKing);
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;
                    GameControllerScript.Instance.Force += 1;
                    attHome.CreatAtt(_attrName, attParent);
                    RefreshShowAtt();
                }
                else 
                {
                    GameControllerScript.Instance.ShowTempCanvas();
                }
                break;
            case AttributeEnum.Speed:
                if (GameControllerScript.Instance.GoldNum >= attHome.goldNum)
                {
                    Debug.Log(transform.GetComponent<KingAttriScript>().AttKing);
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;
                    GameControllerScript.Instance.Speed += 1;
                    attHome.CreatAtt(_attrName, attParent);
                    RefreshShowAtt();
                }
                else
                {
                    GameControllerScript.Instance.ShowTempCanvas();
                }
                break;
            case AttributeEnum.Elasticity:
                if (GameControllerScript.Instance.GoldNum >= attHome.goldNum)
                {
                    Debug.Log(transform.GetComponent<KingAttriScript>().AttKing);
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;
                    GameControllerScript.Instance.Elastic += 1;
                    attHome.CreatAtt(_attrName, attParent);
                    RefreshShowAtt();
                }
                else
                {
                    GameControllerScript.Instance.ShowTempCanvas();
                }
                break;
            case AttributeEnum.OFFLine:
                if (GameControllerScript.Instance.GoldNum >= attHome.goldNum)
                {
                    Debug.Log(transform.GetComponent<KingAttriScript>().AttKing);
                    GameControllerScript.Instance.GoldNum -= attHome.goldNum;
                    // Logs the price for the level as it stands before the increment below.
                    Debug.Log(GetUpLevelGoldNum(GameControllerScript.Instance.OFFLineNum));
                    GameControllerScript.Instance.OFFLineNum += 1;
                    attHome.CreatAtt(_attrName, attParent);
                    RefreshShowAtt();
                }
                else
                {
                    GameControllerScript.Instance.ShowTempCanvas();
                }
                break;
            default:
                break;
        }

        // This runs after every click, whether or not the upgrade went through.
        GameControllerScript.Instance.RefreshGold.RefreshGoldNum();
    }

    private void RefreshShowAtt()
    {
        switch (transform.GetComponent<KingAttriScript>().AttKing)
        {
            case AttributeEnum.Force:
                // Only the short-of-gold case changes the button; with enough gold this method
                // changes nothing.
                if (GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum(GameControllerScript.Instance.Force))
                {
                    ShowUpButton();
                }
                break;
            case AttributeEnum.Speed:
                if (GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum(GameControllerScript.Instance.Speed))
                {
                    ShowUpButton();
                }
                break;
            case AttributeEnum.Elasticity:
                if (GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum(GameControllerScript.Instance.Elastic))
                {
                    ShowUpButton();
                }
                break;
            case AttributeEnum.OFFLine:
                if (GameControllerScript.Instance.GoldNum < GetUpLevelGoldNum(GameControllerScript.Instance.OFFLineNum))
                {
                    ShowUpButton();
                }
                break;
            default:
                break;
        }
    }

    private void ShowUpButton()
    {  
        // A flag of 0 shows the lookVB sprite and hides the gold price; any other value shows huiB
        // and disables the button through UISetEnable.
        if(PlayerPrefs.GetInt("LookVideoUpLevelBut") == 0)
        {
            butt_image.sprite = lookVB;
            showGold_Text.gameObject.SetActive(false);
        }
        else
        {
            butt_image.sprite = huiB;
            MyToolsScript.Instance.UISetEnable(typeof(Button), false, new Transform[] { upAtt_But });
        }
    }

    /// <summary>
    /// Same formula as AttributeScript.GetUpLevelGoldNum, but this copy zeroes SumNum itself, so
    /// repeated calls agree. For level 3: 1.2 + 1.44 + 1.728 = 4.368, times 10 is 43.68, cut to 43,
    /// plus 50 gives 93.
    /// </summary>
    public virtual int GetUpLevelGoldNum(int levelNum)
    {
        SumNum = 0;
        for (int i = 1; i <= levelNum; i++)
        {
            SumNum += Mathf.Pow(1.2f, i);
        }
        return (int)(SumNum * 10) + 50;
    }
}
