using UnityEngine;

/// <summary>
/// Holds no behaviour.
/// </summary>
public class CreatGroundScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
