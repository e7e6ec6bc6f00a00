/*
 * Gives an object a public method that destroys that object.
 */
using UnityEngine;

public class destroyParentObject : MonoBehaviour
{
    public void destoryGameObject()
    {
        Destroy(gameObject);
    }
}
