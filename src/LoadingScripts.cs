/*
 * Shows or hides a loading overlay by switching the assigned canvas and goLoad objects on or off
 * together.
 */
using UnityEngine;

public class LoadingScripts : MonoBehaviour {
    public GameObject canvas;
    public GameObject goLoad;
	// Use this for initialization
	void Start () {
		
	}	
    public void ShowLoad()
    {
        canvas.SetActive(true);
        goLoad.SetActive(true);
    }
    public void HideLoad()
    {
        canvas.SetActive(false);
        goLoad.SetActive(false);
    }
}
