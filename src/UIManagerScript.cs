/*
 * Turns the Button or Image component on or off on every transform passed in, with one loop per
 * type; any other type is ignored.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



/// <summary>
/// UI 
/// </summary>
public class UIManagerScript
{
    /// <summary>
    /// 设置UGUI使能状态
    /// </summary>
    /// <param name="_UIType">组件类型</param>
    /// <param name="closeOrOpen">开启或关闭</param>
    /// <param name="_ui">挂载物体（可传多个进行批量修改）</param>
    public virtual void UISetEnable(Type _UIType, bool closeOrOpen, Transform[] _ui)
    {
        // A null array is only logged here, and the method carries on to the type checks.
        if (_ui == null)
            Debug.Log("未找到组件");
        // The type must match exactly; subclasses of Button or Image fall through both branches.
        if (_UIType == typeof(Button))
        {
            for (int i = 0; i < _ui.Length; i++)
            {
                _ui[i].transform.GetComponent<Button>().enabled = closeOrOpen;
            }
        }
        else if (_UIType == typeof(Image))
        {
            for (int i = 0; i < _ui.Length; i++)
            {
                _ui[i].transform.GetComponent<Image>().enabled = closeOrOpen;
            }
        }
    }
}
