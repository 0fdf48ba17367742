/*
 * Hides a first-play hint on any touch or left click and sets isFirstPlay to 0 in PlayerPrefs.
 */
using UnityEngine;

public class RightLeftBeginerDone : MonoBehaviour
{
    public void OnClick()
    {
        this.gameObject.SetActive(false);
        PlayerPrefs.SetInt("isFirstPlay", 0);
    }

    void Update()
    {
        // Once OnClick hides the object, Update no longer runs, so each activation saves the flag
        // once.
        if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
        {
            OnClick();
        }
    }
}
