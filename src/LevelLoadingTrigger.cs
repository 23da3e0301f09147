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
        loadingCanvas.SetActive(true);
    }

    private void OnTriggerExit(Collider other)
    {
        // Loading starts only when the collider leaves the zone; entering just shows the canvas.
        preloader.LoadSceneAsynchronously(1);
        manager.LevelLoad(levelNo);
    }
}
