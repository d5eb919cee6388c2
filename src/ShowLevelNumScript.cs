/*
 * In Start only, writes the current level into this Text. When SwitchRedPackge is 1, it also
 * reveals ShowGetRedPackgeLevelNum and says either that this level gives a reward or how many
 * levels remain.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowLevelNumScript : MonoBehaviour {

    public Transform ShowGetRedPackgeLevelNum;

    // Use this for initialization
    void Start () {
        int _currLevelNum =  GameControllerScript.Instance.LevelNum;
        GetComponent<Text>().text = "第" + _currLevelNum + "关";

        // Any other value, including an unset key that reads as 0, leaves the reward line as the
        // scene set it.
        if (PlayerPrefs.GetInt("SwitchRedPackge") == 1)
        {
            MyToolsScript.Instance.GameObjectShowOrHide(true, new GameObject[] { ShowGetRedPackgeLevelNum.gameObject });
            // Rewards come every 5 levels. Level 7 gives 5 - 2 = 3, and level 10 gives 0.
            int _nextNum = (5 - (_currLevelNum % 5)) % 5;
            if (_nextNum == 0)
            {
                ShowGetRedPackgeLevelNum.GetComponent<Text>().text = "通过本关获得红包";
            }
            else
            {
                ShowGetRedPackgeLevelNum.GetComponent<Text>().text = "还差" + _nextNum + "关获得红包";
            }
        }
	}
}
