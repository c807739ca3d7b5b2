/*
 * Shows the word puzzle full-screen ad as one step of a home work flow. StartFlow activates it
 * with a mask fade and a pop-in scale. Closing, from a button or the WordPuzzleTimeEnd event,
 * shrinks it away, hides it and hands control back through EndFlow.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/************************************************************************************
    说明：word puzzle全屏广告展示页
*************************************************************************************/
public class WordPuzzleAdView : HomeWorkFlowItem
{
    public Image MaskLayer;
    public Image ImageBg;
    
    /// <summary>
    /// Set on the first close, so repeated clicks or a late time-end event start only one close
    /// tween and call EndFlow once.
    /// </summary>
    bool IsWaitingClose = false;
    
    void Start()
    {
        Intial();
    }

    public void Intial()
    {
        Dispatcher.Register("WordPuzzleTimeEnd", OnRefreshView);
    }
    public  void OnDestroy()
    {
        Dispatcher.Unregister("WordPuzzleTimeEnd", OnRefreshView);
    }
    public void OnShowView()
    {
        gameObject.SetActive(true);
        IsWaitingClose = false;


        ImageBg.SetNativeSize();

        // Zeroing the color leaves the mask fully transparent, so it always fades from 0 up to
        // 0.85 alpha over 0.4s.
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.DOKill();
        ImageBg.transform.localScale = Vector3.zero;
        // SetUpdate(true) lets the pop-in run independent of Time.timeScale, so it still plays
        // while game time is paused.
        ImageBg.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    public void OnPlayNowClick() 
    {
        AudioManager.PlayOnShoot("btn", 1.0f);
        OnCloseView();
    }

    public void OnCloseView() {
        if (!IsWaitingClose) {
            IsWaitingClose = true;
            AudioManager.PlayOnShoot("btn", 1.0f);
            MaskLayer.DOFade(0.0f, 0.4f);
            ImageBg.transform.DOScale(0.0f, 0.4f).SetEase(Ease.InBack).OnComplete(()=> {
                gameObject.SetActive(false);
                EndFlow();
            });
        }   
    }
   
    public override void StartFlow()
    {
        base.StartFlow();

        OnShowView();
    }

    public IEventData OnRefreshView(IEventData EventData)
    {
        OnCloseView();

        return null;
    }
}
