using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Reward screen that the win screen opens when the reward switch is on; moving on adds the coins
/// and starts the next round.
/// </summary>
public class ClearingWinRedPackageScript : MonoBehaviour
{
    //直接领取按钮
    Button nextPackage_But;
    void Start()
    {
        nextPackage_But = transform.Find("NextButton").GetComponent<Button>();
        nextPackage_But.onClick.AddListener(NextPackage);
    }
    void NextPackage()
    {
        GameControllerScript.Instance.GoldNum += GameControllerScript.Instance.AGetGold;
        GameControllerScript.Instance.FlyDistance = 0;
        SceneManager.LoadScene("GameScene");
    }
}
