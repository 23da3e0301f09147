/*
 * Swaps this car for a wrecked copy: it spawns particles and the destructed prefab at its pose,
 * then destroys itself.
 */
using UnityEngine;

public class DestructableCar : MonoBehaviour
{
    public GameObject destructedVersion;
    public GameObject destructionParticles;

    public void ReplaceWithDestructedOne()
    {
        Instantiate(destructionParticles, transform.position, transform.rotation);
        Instantiate(destructedVersion, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
