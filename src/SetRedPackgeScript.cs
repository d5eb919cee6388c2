/*
 * Shows GameControllerScript's RedPackgeNum in the child named Text; it updates only in Start and
 * on later RefreshRedPackgeNum calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetRedPackgeScript : MonoBehaviour {

    private Text showRedPackgeNum_Text;

    void Start () {
        showRedPackgeNum_Text = transform.Find("Text").GetComponent<Text>();
        RefreshRedPackgeNum();
    }

    public void RefreshRedPackgeNum()
    {
        showRedPackgeNum_Text.text = GameControllerScript.Instance.RedPackgeNum.ToString();
    }
}
