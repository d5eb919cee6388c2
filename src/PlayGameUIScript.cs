/*
 * On a click it hides the AttributeLevelBG sibling, then calls PlayGame on the
 * DirectionBoard/Pointer script unless GameControllerScript reports FootBallMove. Start does both
 * lookups once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayGameUIScript : MonoBehaviour, IPointerClickHandler {

    private PointerMoveScript pointer_Script;

    private Transform attributePage;

	// Use this for initialization
	void Start () {
        pointer_Script = GameObject.Find("DirectionBoard/Pointer").GetComponent<PointerMoveScript>();

        attributePage = transform.parent.transform.Find("AttributeLevelBG");
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        MyToolsScript.Instance.GameObjectShowOrHide(false, new GameObject[] { attributePage.gameObject });

        if (GameControllerScript.Instance.FootBallMove)
        {
            return;
        }

        // GetComponent gives null if Pointer has no PointerMoveScript.
        if (pointer_Script != null)
        {
            pointer_Script.PlayGame();
        }
    }
}
