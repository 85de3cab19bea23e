/*
 * Rotates clockwise about the z axis at rotateSpeed degrees per second.
 */
using UnityEngine;

public class SpinCell : MonoBehaviour
{
    public float rotateSpeed;

    private void Update()
    {
        transform.Rotate(0.0f, 0.0f, -rotateSpeed * Time.deltaTime);
    }
}
