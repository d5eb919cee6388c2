/*
 * A single shared helper created on first use through Instance. It reads a Transform's
 * inspector-style Euler angles, computes camera view corners, rolls percent chances, instantiates
 * UI prefabs from Resources and toggles UI components. It also holds one lazily made
 * MyLitJsonControllerScript, so every caller of JsonController works on the same save record.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MyToolsScript
{   //单例模式
    private static MyToolsScript _instance;
    public static MyToolsScript Instance
    {
        get
        {
            // Created on first access and reused for the rest of the run.
            if (_instance == null)
                _instance = new MyToolsScript();
            return _instance;
        }
    }


    /// <summary>
    /// Reflection calls Transform's non-public GetLocalEulerAngles with the transform's own
    /// rotation order, then parses the printed vector. For example, (0.0, 90.0, 0.0) loses its
    /// brackets, splits on the commas and gives (0, 90, 0). These are the values the inspector
    /// shows, which can be negative, unlike localEulerAngles.
    /// </summary>
    public Vector3 GetInspectorRotationValueMethod(Transform transform)//获取inspector面板上的欧拉角
    {
        Type t = transform.GetType();//获取对象类型

        //通过对象类型获取其成员的信息
        PropertyInfo rotationOrder = t.GetProperty("rotationOrder", BindingFlags.NonPublic | BindingFlags.Instance);
        MethodInfo m = t.GetMethod("GetLocalEulerAngles", BindingFlags.NonPublic | BindingFlags.Instance);
        object angleOrder = rotationOrder.GetValue(transform, null);
        string temString = m.Invoke(transform, new object[] { angleOrder }).ToString();
        temString = temString.Remove(0, 1);
        string str = temString.Remove(temString.Length - 1, 1);
        string[] tempArray = str.Split(',');
        return new Vector3(float.Parse(tempArray[0], CultureInfo.InvariantCulture), float.Parse(tempArray[1], CultureInfo.InvariantCulture), float.Parse(tempArray[2], CultureInfo.InvariantCulture));
    }
    //获取相机指定距离的视口四角世界坐标
    public Vector3[] GetCameraFovPositionByDistance(Camera cam, float distance)
    {
        // Uses the vertical field of view: half-height = distance * tan(fov / 2) and half-width =
        // half-height * aspect. With fov 60, distance 10 and aspect 2 this gives about 5.77 by
        // 11.55. The world-space corners are top-left, top-right, bottom-left, bottom-right.
        Vector3[] item = new Vector3[4];
        float halfFovRad = cam.fieldOfView * 0.5f * Mathf.Deg2Rad;
        float aspect = cam.aspect;
        float height = distance * Mathf.Tan(halfFovRad);
        float width = height * aspect;
        Transform tra = cam.transform;
       
        item[0]= tra.position- tra.right * width;
        item[0] += tra.up * height;
     
        item[0] += tra.forward * distance;

        item[1] = tra.position+ tra.right * width;
        item[1] += tra.up * height;
        item[1] += tra.forward * distance;

        item[2] = tra.position - tra.right * width;
        item[2] -= tra.up * height;
        item[2] += tra.forward * distance;

        item[3] = tra.position + tra.right * width;
        item[3] -= tra.up * height;
        item[3] += tra.forward * distance;

        return item;
    }

    public DownTimeScript CreatDownTime(GameObject gameobject)
    {
        // Adding the component does not start it; the caller must still call a StartOpenDownTime
        // overload.
        return  gameobject.AddComponent<DownTimeScript>();
    }



    //概率 value传入0-100概率
    public bool Probability(int _probability)
    {
        // Range(0,100) gives 0 to 99, so the check passes for _probability of 100 outcomes: 0 never
        // hits, and 100 or more always hits.
        if (UnityEngine.Random.Range(0,100) < _probability)
        {
            return true;
        }
        return false;
    }
   public void CreatLoadSceneUGUI(SceneNameEnum targetSceneName, UINameEnum _uiname)
    {
        UnityEngine.Object.Instantiate(Resources.Load("UI/UIPage/" + _uiname.ToString()));//该路径加载到一个LoadGameScene
        // The instantiated page must contain an object tagged LoadScene that carries
        // LoadGameScript.
        GameObject.FindGameObjectWithTag("LoadScene").GetComponent<LoadGameScript>().SceneLoad(targetSceneName);
    }
    /// <summary>
    /// The overloads differ in where the prefab comes from: UI/UIPage/ or UI/ plus the enum name, a
    /// path plus the enum name, an existing object, or a full Resources path. Overloads that take a
    /// position set anchoredPosition, so the prefab needs a RectTransform.
    /// </summary>
    public GameObject CreatUGUI(UINameEnum _uiname)
    {
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/UIPage/" + _uiname.ToString()));
    }
    public GameObject CreatUGUI(GameObject _canvas, UINameEnum _uiname)
    {
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/" + _uiname.ToString()));
        // SetParent keeps the world position, unlike the overloads that instantiate directly under
        // the parent.
        go.transform.SetParent(_canvas.transform);
        return go;
    }
    public GameObject CreatUGUI(GameObject _parent, string path, UINameEnum _uiname, Vector3 _uipos)
    {
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path + _uiname.ToString()), _parent.transform);
        go.transform.GetComponent<RectTransform>().anchoredPosition = _uipos;
        return go;
    }
    public GameObject CreatUGUI(GameObject _parent, GameObject uiGameObject, Vector3 _uipos)
    {
        GameObject go = UnityEngine.Object.Instantiate(uiGameObject, _parent.transform);
        go.transform.GetComponent<RectTransform>().anchoredPosition = _uipos;
        return go;
    }
    public GameObject CreatUGUI(GameObject _parent, string path, Vector3 _uipos)
    {
        GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path), _parent.transform);
        go.transform.GetComponent<RectTransform>().anchoredPosition = _uipos;
        return go;
    }
    /// <summary>
    /// 开启物体显示
    /// </summary>
    public void GameObjectShowOrHide(bool _showOrHide, params GameObject[] _uiGameObject)
    {
        for (int i = 0; i < _uiGameObject.Length; i++)
        {
            _uiGameObject[i].SetActive(_showOrHide);
        }
    }


    //父类
    UIManagerScript butt_Parent;
    UIManagerScript image_Parent;
    public void UISetEnable(Type _uiType, bool _showOrHide, params Transform[] _ui)
    {
        // Button requests go to a UIManagerScript and Image requests to a UIButtonScript; both end
        // in the base loop, and any other type does nothing.
        if (butt_Parent == null)
        {
            butt_Parent = new UIManagerScript();
        }
        if (image_Parent == null)
        {
            image_Parent = new UIButtonScript();
        }
        if (_uiType == typeof(Button))
        {
            butt_Parent.UISetEnable(_uiType, _showOrHide, _ui);
        }
        else if (_uiType == typeof(Image))
        {
            image_Parent.UISetEnable(_uiType, _showOrHide, _ui);
        }
    }

    //Image
    UIImageScript _image;
    public void UIImageSetSprite(Sprite[] _sprite_Arr, params Transform[] ui_obj)
    {
        // Sprites are assigned by index through one lazily made UIImageScript.
        if (_image == null)
        {
            _image = new UIImageScript();
        }
        _image.SetImageSprite(_sprite_Arr, ui_obj);
    }





    //---------------------------》》Json练习
    private MyLitJsonControllerScript jsonController;
    public MyLitJsonControllerScript JsonController
    {
        get
        {
            if (jsonController == null)
                jsonController = new MyLitJsonControllerScript();
            return jsonController;
        }
    }
    public void CreatJson()
    {
        JsonController.CreatJsonFile();
    }

}
