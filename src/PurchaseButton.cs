/*
 * Drives one in-app purchase button. OnEnable shows the store's localized price for the product
 * id. TryPurchase opens a waiting popup, replaces MnPurchase's success and fail lists with
 * callbacks into this button, then starts the purchase. On success, a positive reward adds money
 * and animates the amount in the popup, while a zero reward runs the onSuccess delegates and shows
 * an unlock message; a failure shows a cancelled message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PurchaseButton : MonoBehaviour
{
    public string id;
    public int reward;
    public List<EventDelegate> okButton;
    public List<EventDelegate> onSuccess;
    public UILabel priceLabel;

    void OnEnable()
    {
        // Runs every time the object is enabled, so the price is refreshed whenever the panel
        // reopens.
        priceLabel.text = UM_InAppPurchaseManager.GetProductById(id).LocalizedPrice;
    }

    public void TryPurchase()
    {
        Singleton<MnPopup>.ins.Show(null);
        Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("Waiting");
        // The shared lists are replaced rather than appended to, so only this button reacts to the
        // result; with one MnPurchase singleton, the last button tapped owns the callbacks.
        Singleton<MnPurchase>.ins.onSuccess.Clear();
        List<EventDelegate> s = new List<EventDelegate>();
        EventDelegate.Set(s, () => OnSuccess());
        Singleton<MnPurchase>.ins.onSuccess = s;
        Singleton<MnPurchase>.ins.onFail.Clear();
        List<EventDelegate> f = new List<EventDelegate>();
        EventDelegate.Set(f, () => OnFail());
        Singleton<MnPurchase>.ins.onFail = f;
        Singleton<MnPurchase>.ins.PurchaseItem(id);
    }

    public void OnSuccess()
    {
        // A reward of zero or less takes the unlock path below instead of granting money.
        if (reward > 0)
        {
            Singleton<MnPlayer>.ins.AddMoney(reward);
            List<EventDelegate> s = new List<EventDelegate>();
            EventDelegate.Set(s, () => {
                EventDelegate.Execute(okButton);
                // Stopping the loop here silences the coin sound if the popup is closed before the
                // counter finishes.
                Singleton<MnGeneralAudio>.ins.coinLoop.Stop();
            });
            Singleton<MnPopup>.ins.Show(s);
            Singleton<MnPopup>.ins.headerLabel.text = Localization.Get("MoneyAdded");
            // The money is already added above, so the coroutine only animates the displayed
            // number.
            StartCoroutine(RewardCounter());
        }
        else
        {
            EventDelegate.Execute(onSuccess);
            List<EventDelegate> s = new List<EventDelegate>();
            EventDelegate.Set(s, () => EventDelegate.Execute(okButton));
            Singleton<MnPopup>.ins.Show(s);
            Singleton<MnPopup>.ins.headerLabel.text = Localization.Get("PurchaseSuccessful");
            Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("AllVehiclesUnlocked");
        }
    }

    public void OnFail()
    {
        List<EventDelegate> s = new List<EventDelegate>();
        EventDelegate.Set(s, () => EventDelegate.Execute(okButton));
        Singleton<MnPopup>.ins.Show(s);
        Singleton<MnPopup>.ins.infoLabel.text = Localization.Get("Cancelled");
    }

    private IEnumerator RewardCounter ()
    {
        Singleton<MnGeneralAudio>.ins.coinLoop.Play();
        float timer = 0f;
        float count = 0f;
        while (timer < 2.5f)
        {
            timer += Time.unscaledDeltaTime;
            // Unscaled time keeps counting even when Time.timeScale is 0. For example, with reward
            // 1000 after 1.25 seconds, count is 500 and the label shows "+$500".
            count = Mathf.Lerp(0f, reward, timer / 2.5f);
            Singleton<MnPopup>.ins.infoLabel.text = "+$" + count.ToString("F0");
            yield return new WaitForEndOfFrame();
        }
        // Writes the exact final amount and stops the coin sound once the 2.5-second animation
        // ends.
        Singleton<MnPopup>.ins.infoLabel.text = "+$" + reward.ToString("F0");
        Singleton<MnGeneralAudio>.ins.coinLoop.Stop();
        yield return null;
    }
}
