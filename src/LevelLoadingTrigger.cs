using UnityEngine;

public class LevelLoadingTrigger : MonoBehaviour
{
    [Tooltip("Input the number of the level the transition will load.")]
    public int levelNo;
    public MenusManager manager;
    public PreLoader preloader;
    public GameObject loadingCanvas;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
            loadingCanvas.SetActive(true);
    }

    private void OnTriggerExit(Collider other)
    {
        if (!other.CompareTag("Player"))
            return;
        // Loading starts only when the player leaves the zone; entering just shows the canvas.
        preloader.LoadSceneAsynchronously(1);
        manager.LevelLoad(levelNo);
    }
}
