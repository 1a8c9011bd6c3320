using System.Linq;
using Google2u;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Decor-scene button for the special offers of one button id. It keeps
/// SpecialOfferManager.currentActiveOffers: offers join it when activated and leave it when bought
/// or expired. The button's images show only while one of its offers is active.
/// </summary>
public class SpecialOfferButtonController : MonoBehaviour
{
    public SpecialOfferButtonID buttonID = SpecialOfferButtonID.Special;

    private Image[] btnImg;

    void OnEnable()
    {
        Singleton<Core>.Instance.specialOfferManager.OnSpecialOfferActivated += OnOfferActivated;
        Singleton<Core>.Instance.specialOfferManager.OnSpecialOfferBought += OnOfferBought;
    }

    void OnDisable()
    {
        if (Core.isQuitting) return;

        Singleton<Core>.Instance.specialOfferManager.OnSpecialOfferActivated -= OnOfferActivated;
        Singleton<Core>.Instance.specialOfferManager.OnSpecialOfferBought -= OnOfferBought;
    }

    void Start()
    {
        btnImg = GetComponentsInChildren<Image>();
        ResetOffers();
        // Expired offers drop out on the next check, once a second.
        InvokeRepeating("UpdateView", 1f, 1f);
    }

    /// <summary>
    /// Rebuilds the active list from the saved offers, activating any whose requirements are now
    /// met.
    /// </summary>
    public void ResetOffers()
    {
        Singleton<Core>.Instance.specialOfferManager.currentActiveOffers.Clear();
        Singleton<Core>.Instance.specialOfferManager.ActivateAvailableOfferForButtonID();
        UpdateView();
    }

    void OnOfferActivated(SpecialOfferDataRow data)
    {
        var offers = Singleton<Core>.Instance.specialOfferManager.currentActiveOffers;
        if (data._ButtonID == buttonID.ToString() && !offers.Any(offer => offer._OfferID == data._OfferID))
            offers.Add(data);
        UpdateView();
    }

    void OnOfferBought(SpecialOfferDataRow data)
    {
        Singleton<Core>.Instance.specialOfferManager.currentActiveOffers.RemoveAll(offer => offer._OfferID == data._OfferID);
        UpdateView();
    }

    void UpdateView()
    {
        var manager = Singleton<Core>.Instance.specialOfferManager;
        manager.currentActiveOffers.RemoveAll(offer => !manager.ValidateOffer(offer, false));

        bool show = manager.IsAnyOfferActiveForButtonID(buttonID);
        if (btnImg == null) return;
        foreach (Image img in btnImg)
        {
            img.enabled = show;
        }
    }
}
