/*
 * Runs a 900-second gift countdown whose elapsed time is saved in PlayerPrefs every frame, so it
 * resumes across sessions. After 5 seconds the close object appears. Once time runs out or shop
 * data entry 12 is positive, ExeEvent hides this object and _ui and stores a timeout flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimeCountDownShowGift : MonoBehaviour
{
    public float nTimePass = 0f;

    private const float fLimit = 900.0f;

    public GameObject _close;
    public GameObject _ui;
    public GameObject _ui2;
    public Text timeLeft;
    public Text timeLeft2;
    public Text timeLeft3;
    // Start is called before the first frame update
    void Start()
    {
        nTimePass = PlayerPrefs.GetFloat("2018.11.7GiftTimePass", 0.0f);
        _close.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        nTimePass += Time.deltaTime;
        PlayerPrefs.SetFloat("2018.11.7GiftTimePass", nTimePass);
        if (nTimePass > 5f)
        {
            if (!_close.activeSelf)
            {
                _close.SetActive(true);
            }
        }
        if (fLimit < nTimePass|| Base.shopDatas[12] > 0)
        {
            ExeEvent();
        }

        // The remaining whole seconds are shown as hh:mm:ss, for example 900 - 774.3 = 125.7,
        // truncated to 125, shows 00:02:05.
        TimeSpan time = TimeSpan.FromSeconds((int)(fLimit - nTimePass));
        timeLeft.text = time.ToString();
        timeLeft2.text = time.ToString();
        timeLeft3.text = time.ToString();
    }


    void ExeEvent()
    {
        gameObject.SetActive(false);
        _ui.SetActive(false);
        PlayerPrefs.SetInt("2018.11.7GiftTimeOut", 1);
    } 
}
