/*
 * Quit-confirmation panel for the repurchase offer showing a credit amount and a price. Its get-it
 * button closes the store and reopens it in RePurchase mode, while its close button hides both the
 * store view and itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class RePurchaseQuitView : MonoBehaviour
{
    [SerializeField]
    private Text creditText;

    [SerializeField]
    private Text priceText;
    
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void SetNumberText(long creditNumber, double price){
        // Displays ten times the given credit number; for example, 5000 is shown as 50000.
        creditText.text = (10*creditNumber).NormalNumberString(9);
        priceText.text = "$" + price.ToString();

    }
    
    #region Button
    public void onShowView()
    {
        gameObject.SetActive(true);
    }

    public void OnGetItButtonClicked()
    {
        AudioManager.PlayOnShoot("btn", 1);

        // The store is closed through its back-key handler before being opened again with the new
        // view type.
        StoreControllers.Instance.OnBackKeyPressed();
        gameObject.SetActive(false);

        StoreControllers.ViewType = "RePurchase";
        MainController.Instance.NavigateTo("Store");
    }

    public void OnCloseButtonClicked()
    {
        AudioManager.PlayOnShoot("btn", 1);

        StoreControllers.Instance.StoreView.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    #endregion
}
