/*
 * Test screen with two IMGUI buttons, Share and Feedback, plus the Android back key mapped to
 * EasySDK.CallExit; each call needs an EasySDK that has already awakened.
 */
using UnityEngine;

public class Demo : MonoBehaviour
{

    void OnGUI()
    {
        if (GUI.Button(new Rect(200, 0, 150, 80), "Share"))
        {
            EasySDK.CallShare("分享内容", "标题");
        }
        if (GUI.Button(new Rect(200, 90, 150, 80), "Feedback"))
        {
            EasySDK.CallFeedBack();
        }
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
        {
            EasySDK.CallExit();
        }
    }
}
