/*
 * Forwards UISetEnable unchanged to UIManagerScript, so it toggles components the same way.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIButtonScript : UIManagerScript
{
    public override void UISetEnable(Type _UIType, bool closeOrOpen, Transform[] _ui)
    {
        base.UISetEnable(_UIType, closeOrOpen, _ui);
    }
}
