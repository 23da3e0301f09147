/*
 * Decides once, when the scene starts, which of nine preplaced car objects stay in the scene,
 * based on the saved integer "LevelsUnlocked". Start reads that value and, for each recognised
 * number, activates the car or pair of cars tied to it and destroys every other car. The values 0,
 * 4 and 7, and anything outside 0 to 9, leave no car at all. The cars are scene references set in
 * the Inspector, and this class does nothing with them after Start.
 */
using UnityEngine;

public class CarManager : MonoBehaviour
{

    /// <summary>
    /// Inspector references to the candidate cars. Each one should be assigned, because every
    /// branch of Start either destroys or activates it. The numbering has no level 5 or level 8
    /// car.
    /// </summary>
    public GameObject level1Car1;
    public GameObject level2Car1;
    public GameObject level3Car1;
    public GameObject level3Car2;
    public GameObject level4Car1;
    public GameObject level6Car1;
    public GameObject level7Car1;
    public GameObject level9Car1;
    public GameObject level10Car1;


    // Start is called before the first frame update
    private void Start()
    {
        // PlayerPrefs.GetInt returns 0 when the key was never saved, so a fresh install takes this
        // branch and removes all nine cars. Each later test reads the key again, so a saved 6 is
        // read seven times before its branch runs.
        if (PlayerPrefs.GetInt("LevelsUnlocked") == 0)
        {
            // Destroy only marks the object; Unity removes it at the end of the current frame,
            // after Start has finished.
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level9Car1.gameObject);
            Destroy(level10Car1.gameObject);

        }
        else if (PlayerPrefs.GetInt("LevelsUnlocked") == 1)
        {
            // Value 1 keeps both the level 1 and level 2 cars and destroys the other seven.
            level1Car1.SetActive(true);
            level2Car1.SetActive(true);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level9Car1.gameObject);
            Destroy(level10Car1.gameObject);
        }
        else if (PlayerPrefs.GetInt("LevelsUnlocked") == 2)
        {
            // From value 2 on, the car that is kept belongs to level value plus one: 2 keeps both
            // level 3 cars, and 3 keeps the level 4 car.
            level3Car1.SetActive(true);
            level3Car2.SetActive(true);
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level9Car1.gameObject);
            Destroy(level10Car1.gameObject);
        }
        else if (PlayerPrefs.GetInt("LevelsUnlocked") == 3)
        {
            level4Car1.SetActive(true);
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level9Car1.gameObject);
            Destroy(level10Car1.gameObject);
        }
        else if (PlayerPrefs.GetInt("LevelsUnlocked") == 4)
        {
            // Value 4 would point at level 5, which has no car field, so like 0 it destroys all
            // nine.
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level9Car1.gameObject);
            Destroy(level10Car1.gameObject);
        }
        else if (PlayerPrefs.GetInt("LevelsUnlocked") == 5)
        {
            level6Car1.SetActive(true);
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level9Car1.gameObject);
            Destroy(level10Car1.gameObject);
        }
        else if (PlayerPrefs.GetInt("LevelsUnlocked") == 6)
        {
            level7Car1.SetActive(true);
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level9Car1.gameObject);
            Destroy(level10Car1.gameObject);
        }
        else if (PlayerPrefs.GetInt("LevelsUnlocked") == 7)
        {
            // Value 7 would point at level 8, which has no car field, so all nine cars are
            // destroyed.
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level9Car1.gameObject);
            Destroy(level10Car1.gameObject);
        }
        else if (PlayerPrefs.GetInt("LevelsUnlocked") == 8)
        {
            level9Car1.SetActive(true);
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level10Car1.gameObject);
        }
        else if (PlayerPrefs.GetInt("LevelsUnlocked") == 9)
        {
            level10Car1.SetActive(true);
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level9Car1.gameObject);
        }
        else 
        {
            // Any other value, including negatives and anything above 9, also destroys every car.
            Destroy(level1Car1.gameObject);
            Destroy(level2Car1.gameObject);
            Destroy(level3Car1.gameObject);
            Destroy(level3Car2.gameObject);
            Destroy(level4Car1.gameObject);
            Destroy(level6Car1.gameObject);
            Destroy(level7Car1.gameObject);
            Destroy(level9Car1.gameObject);
            Destroy(level10Car1.gameObject);
        }

    }
}
