using UnityEngine;

/// <summary>
/// Destroys its object one second after it starts.
/// </summary>
public class TempCanvasScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("DesTemp",1);
    }
    void DesTemp()
    {
        Destroy(gameObject);
    }

}
