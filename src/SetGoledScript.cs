/*
 * Shows GameControllerScript's GoldNum in the GoldNumText child; the text updates only in Start
 * and on later RefreshGoldNum calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetGoledScript : MonoBehaviour {

    private Text showGoldNum_Text;

    // Use this for initialization
    void Start () {
        showGoldNum_Text = transform.Find("GoldNumText").GetComponent<Text>();
        
        RefreshGoldNum();
    }

    public void RefreshGoldNum()
    {
         showGoldNum_Text.text = GameControllerScript.Instance.GoldNum.ToString();
    }
}
