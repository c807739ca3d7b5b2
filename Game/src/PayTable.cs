/*
 * Pay table panel that sizes itself to the screen and fills its multiplier labels from the
 * server's room data. Show and OnBackToGame play the open and close sounds, and closing also
 * dispatches "PayTableEnd".
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PayTable : MonoBehaviour
{
    public RectTransform bgRect;
    public List<Text> multipleTextList;
    public AudioClip PaytableOpenAu;
    public AudioClip PaytableCloseAu;

    public void Awake()
    {

        // Height scales with how much taller the screen is than 16:9; e.g. 1080×2340 gives 2.1667
        // / 1.7778 ≈ 1.22, a height of about 1560.
        float bg_ratio = Convert.ToSingle(Screen.height) / Screen.width / ((16f) / 9f);
        GetComponent<RectTransform>().sizeDelta = new Vector2(720, 1280 * bg_ratio);

        if (ClientBase.JoinRoomResp_N != null && ClientBase.JoinRoomResp_N.pay_table_values != null)
        {
            string[] payTableValues = ClientBase.JoinRoomResp_N.pay_table_values.Split(',');
            // Labels and comma-separated values pair up by position, stopping at the shorter list.
            for (int i = 0; i < Math.Min(payTableValues.Length, multipleTextList.Count); i++)
            {
                multipleTextList[i].text = "x" + payTableValues[i];
            }
        }
    }

    public void Start()
    {
    }

    public void Show(int index = 0)
    {
        AudioManager.PlayOnShoot(PaytableOpenAu, 1f);
    }

    public void OnDestroy()
    {
    }

    public void OnBackToGame()
    {
        Dispatcher.Dispatch("PayTableEnd");
        AudioManager.PlayOnShoot(PaytableCloseAu, 1f);
    }
}
