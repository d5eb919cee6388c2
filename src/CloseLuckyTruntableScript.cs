/*
 * Hooks the Button on this object so a click destroys its parent object, closing the whole panel
 * the button sits in.
 */
using UnityEngine;
using UnityEngine.UI;
public class CloseLuckyTruntableScript : MonoBehaviour
{
    private Button closeLuckyTruntable_BUT;
    void Start()
    {
        closeLuckyTruntable_BUT = transform.GetComponent<Button>();
        closeLuckyTruntable_BUT.onClick.AddListener(CloseLuckyTruntable);
    }
    void CloseLuckyTruntable()
    {
        Destroy(transform.parent.gameObject);
    }
}
