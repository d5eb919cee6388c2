/*
 * On Start, hooks the Button on its own object so that each click asks MyToolsScript.Instance to
 * create LuckTurntableCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
public class OpenLuckyTruntableScript : MonoBehaviour
{
    private Button openLuckyTruntable_BUT;
    void Start()
    {
        openLuckyTruntable_BUT = transform.GetComponent<Button>();
        openLuckyTruntable_BUT.onClick.AddListener(OpenLuckyTruntable);
    }
    void OpenLuckyTruntable()
    {
        MyToolsScript.Instance.CreatUGUI(UINameEnum.LuckTurntableCanvas);
    }
}
