using UnityEngine;

/// <summary>
/// Shakes its object around where it stood when first enabled, on each Update while enabled.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public float shakeAmount = 0.2f;
    Vector3 origin;

    private void Start()
    {
        origin = transform.position;
    }

    private void Update()
    {
        transform.position = origin + Random.insideUnitSphere * shakeAmount;
    }
}
