/*
 * Stores which attribute an upgrade panel shows; AttributeScript.CreatAtt sets it.
 */
using UnityEngine;

public class KingAttriScript : MonoBehaviour {

    public AttributeEnum AttKing { get; set; }
}
