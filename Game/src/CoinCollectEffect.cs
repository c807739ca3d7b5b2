using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Coins burst out around a start point and fly along a curve to the balance at EndPosition, all
/// in this object's local space. When the first coin lands, the held chip update is dispatched as
/// "Svr_ChipsUpdate", so the balance counts up while the rest arrive.
/// </summary>
public class CoinCollectEffect : MonoBehaviour
{
    /// <summary>
    /// Coin template, kept inactive; each run clones it CoinCount times.
    /// </summary>
    public GameObject CoinItem;
    public int CoinCount = 10;

    [Header("Default path")]
    public Vector3 StartPosition;
    public Vector3 ControlPosition = new Vector3(0, 300f);
    public Vector3 SpreadRange = new Vector3(0, 100f);
    public Vector3 EndPosition = new Vector3(0, 600f);

    [Header("Timing")]
    public float SpreadTime = 0.3f;
    public float FlyTime = 0.8f;
    public float CoinInterval = 0.05f;

    public AudioClip CoinFlyAu;
    public AudioClip CoinGetAu;

    /// <summary>
    /// Chip update applied when the coins land; each run takes it and clears it.
    /// </summary>
    public Svr_ChipsUpdateEventData ChipsUpdateEventData;

    public void RunEffect()
    {
        RunEffect(StartPosition, ControlPosition, SpreadRange, Vector3.zero);
    }

    public void RunEffect(Vector2 startPosition)
    {
        RunEffect(new Vector3(startPosition.x, startPosition.y, 0));
    }

    public void RunEffect(Vector3 startPosition)
    {
        RunEffect(startPosition, ControlPosition, SpreadRange, Vector3.zero);
    }

    public void RunEffect(Vector3 startPosition, Vector3 controlPosition, Vector3 spreadRange)
    {
        RunEffect(startPosition, controlPosition, spreadRange, Vector3.zero);
    }

    /// <summary>
    /// spreadRange is the radius of the burst around the start; endOffset moves the landing point
    /// away from EndPosition.
    /// </summary>
    public void RunEffect(Vector3 startPosition, Vector3 controlPosition, Vector3 spreadRange, Vector3 endOffset)
    {
        Svr_ChipsUpdateEventData chipsUpdate = ChipsUpdateEventData;
        ChipsUpdateEventData = null;
        gameObject.SetActive(true);
        StartCoroutine(EffectProcess(startPosition, controlPosition, spreadRange, EndPosition + endOffset, chipsUpdate));
    }

    private IEnumerator EffectProcess(Vector3 start, Vector3 control, Vector3 spreadRange, Vector3 end, Svr_ChipsUpdateEventData chipsUpdate)
    {
        int count = Math.Max(CoinCount, 1);
        float radius = Math.Max(Math.Abs(spreadRange.x), Math.Abs(spreadRange.y));
        if (CoinFlyAu != null)
        {
            AudioManager.PlayOnShoot(CoinFlyAu);
        }

        for (int i = 0; i < count; i++)
        {
            GameObject coin = Instantiate(CoinItem);
            coin.transform.SetParent(transform, false);
            coin.transform.localPosition = start;
            coin.transform.localScale = Vector3.zero;
            coin.SetActive(true);

            Vector3 spreadPosition = start + new Vector3(UnityEngine.Random.Range(-radius, radius), UnityEngine.Random.Range(-radius, radius), 0);
            Vector3[] path = BezierUtils.GetBeizerList(spreadPosition, control, end, 10);
            // Later coins leave the burst a little later, so they arrive one after another.
            float flyDelay = SpreadTime + i * CoinInterval;
            coin.transform.DOScale(1f, SpreadTime).SetUpdate(true);
            coin.transform.DOLocalMove(spreadPosition, SpreadTime).SetEase(Ease.OutCirc).SetUpdate(true);
            coin.transform.DOLocalPath(path, FlyTime, PathType.Linear, PathMode.Full3D, 10).SetEase(Ease.InSine).SetDelay(flyDelay).SetUpdate(true).OnComplete(() =>
            {
                Destroy(coin);
            });
        }

        yield return new WaitForSecondsRealtime(SpreadTime + FlyTime);

        if (chipsUpdate != null)
        {
            Dispatcher.Dispatch("Svr_ChipsUpdate", chipsUpdate);
        }
        if (CoinGetAu != null)
        {
            AudioManager.PlayOnShoot(CoinGetAu);
        }
    }
}
