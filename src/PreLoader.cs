/*
 * Loads a scene by build index asynchronously and shows its progress as a percentage and on a
 * slider each frame until loading finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PreLoader : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
	}

	public	int sceneIndex;
	public Slider slider;
	public Text loadingText;

	public void LoadSceneAsynchronously(int sceneIndex)
	{
		StartCoroutine (SceneToLoadNow (sceneIndex));
	}

	IEnumerator SceneToLoadNow(int sceneIndex)
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync (sceneIndex);
		while (!operation.isDone) {
			// Async progress stops at 0.9 until activation, so dividing by 0.9 maps it to 0
			// through 1; for example, 0.45 shows "50 %".
			float progress = Mathf.Clamp01 (operation.progress / 0.9f);
			loadingText.text = (progress * 100f).ToString ("0") + " %" ;
			slider.value = progress;
			yield return null;
		}
	}
}
