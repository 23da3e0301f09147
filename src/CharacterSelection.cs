/*
 * Shows one child of this object at a time as the chosen character and lets the player cycle
 * through them. Start gathers the children, hides them all and shows the one saved under
 * "CharacterSelected". ToggleLeft and ToggleRight hide the current child, step the index with
 * wraparound, show the new one, set the name label and decide whether the select button is shown.
 * SelectCharacter only writes the current index back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelection : MonoBehaviour
{
    /// <summary>
    /// Children in hierarchy order, so the child's position decides which name label is shown for
    /// it.
    /// </summary>
    GameObject[] characterList;
    /// <summary>
    /// Position in characterList of the child now shown, also the value saved by SelectCharacter.
    /// </summary>
    private int index;
    public GameObject buttonClickSound;
    public GameObject selectButton;
    public GameObject unlockAllButton;
    public Text playerName;

    // Start is called before the first frame update
    void Start()
    {
        characterList = new GameObject[transform.childCount];
        // GetInt yields 0 when the key has never been set, so a first visit shows the first child.
        index = PlayerPrefs.GetInt("CharacterSelected");
        buttonClickSound.SetActive(false);
        for (int i = 0; i < transform.childCount; i++)
        {
            characterList[i] = transform.GetChild(i).gameObject;
        }

        foreach (GameObject obj in characterList)
            obj.SetActive(false);

        if (characterList[index])
            characterList[index].SetActive(true);

        if (index == 0)
        {
            playerName.text = "Metal";
        }
        else if (index == 1)
        {
            playerName.text = "Low Rider";
        }
        else if (index == 2)
        {
            playerName.text = "Speedster";
        } 
    }

    public void ToggleLeft()
    {
        // Switching the sound object off and back on re-runs whatever it does on enable, so each
        // press can retrigger it.
        buttonClickSound.SetActive(false);
        buttonClickSound.SetActive(true);
        characterList[index].SetActive(false);

        // Wraps backwards; with three children, index 0 becomes 2.
        index--;
        if (index < 0)
        {
            index = characterList.Length - 1;
        }

        characterList[index].SetActive(true);

        if (index == 0)
        {
            playerName.text = "Metal";
        }
        else if (index == 1)
        {
            playerName.text = "Low Rider";
        }
        else if (index == 2)
        {
            playerName.text = "Speedster";
        }

        // Index 2 hides the select button unless "UnlockAll" is 1, in which case select is shown
        // and the unlock-all button is hidden; nothing here shows that button again.
        if (index == 2)
        {
            selectButton.SetActive(false);
            if (PlayerPrefs.GetInt("UnlockAll") == 1)
            {
                selectButton.SetActive(true);
                unlockAllButton.SetActive(false);
            }
        }
        else
        {
            selectButton.SetActive(true);
        }
    }

    public void ToggleRight()
    {

        buttonClickSound.SetActive(false);
        buttonClickSound.SetActive(true);
        characterList[index].SetActive(false);

        // Wraps forwards; with three children, index 2 becomes 0.
        index++;
        if (index >= characterList.Length)
        {
            index = 0;
        }

        characterList[index].SetActive(true);

        if (index == 0)
        {
            playerName.text = "Metal";
        }
        else if (index == 1)
        {
            playerName.text = "Low Rider";
        }
        else if (index == 2)
        {
            playerName.text = "Speedster";
        }

        if (index == 2)
        {
            selectButton.SetActive(false);
            if (PlayerPrefs.GetInt("UnlockAll") == 1)
            {
                selectButton.SetActive(true);
                unlockAllButton.SetActive(false);
            }
        }
        else
        {
            selectButton.SetActive(true);
        }
    }

    public void SelectCharacter()
    {
        // Only stores the index; the shown child and the buttons are left as they are.
        PlayerPrefs.SetInt("CharacterSelected", index);        
    }

}
