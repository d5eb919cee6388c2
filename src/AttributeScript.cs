/*
 * Drives the four-tab upgrade panel for Force, Speed, Elasticity and OFFLine. A tab click first
 * swaps the tab sprites so only the clicked one looks selected. CreatAtt then replaces the detail
 * panel with a fresh ShowAttributImage, tags it with the attribute through KingAttriScript, and
 * fills in the level, the bonus and the gold cost. The cost comes from GetUpLevelGoldNum and is
 * stored in the public goldNum, which UpAttributeScript reads as the price, so goldNum holds the
 * price of the tab built most recently. Start wires the buttons and opens the Force tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttributeScript : MonoBehaviour {

    public Transform force_But;
    public Transform speed_But;
    public Transform elasticity_But;
    public Transform offline_But;

    public Sprite force_Sprite_select;
    public Sprite speed_Sprite_select;
    public Sprite elasticity_Sprite_select;
    public Sprite offline_Sprite_select;

    public Sprite force_Sprite_Not;
    public Sprite speed_Sprite_Not;
    public Sprite elasticity_Sprite_Not;
    public Sprite offline_Sprite_Not;

    /// <summary>
    /// The detail panel currently shown; each CreatAtt call destroys it and builds a replacement.
    /// </summary>
    private GameObject attributShow;

    /// <summary>
    /// Sprites for the four tabs, in the same order as the Transform array passed with it: Force,
    /// Speed, Elasticity, OFFLine.
    /// </summary>
    private Sprite[] SelectSprite_Arr;

    public int goldNum = 0;
    /// <summary>
    /// Running total for GetUpLevelGoldNum, which adds onto it without clearing it; CreatAtt zeroes
    /// it first so each price starts from 0.
    /// </summary>
    private float SumNum = 0;

    // Use this for initialization
    void Start() {
        force_But.GetComponent<Button>().onClick.AddListener(ForceButton);
        speed_But.GetComponent<Button>().onClick.AddListener(SpeedButton);
        elasticity_But.GetComponent<Button>().onClick.AddListener(ElasticityButton);
        offline_But.GetComponent<Button>().onClick.AddListener(OffLineButton);

        // Allocated before the first SelectedSprite call, which writes all four slots.
        if(SelectSprite_Arr == null)
        {
            SelectSprite_Arr = new Sprite[4];
        }

        // The Force tab opens first. ForceButton sets the same sprite again and also builds the
        // panel.
        SelectedSprite(AttributeEnum.Force);
        ForceButton();
    }

    private void ForceButton()
    {
        SelectedSprite(AttributeEnum.Force);
        CreatAtt(AttributeEnum.Force, gameObject);
    }

    private void SpeedButton()
    {
        SelectedSprite(AttributeEnum.Speed);
        CreatAtt(AttributeEnum.Speed, gameObject);
    }

    private void ElasticityButton()
    {
        SelectedSprite(AttributeEnum.Elasticity);
        CreatAtt(AttributeEnum.Elasticity, gameObject);
    }

    private void OffLineButton()
    {
        SelectedSprite(AttributeEnum.OFFLine);
        CreatAtt(AttributeEnum.OFFLine, gameObject);
    }

    private void SelectedSprite(AttributeEnum att)
    {
        // Every tab starts unselected, then the switch puts the select sprite back on the matching
        // one.
        SelectSprite_Arr[0] = force_Sprite_Not;
        SelectSprite_Arr[1] = speed_Sprite_Not;
        SelectSprite_Arr[2] = elasticity_Sprite_Not;
        SelectSprite_Arr[3] = offline_Sprite_Not;

        switch (att)
        {
            case AttributeEnum.Force:
                SelectSprite_Arr[0] = force_Sprite_select;
                break;
            case AttributeEnum.Speed:
                SelectSprite_Arr[1] = speed_Sprite_select;
                break;
            case AttributeEnum.Elasticity:
                SelectSprite_Arr[2] = elasticity_Sprite_select;
                break;
            case AttributeEnum.OFFLine:
                SelectSprite_Arr[3] = offline_Sprite_select;
                break;
        }

        MyToolsScript.Instance.UIImageSetSprite(SelectSprite_Arr, new Transform[] { force_But, speed_But, elasticity_But, offline_But });
    }

    public virtual void CreatAtt(AttributeEnum _attKing, GameObject parent)
    {
        SumNum = 0;
        // Both branches create a new panel, and the else branch destroys the old one first.
        // Unity's Destroy takes effect at the end of the frame, so for the rest of that frame the
        // old panel and the new one both exist.
        if(attributShow == null)
        {
            attributShow = MyToolsScript.Instance.CreatUGUI(parent, "UI/GameSceneUI/ShowAttributImage", Vector3.zero);
        }
        else
        {
            Destroy(attributShow);
            attributShow = MyToolsScript.Instance.CreatUGUI(parent, "UI/GameSceneUI/ShowAttributImage", Vector3.zero);
        }

        // UpAttributeScript reads AttKing from the object it sits on to know which stat to raise.
        attributShow.transform.GetComponent<KingAttriScript>().AttKing = _attKing;

        switch (_attKing)
        {
            case AttributeEnum.Force:
                int forceLevelNum = GameControllerScript.Instance.Force;
                goldNum = GetUpLevelGoldNum(forceLevelNum);
                // The bonus shown is 10% per level, so level 3 reads as 30%.
                int addShowAttrNum = forceLevelNum * 10;

                attributShow.transform.Find("UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text = goldNum.ToString();
                attributShow.transform.Find("ShowLevelText").GetComponent<Text>().text = "力量" + "(" + forceLevelNum.ToString() + "级)";
                attributShow.transform.Find("Text").GetComponent<Text>().text = "踢球力量增加" + addShowAttrNum + "%";
                break;

            case AttributeEnum.Speed:
                int speedLevelNum = GameControllerScript.Instance.Speed;
                goldNum = GetUpLevelGoldNum(speedLevelNum);
                Debug.Log(goldNum);
                addShowAttrNum = speedLevelNum * 10;

                attributShow.transform.Find("UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text = goldNum.ToString();
                attributShow.transform.Find("ShowLevelText").GetComponent<Text>().text = "速度" + "(" + speedLevelNum.ToString() + "级)";
                attributShow.transform.Find("Text").GetComponent<Text>().text = "踢球速度增加" + addShowAttrNum + "%";
                break;
            case AttributeEnum.Elasticity:
                int elasticityLevelNum = GameControllerScript.Instance.Elastic;
                goldNum = GetUpLevelGoldNum(elasticityLevelNum);
                addShowAttrNum = elasticityLevelNum * 10;

                attributShow.transform.Find("UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text = goldNum.ToString();
                attributShow.transform.Find("ShowLevelText").GetComponent<Text>().text = "弹力" + "(" + elasticityLevelNum.ToString() + "级)";
                attributShow.transform.Find("Text").GetComponent<Text>().text = "踢球弹力增加" + addShowAttrNum + "%";
                break;
            case AttributeEnum.OFFLine:
                int offLineLevelNum = GameControllerScript.Instance.OFFLineNum;
                goldNum = GetUpLevelGoldNum(offLineLevelNum);
                addShowAttrNum = offLineLevelNum * 10;

                attributShow.transform.Find("UpLevelBut/GoldUpLevelNumText").GetComponent<Text>().text = goldNum.ToString();
                attributShow.transform.Find("ShowLevelText").GetComponent<Text>().text = "离线" + "(" + offLineLevelNum.ToString() + "级)";
                attributShow.transform.Find("Text").GetComponent<Text>().text = "离线金币增加" + addShowAttrNum + "%";
                break;
            default:
                break;
        }
    }



    /// <summary>
    /// The next upgrade costs 50 plus ten times the sum of 1.2^i for i from 1 to levelNum,
    /// truncated. For level 2: 1.2 + 1.44 = 2.64, times 10 is 26.4, cut to 26, plus 50 gives 76. A
    /// level of 0 or below skips the loop and gives 50. Because the sum adds onto SumNum, the
    /// caller must zero SumNum first.
    /// </summary>
    public virtual int GetUpLevelGoldNum(int levelNum)
    {
        for( int i = 1; i <= levelNum; i ++)
        {
            SumNum += Mathf.Pow(1.2f, i);
        }
        return (int)(SumNum * 10) + 50;
    }
}
