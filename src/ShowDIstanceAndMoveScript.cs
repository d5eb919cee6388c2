/*
 * Moves a marker along a 450-unit bar and labels it with the ball's z distance as an integer. The
 * marker's x is 450 × the fill of the grandparent Image, and its y and z are kept from Start.
 * Example: a fill of 0.5 puts the marker at x = 225.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShowDIstanceAndMoveScript : MonoBehaviour
{
    Image progress;
    RectTransform thisRectPos_rect;
    Vector3 rectPos;

    Transform ballMovePos;
    Text showDistance;
    // Start is called before the first frame update
    void Start()
    {
        //寻找组件
        ballMovePos = GameObject.FindGameObjectWithTag("Ball").transform;
        showDistance = transform.Find("Text").GetComponent<Text>();
        // The fill value comes from the Image two levels up the hierarchy, not from this object.
        progress = transform.parent.parent.GetComponent<Image>();
        thisRectPos_rect = transform.GetComponent<RectTransform>();
        rectPos = thisRectPos_rect.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        //显示方法
        showDistance.text = ((int)ballMovePos.position.z).ToString();
        if (progress.fillAmount <= 1)
        {
            thisRectPos_rect.localPosition = new Vector3(450*progress.fillAmount, rectPos.y, rectPos.z);
        } 
    }
}
