/*
 * Shows the free-spin count from the SpinEventData passed to Show and keeps that object. OK or a
 * type button writes the chosen FreeSpinType (0 for OK) into the same object and dispatches it as
 * "SpinFreeStartEndTip". Show must run first, because both handlers write into SpinEventData_N.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TipFreeSpinStartStart : MonoBehaviour
{
    public SpinEventData SpinEventData_N;
    public Transform bgRect;
    public int FreeSpinCount;
    public Text CountText;
    public Button OkBtn;
    public List<Button> TypeSelectBtns;
    public List<Button_Press> TypeSelectButton_Presss;
    public List<Button_Release> TypeSelectButton_Releases;
    public void Awake()
    {

    }

    public void Start()
    {

    }

    public void Show(SpinEventData spinEventData)
    {
        SpinEventData_N = spinEventData;
        this.FreeSpinCount = spinEventData.FreeSpinCount;
        if (CountText != null)
        {
            CountText.text = this.FreeSpinCount.ToString();
        }
    }

    public void ShowEnd()
    {
        if (this.bgRect != null)
        {
            // Stops any tween still running on the background before the popup is dismissed.
            this.bgRect.transform.DOKill(false);
        }
    }

    public void OnDestroy()
    {
    }

    public void OnOk()
    {
        this.ShowEnd();

        SpinEventData_N.FreeSpinType = 0;
        Dispatcher.Dispatch("SpinFreeStartEndTip", SpinEventData_N);
        AudioManager.PlayOnShoot("btn");
    }


    public void OnTypeSelect(int inType)
    {
        this.ShowEnd();

        // inType is passed on unchanged; a button wired with 2 sends FreeSpinType 2.
        SpinEventData_N.FreeSpinType = inType;
        Dispatcher.Dispatch("SpinFreeStartEndTip", SpinEventData_N);
        AudioManager.PlayOnShoot("btn");
    }
}
