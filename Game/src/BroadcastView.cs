/*
 * A popup listing recent broadcasts with the newest first. onShowView fades in the mask, scales up
 * the background and rebuilds every row from ClientBase.BroadcastList. While the popup is open,
 * each Svr_BroadcastMessage event inserts the latest entry at the top and trims the list to 20
 * rows. onCloseView reverses the animation and deactivates the object once it ends.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class BroadcastView : MonoBehaviour {

    public GameObject BroadcastItemView;
    public GameObject BroadcastItemListView;
    public GameObject NoItemTips;
    public GameObject ContentPanel;

    /// <summary>
    /// Rows in display order: index 0 is the top, newest row.
    /// </summary>
    private List<GameObject> BroadcastItemList;

    public Image MaskLayer;
    public GameObject ImageBg;

    public void Awake()
    {
        Dispatcher.Register("Svr_BroadcastMessage", new Dispatcher.DispatchEventHandler(OnBroadcastMessage));
    }
    public void OnDestroy()
    {
        Dispatcher.Unregister("Svr_BroadcastMessage", new Dispatcher.DispatchEventHandler(OnBroadcastMessage));
    }

    void Start () {
		
	}

    public void onShowView()
    {
        gameObject.SetActive(true);
        // Vector4.zero converts to a color with alpha 0, so the mask starts transparent and fades
        // to 0.85 over 0.4 s.
        MaskLayer.color = Vector4.zero;
        MaskLayer.DOFade(0.85f, 0.4f);
        ImageBg.transform.localScale = Vector3.zero;
        ImageBg.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);

        InitBroadcastItems();
    }

    public void onCloseView()
    {
        AudioManager.PlayOnShoot("btn");

        MaskLayer.DOFade(0, 0.4f);
        // Deactivation waits for OnComplete so the closing animation can play first.
        ImageBg.transform.DOScale(0, 0.4f).SetEase(Ease.InBack).OnComplete(()=> {
            gameObject.SetActive(false);
        });
    }

    private void InitBroadcastItems()
    {
        if (BroadcastItemList == null)
        {
            BroadcastItemList = new List<GameObject>();
        }
        else
        {
            for (int i = 0; i < BroadcastItemList.Count; i++)
            {
                // Detaching before Destroy removes each row from the layout at once, since Destroy
                // only takes effect at the end of the frame.
                BroadcastItemList[i].transform.parent = null;
                Destroy(BroadcastItemList[i]);
            }
            BroadcastItemList.Clear();
        }

        int count = ClientBase.BroadcastList.Count;
        ContentPanel.SetActive(count > 0);
        // Iterating backwards makes the last, latest BroadcastList entry the first row: entries
        // [a, b, c] produce rows c, b, a.
        for (int i = count -1; i >= 0; i--)
        {
            GameObject tempItem = Instantiate(BroadcastItemView);
            tempItem.transform.SetParent(BroadcastItemListView.transform, false);
            tempItem.GetComponent<BroadcastItemView>().InitItem(ClientBase.BroadcastList[i]);
            BroadcastItemList.Add(tempItem);
        }
    }

    public IEventData OnBroadcastMessage(IEventData eventData)
    {
        // Acts only while the view is open and its list has been built; otherwise the next
        // onShowView rebuild includes the new message.
        if (gameObject.activeSelf &&  ClientBase.BroadcastList != null && ClientBase.BroadcastList.Count > 0 && BroadcastItemList != null)
        {
            if (BroadcastItemList.Count == 0)
            {
                ContentPanel.SetActive(true);
            }
            GameObject item = Instantiate(BroadcastItemView);
            item.transform.SetParent(BroadcastItemListView.transform, false);
            // Placed first among siblings to match Insert(0) in the row list.
            item.transform.SetAsFirstSibling();
            item.GetComponent<BroadcastItemView>().InitItem(ClientBase.BroadcastList[ClientBase.BroadcastList.Count - 1]);
            BroadcastItemList.Insert(0, item);
            //只显示20个广播内容
            while (BroadcastItemList.Count > 20)
            {
                BroadcastItemList[20].transform.parent = null;
                Destroy(BroadcastItemList[20]);
                BroadcastItemList.RemoveAt(20);
            }
        }
        return null;
    }
}
