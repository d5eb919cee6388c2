using UnityEngine;
/// <summary>
/// Spins the ball model while its parent is above ground height.
/// </summary>
public class BallRotationScripts : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (transform.parent.position.y >= 0.5f)
        {
            transform.Rotate(8, 0, 0);
        }
    }
}
