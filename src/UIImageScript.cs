/*
 * Extends UIManagerScript with sprite assignment; its UISetEnable just calls the base version.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class UIImageScript : UIManagerScript
{

    public override void UISetEnable(Type _UIType, bool closeOrOpen, Transform[] _ui)
    {
        base.UISetEnable(_UIType, closeOrOpen, _ui);
    }
    /// <summary>
    /// 根据名字设置对应位置图片
    /// </summary>
    /// <param name="_sprite_arr">图片</param>
    /// <param name="ui_obj">挂载物体</param>
    public void SetImageSprite(Sprite[] _sprite_arr, params Transform[] ui_obj)
    {

        // The loop runs over the sprites, so ui_obj needs at least as many items, each with an
        // Image.
        for (int i = 0; i < _sprite_arr.Length; i++)
        {
            ui_obj[i].transform.GetComponent<Image>().sprite = _sprite_arr[i];
        }
    }
}
