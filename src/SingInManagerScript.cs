/*
 * Stores the object tagged GameController in Awake, which runs before any Start; Start copies the
 * yesterday field into a local.
 */
using UnityEngine;

public class SingInManagerScript : MonoBehaviour {

	private GameObject getWebTime;
	private System.DateTime currentTime;
	private string yesterday;

	void Awake()
	{
		getWebTime = GameObject.FindGameObjectWithTag("GameController");
	}

	// Use this for initialization
	void Start () {
		string currentTimeStr = yesterday;
	}
}
