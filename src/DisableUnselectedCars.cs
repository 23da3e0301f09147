/*
 * When a collider whose root object is named like one of four car objects enters the trigger, the
 * other three cars are deactivated, the siren object is switched on and the purchasing booths are
 * hidden. The checks run in order, so if cars share a name the first match wins.
 */
using UnityEngine;

public class DisableUnselectedCars : MonoBehaviour
{
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;

    public GameObject siren1;
    public GameObject purchasingBooths;

    void OnTriggerEnter(Collider other)
    {
        // Compares the root's name, so a collider on any child of a car counts; a collider under
        // any other root changes nothing.
        if(other.transform.root.name == car1.transform.name)
        {
            car2.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            siren1.SetActive(true);
            purchasingBooths.SetActive(false);
        }

        else if (other.transform.root.name == car2.transform.name)
        {
            car1.SetActive(false);
            car3.SetActive(false);
            car4.SetActive(false);
            siren1.SetActive(true);
            purchasingBooths.SetActive(false);
        }

        else if (other.transform.root.name == car3.transform.name)
        {
            car2.SetActive(false);
            car1.SetActive(false);
            car4.SetActive(false);
            siren1.SetActive(true);
            purchasingBooths.SetActive(false);
        }

        else if (other.transform.root.name == car4.transform.name)
        {
            car2.SetActive(false);
            car3.SetActive(false);
            car1.SetActive(false);
            siren1.SetActive(true);
            purchasingBooths.SetActive(false);
        }
    }
}
