/*
 * Spins this object every frame by the three per-axis speeds, in degrees per second, because each
 * speed is scaled by deltaTime.
 */
using UnityEngine;

public class FanRotation : MonoBehaviour
{
    public int rotateXSpeed;
    public int rotateYSpeed;
    public int rotateZSpeed;

    // Update is called once per frame
    private void Update()
    {
        transform.Rotate(rotateXSpeed * Time.deltaTime, rotateYSpeed * Time.deltaTime, rotateZSpeed * Time.deltaTime);
    }
}
