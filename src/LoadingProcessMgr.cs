/*
 * Starts loading the scene whose index GlobalClass.GetLoadSceneIndex returns. It copies the load's
 * progress into a UI slider every frame.
 */
using UnityEngine;
using System.Collections;


public class LoadingProcessMgr : MonoBehaviour {
    float time = 0;

    public Texture2D[] animations;
    int nowFram = 0;

    private AsyncOperation async = null;
    private int progress = 0;

    private float fps = 10.0f;

    static float ProgressValue = 0;

    UISlider m_clsLoadingProcess;

    void Start () 
    {
        m_clsLoadingProcess = GameObject.Find("UI Root (2D)/UIRoot/UIPanel/LoadScencePB").GetComponent<UISlider>();
        m_clsLoadingProcess.sliderValue = 0;

        // The coroutine runs up to its first yield inside this call, so async is already set
        // before the first Update reads it.
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        async = Application.LoadLevelAsync(GlobalClass.GetLoadSceneIndex());
        yield return async;
    }

    void OnGUI()
    {
    }
	
	void Update () 
	{
        DrawAnimation();
	}

    void DrawAnimation()
    {
        time += Time.deltaTime;
        Debug.Log("time" + time);

		m_clsLoadingProcess.sliderValue = async.progress;
    }
}
