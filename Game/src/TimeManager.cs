/*
 * Supplies a clock that follows a time server once synced and the device clock until then. Start
 * runs a coroutine that downloads a Unix-seconds timestamp and passes the result to
 * TimeSynComplete. On success, TimeSynComplete stores the server time shifted by the offset kept
 * on UserModel, together with the current Environment.TickCount. Now adds the milliseconds elapsed
 * since that tick to the stored time, and UtcNow removes the offset again.
 */
using System;
using System.Collections;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager Instance;
    public delegate void VoidDelegate();

    public bool Sync = false;
    public VoidDelegate SyncSucc;

    private DateTime NetTimeNow = DateTime.Now;

    private int TickCountSync = 0;
    private int Tick = 0;

    
    

    private void Awake()
    {
        TimeManager.Instance = this;
    }
	// Use this for initialization
	void Start () 
    {
        TimeSync();
	}

    public DateTime Now()
    {
        if (!Sync)
        {
            return DateTime.Now;
        }
        try
        {
            int now = Environment.TickCount;
            if (now <= this.TickCountSync)
            {
                // This branch treats TickCount as wrapped from int.MaxValue to int.MinValue: a
                // sync tick of MaxValue - 100 and a now of MinValue + 50 give 100 + 50 = 150 ms.
                this.Tick = int.MaxValue - this.TickCountSync + (now - int.MinValue);
            }
            else
            {
                this.Tick = now - this.TickCountSync;
            }
            return this.NetTimeNow + TimeSpan.FromMilliseconds((double)this.Tick);
        }
        catch
        {
            return DateTime.Now;
        }
    }


    public DateTime UtcNow()
    {
        return Now() - TimeSpan.FromTicks(UserModel.Instance.BaseUtcOffset);		
	}

    private const string ntpServer = "http://timeserver.example/time";
    private const bool DEBUG = false;

    public void TimeSync()
    {
        StartCoroutine(TimeSyncCoroutine(this.TimeSynComplete));
    }

    IEnumerator TimeSyncCoroutine(Action<bool, DateTime> callback)
    {
        WWW www = new WWW(ntpServer);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            DateTime dateTime = new DateTime(1970, 1, 1);
            try
            {
                // A body that is not an integer throws here, and the catch reports failure with
                // device UTC. The catch also covers the success callback, so an exception inside
                // it leads to a second call that reports failure.
                long linux_utc = long.Parse(www.text);
                dateTime = dateTime.AddSeconds(linux_utc);

                if (callback != null)
                {
                    callback(true, dateTime);
                }
            }
            catch
            {
                if (callback != null)
                {
                    callback(false, DateTime.UtcNow);
                }
            }
        }
        else
        {
            if (callback != null)
            {
                callback(false, DateTime.UtcNow);
            }
        }
        www.Dispose();
    }

    private void TimeSynComplete(bool secc, DateTime time)
    {
        if (!secc)
        {
            return;
        }
        this.Sync = true;
        if (!UserModel.Instance.TimeZoneFixed)
        {
            // Taken from the device clock only on the first successful sync while TimeZoneFixed is
            // false, then reused by later syncs; at UTC+8 it is 8 hours of ticks.
            UserModel.Instance.BaseUtcOffset = (DateTime.Now.Ticks - DateTime.UtcNow.Ticks);
            UserModel.Instance.TimeZoneFixed = true;
        }
        this.TickCountSync = Environment.TickCount;
        this.NetTimeNow = time + TimeSpan.FromTicks(UserModel.Instance.BaseUtcOffset);
    }

	// Update is called once per frame
	void Update () 
    {
	}

    


}
