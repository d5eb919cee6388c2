/*
 * Shows the RedPackgeBGImage and GetMoneyBut children only when the SwitchRedPackge preference is
 * 1; for any other value they stay as the scene set them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSetHeadUIScript : MonoBehaviour {

    private Transform redPackgeShowNum;
    private Transform getMoneyBut;
    
	// Use this for initialization
	void Start () {
        redPackgeShowNum = transform.Find("RedPackgeBGImage");
        getMoneyBut = transform.Find("GetMoneyBut");

        if (PlayerPrefs.GetInt("SwitchRedPackge") == 1)
        {
            MyToolsScript.Instance.GameObjectShowOrHide(true, new GameObject[] { redPackgeShowNum.gameObject, getMoneyBut.gameObject });
        }
    }
}
