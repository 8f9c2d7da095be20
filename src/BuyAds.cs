/*
 * Offers rewarded video ads in exchange for in-game rewards. Each public ShowAd_ method shows the
 * same "rewardedVideo" placement, but only if the ads service reports it ready, and attaches its
 * own result handler. That handler, not the placement, decides what the player gets. The Ads SDK
 * calls the handler once the ad closes. Only a Finished result pays out, either by adding to
 * GameManager's static money or by calling a purchase method on the WeaponManager found under the
 * GameController tag; Skipped and Failed results grant nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class BuyAds : MonoBehaviour
{
    public void ShowAd_MONEY()
    {        
        // When the placement is not ready, the call does nothing at all: no ad, no callback and no
        // reward.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // Binding the handler here is what ties this button to its reward; the other ShowAd_
            // methods differ only in this handler.
            var options = new ShowOptions { resultCallback = HandleShowResult_MONEY };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    /// <summary>
    /// Called by the Ads SDK with the outcome of the ad shown by ShowAd_MONEY.
    /// </summary>
    private void HandleShowResult_MONEY(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Money is added directly to the static total, so this reward does not depend on
                // any scene object being present.
                GameManager.currentMoney += 1000; 
                break;
            // A skipped or failed ad pays nothing.
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    public void ShowAd_TT()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_TT };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    /// <summary>
    /// Runs after the ad from ShowAd_TT closes; like each weapon handler here, it looks up
    /// WeaponManager only when the ad has finished.
    /// </summary>
    private void HandleShowResult_TT(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // The object tagged GameController must exist and carry WeaponManager at that
                // moment, or the next call throws a NullReferenceException.
                WeaponManager wm = GameObject.FindGameObjectWithTag("GameController").GetComponent<WeaponManager>();
                // Whatever Buy_TT does is the reward; this class adds no money or checks of its
                // own.
                wm.Buy_TT();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    /// <summary>
    /// Same flow as ShowAd_TT; the reward goes through Buy_Nagan.
    /// </summary>
    public void ShowAd_NAGAN()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_NAGAN };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult_NAGAN(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                WeaponManager wm = GameObject.FindGameObjectWithTag("GameController").GetComponent<WeaponManager>();
                wm.Buy_Nagan();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    /// <summary>
    /// Same flow, rewarding through Buy_AKS74u.
    /// </summary>
    public void ShowAd_AKS74U()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_AKS74U };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult_AKS74U(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                WeaponManager wm = GameObject.FindGameObjectWithTag("GameController").GetComponent<WeaponManager>();
                wm.Buy_AKS74u();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    /// <summary>
    /// Same flow, rewarding through Buy_PPSH.
    /// </summary>
    public void ShowAd_PPSH()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_PPSH };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult_PPSH(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                WeaponManager wm = GameObject.FindGameObjectWithTag("GameController").GetComponent<WeaponManager>();
                wm.Buy_PPSH();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    /// <summary>
    /// Same flow, rewarding through Buy_Vihlop.
    /// </summary>
    public void ShowAd_VIHLOP()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_VIHLOP };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult_VIHLOP(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                WeaponManager wm = GameObject.FindGameObjectWithTag("GameController").GetComponent<WeaponManager>();
                wm.Buy_Vihlop();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    /// <summary>
    /// Same flow, rewarding through Buy_Mosin.
    /// </summary>
    public void ShowAd_MOSIN()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult_MOSIN };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult_MOSIN(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                WeaponManager wm = GameObject.FindGameObjectWithTag("GameController").GetComponent<WeaponManager>();
                wm.Buy_Mosin();
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }
}
