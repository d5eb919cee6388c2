/*
 * Removes the whole game object that carries this component, such as the ball's trail effect.
 */
using UnityEngine;

public class EffectDestroyScript : MonoBehaviour
{
    public void DestroyThisEffect()
    {
        Destroy(this.gameObject);
    }
}
