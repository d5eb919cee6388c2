/*
 * Sets up one sign-in day cell. CreatSingInScript assigns ID right after instantiating the cell.
 * Start then shows the day label and reward for that ID, and shows the done mark if the saved
 * sign-in array flags that day as received. Each cell reads the save file from disk when it
 * starts, and the file must already hold the sign-in array.
 */
using UnityEngine;
using UnityEngine.UI;
public class SIngIDSetScript : MonoBehaviour
{
	public int ID
    {
        get;
        set;
    }
    public Text showDayNum;
    public Text award;
    public Sprite yellowBG;
    public Sprite greenBG;
    public Transform accomplishASingIn;
    SaveJsonScripts saveData;
	 private void Start()
    {
        // The child found by this path replaces any inspector value of the public field.
        accomplishASingIn = transform.Find("RedBackground/AccomplishSinginImage");
          saveData = MyToolsScript.Instance.JsonController.ReadLitJson();
        // ID n reads index n - 1, and only a HaveToReceive of 1 counts as received; e.g. ID 3
        // reads singInDataArr[2]. Rewards rise from 100 on days 1 and 2 to 500 on day 7. An ID
        // outside 1 to 7 leaves the texts as they are.
        switch (ID)
        {
            case 1:
                showDayNum.text = "第一天";
                award.text = "100";
                if (saveData.singInDataArr[0].HaveToReceive == 1)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 2:
                showDayNum.text = "第二天";
                award.text = "100";
                if (saveData.singInDataArr[1].HaveToReceive == 1)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 3:
                showDayNum.text = "第三天";
                award.text = "200";
                if (saveData.singInDataArr[2].HaveToReceive == 1)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 4:
                showDayNum.text = "第四天";
                award.text = "200";
                if (saveData.singInDataArr[3].HaveToReceive == 1)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 5:
                showDayNum.text = "第五天";
                award.text = "200";
                if (saveData.singInDataArr[4].HaveToReceive == 1)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 6:
                showDayNum.text = "第六天";
                award.text = "300";
                if (saveData.singInDataArr[5].HaveToReceive == 1)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
            case 7:
                showDayNum.text = "第七天";
                award.text = "500";
                if (saveData.singInDataArr[6].HaveToReceive == 1)
                {
                    accomplishASingIn.gameObject.SetActive(true);
                }
                break;
        }
    }
}
