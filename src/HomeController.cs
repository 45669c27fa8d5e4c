/*
 * Drives the home screen of a plane-merging game. It spawns planes and gift boxes onto parking
 * places, charges coins or rubies for new planes and raises the price after each purchase, and
 * opens and closes the dialogs. It also saves and restores the parking layout. Start runs InitGame
 * before LoadGame so the parking places exist before saved planes are put on them. Saved state is
 * a JSON string of plane levels, flying flags and parking indices, written on pause and quit and
 * read at start, and offline earnings are checked after loading and on each resume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;
using Bravivio;

public class HomeController : BaseController
{
    public Plane[] planePrefabs;
    public GiftBox boxPrefab;

    public Text buyPrice;

    public ParkingManager parkingManager;
    public RunSlotManager slotManager;
    public PlayerLevel playerLevel;

    public CareerDialog career;
    public ShopDialog shop;
    public ExchangeSpeedDialog exchangeDialog;
    public SpeedX2Dialog speedX2Dialog;
    public MergePlane mergePlane;
    public LevelUpBonus levelBonus;
    public GameObject deleteBin;
    public GameObject coinEffectPrefab;
    public GuideManager guideManager;
    public OfflineEarning offEarning;
    public RubyShop rubyShop;

    public GameObject removeAdButton;
	public GameObject restoreButton;

    public static HomeController instance;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override void Start()
    {
        base.Start();
		// Relies on GoogleMgr.Instance having been assigned by that manager's Awake.
		GoogleMgr.Instance.ShowAd (GoogleMgr.AdType.Banner);
        if (!Utils.IsSpeedX2())
        {
            Music.instance.Play(Music.Type.MainMusic);
        }
        InitGame();
        LoadGame();

        if (CUtils.IsAdsRemoved())
        {
            removeAdButton.SetActive(false);
        }
        restoreButton.SetActive(false);
    }

    private void InitGame()
    {
        parkingManager.SpawnPlaces();
        //spawn slot
        slotManager.InitSlots();

        //update currency
        CurrencyController.onBalanceChanged();
        
        //InitPrice
        UpdatePrice();

        //Init guide
        if (!Utils.IsGuideDone())
        {
            guideManager.UpdateAfter(0.5f);
        }
    }

    public void UpdatePrice()
    {
        int index = Utils.GetCurrentPlaneIndex();
        // Plane indices 8 and up are priced in rubies from their own price table; lower ones use
        // the coin table.
        int price = (index >= 8) ? Utils.GetPriceRuby(index) : Utils.GetPrice(index);
        buyPrice.text = price.ToString();
    }

    public void OnBuyClick()
    {
        Sound.instance.Play(Sound.Others.Buy, 1f);
        int index = Utils.GetCurrentPlaneIndex();
        bool bought = CheckAndSpawnNewPlane(index, false);

        if (bought && !Utils.IsGuideDone())
        {
            //add count
            Utils.SetBuyedPlane(Utils.GetBuyedPlane() + 1);
            // On the second purchase during the guide the guides are hidden; UpdateAfter then
            // re-evaluates the guide a second later on every purchase.
            if (Utils.GetBuyedPlane() == 2){
                guideManager.HideGuides();
            }
            guideManager.UpdateAfter(1f);
        }
    }

    public bool CheckAndSpawnNewPlane(int index, bool hasBox)
    {
        // Premium planes use currency id 2 and the others currency id 0, for both the balance
        // check and the debit.
        bool isPremium = (index >= 8);
        int price = isPremium 
            ? Utils.GetPriceRuby(index)
            : Utils.GetPrice(index);
        if (CurrencyController.GetBalance(isPremium ? 2 : 0) >= price)
        {
            // The empty place is found before debiting, so a full parking area costs the player
            // nothing.
            ParkingPlace place = parkingManager.GetEmptyPlace();
            if (place != null)
            {
                CurrencyController.DebitBalance(isPremium ? 2 : 0, price);
                if (hasBox)
                {
                    SpawnABox(index, place);
                }
                else
                {
                    SpawnAPlane(index, place);
                }

                //increase price
                int newPrice = isPremium 
                    ? price + 2
                    : (int)(price * (1f + ConfigController.Config.priceIncreasePercent/100f));

				if (isPremium)
				{
					Utils.SetPriceRuby (index, newPrice);
				}
				else
				{
					Utils.SetPrice (index, newPrice);
				}

                UpdatePrice();
                return true;
            }
            else
            {
                Toast.instance.ShowMessage("No more parking space!", 2f);
            }
        }
        else
        {
            Toast.instance.ShowMessage("Not enough " + (isPremium ? "rubies" : "coins") + "!", 2f);
        }
        return false;
    }

    public Plane SpawnAPlane(int planeIndex, ParkingPlace parkPlace, bool scaleUp = false)
    {
        // planeIndex picks the prefab directly, so it must lie within planePrefabs; saved levels
        // are one-based and LoadGame subtracts one before calling.
        Plane plane = Instantiate(planePrefabs[planeIndex], Vector3.zero, Quaternion.identity);
        plane.transform.SetParent(parkPlace.transform);
        plane.transform.localScale = 0.6f * Vector3.one;
        plane.transform.position = parkPlace.transform.position;
        plane.parkingPlace = parkPlace;

		if (scaleUp)
		{
			plane.GetComponent<Animator> ().Play ("MergeDone");
		}

        return plane;
    }

    public GiftBox SpawnABox(int planeIndex, ParkingPlace parkPlace)
    {
        GiftBox box = Instantiate (boxPrefab, Vector3.zero, Quaternion.identity);
        box.transform.SetParent(parkPlace.transform);
        box.transform.localScale = Vector3.one;
        box.transform.position = parkPlace.transform.position;

        // SetUpBox receives the index of the plane the box stands for, together with its parking
        // place.
        box.SetUpBox(planeIndex, parkPlace);

        return box;
    }

    public void ShowCareerDialog()
    {
		GoogleMgr.Instance.ShowAd (GoogleMgr.AdType.Interstial);
        Sound.instance.PlayButton(Sound.Button.Default);
        career.gameObject.SetActive(true);
        career.ShowDialog();

        // Each of these dialog openers also asks CUtils to show an interstitial, and several of
        // them also call GoogleMgr for one.
        CUtils.ShowInterstitialAd();
    }

    public void ShowShopDialog()
    {
        shop.gameObject.SetActive(true);
        shop.ShowDialog();

        CUtils.ShowInterstitialAd();

		GoogleMgr.Instance.ShowAd (GoogleMgr.AdType.Interstial);
    }

    public void ShowExchangeDialog()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        exchangeDialog.gameObject.SetActive(true);
        exchangeDialog.ShowDialog();

        CUtils.ShowInterstitialAd();

		GoogleMgr.Instance.ShowAd (GoogleMgr.AdType.Interstial);
    }

    public void ShowRubyShop()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        rubyShop.gameObject.SetActive(true);

        CUtils.ShowInterstitialAd();
    }

    public void ShowSpeedX2Dialog()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        speedX2Dialog.gameObject.SetActive(true);
        speedX2Dialog.ShowDialog();

        CUtils.ShowInterstitialAd();

		GoogleMgr.Instance.ShowAd (GoogleMgr.AdType.Interstial);
    }

    public void ShowMergeNewPlane(int fromIndex)
    {  
        mergePlane.gameObject.SetActive(true);
        mergePlane.ShowMergePlane(fromIndex);
     
		GoogleMgr.Instance.ShowAd (GoogleMgr.AdType.Interstial);
    }

    public void ShowLevelBonus(int newLevel)
    {
        StartCoroutine(IEShowBonus(newLevel));
    }

    private IEnumerator IEShowBonus(int newLevel)
    {
        // Polls every half second until every dialog counted by IsDialogShowed is closed, so the
        // bonus does not open on top of one.
        while (IsDialogShowed())
        {
            yield return new WaitForSeconds(0.5f);
        }
        levelBonus.gameObject.SetActive(true);
        levelBonus.ShowLevelUpBonus(newLevel);
    }

    /// <summary>
    /// The ruby shop and the offline-earning panel are not part of this check.
    /// </summary>
    public bool IsDialogShowed()
    {
        return mergePlane.gameObject.activeSelf
        || shop.gameObject.activeSelf
        || career.gameObject.activeSelf
        || exchangeDialog.gameObject.activeSelf
        || speedX2Dialog.gameObject.activeSelf
        || levelBonus.gameObject.activeSelf;
    }

    public void CloseDialog()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        // Hides all three of these dialogs at once, whichever one is open.
        career.gameObject.SetActive(false);
        exchangeDialog.gameObject.SetActive(false);
        speedX2Dialog.gameObject.SetActive(false);
    }

    public void CloseShop()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        shop.gameObject.SetActive(false);
        //open all boxes
        parkingManager.OpenGiftBoxes();
    }

    public void CloseRubyShop()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        rubyShop.gameObject.SetActive(false);
    }

    public void CloseMergePlane()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        mergePlane.gameObject.SetActive(false);
    }

    public void CloseBonus()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        levelBonus.gameObject.SetActive(false);
    }

    public void CloseOffEarning()
    {
        Sound.instance.PlayButton(Sound.Button.Default);
        offEarning.gameObject.SetActive(false);
    }

    public void SaveGame()
    {
        SaveObject sobject = new SaveObject();
        List<Plane> planes = new List<Plane>();
        List<GiftBox> boxes = new List<GiftBox>();
        // A place that is not empty holds either a plane or a gift box; the plane is checked
        // first.
        foreach (ParkingPlace place in parkingManager.places)
        {
            if (!place.IsEmpty())
            {
                Plane p = place.GetPlane();
                if (p != null)
                {
                    planes.Add(p);
                }
                else
                {
                    GiftBox b = place.GetBox();
                    if (b != null)
                    {
                        boxes.Add(b);
                    }
                }
            }
        }

        foreach (Plane p in planes)
        {
            PlaneObject po = new PlaneObject()
            {
                level = p.level,
                flying = p.flying,
                parkingIndex = p.parkingPlace.GetPlaceIndex()
            };
            sobject.listPlanes.Add(po);
        }

        foreach (GiftBox b in boxes)
        {
            // Boxes store planeIndex plus one, matching the one-based level kept for planes;
            // LoadGame subtracts one again.
            BoxObject bo = new BoxObject()
            {
                planeLevel = b.planeIndex + 1,
                parkingIndex = b.parkPlace.GetPlaceIndex()
            };
            sobject.listBoxes.Add(bo);
        }

        string json = JsonUtility.ToJson(sobject);
        // The whole layout is stored under one key, replacing the previous save.
        CPlayerPrefs.SetString("saved_list_planes", json);
    }

    public override void OnApplicationPause(bool pause)
    {
        base.OnApplicationPause(pause);
        // On pause the layout is saved and the offline timer started; on resume the time away is
        // checked for offline earnings.
        if (pause)
        {
            SaveGame();
            CUtils.SetActionTime("offline_earning");
        }
        else
        {
            CheckAndShowOfflineEarning();
        }
       
    }

    void OnApplicationQuit()
    {
        SaveGame();
        CUtils.SetActionTime("offline_earning");
    }

    public void LoadGame()
    {
        // With no save yet, the default JSON gives two empty lists, so nothing is spawned.
        string json = CPlayerPrefs.GetString("saved_list_planes", "{\"listPlanes\":[],\"listBoxes\":[]}");
        SaveObject sobject = JsonUtility.FromJson<SaveObject>(json);
        float flyDelay = 0f;
        foreach (PlaneObject po in sobject.listPlanes)
        {
            // Entries whose parking index has no matching place are skipped.
            ParkingPlace place = parkingManager.GetPlace(po.parkingIndex);
            if (place != null)
            {
                Plane p = SpawnAPlane(po.level - 1, place);
                if (po.flying)
                {
                    // Flying planes take off half a second apart: three of them start at 0, 0.5
                    // and 1 second, leaving flyDelay at 1.5, and the offline-earnings check below
                    // is scheduled after that delay.
                    p.StartFlyInSecond(flyDelay);
                    flyDelay += 0.5f;
                }
            }
        }

        //check and show offline earning
        Timer.Schedule(this, flyDelay, ()=>{
            CheckAndShowOfflineEarning();
        });

        foreach (BoxObject bo in sobject.listBoxes)
        {
            ParkingPlace place = parkingManager.GetPlace(bo.parkingIndex);
            if (place != null)
            {
                GiftBox b = SpawnABox(bo.planeLevel - 1, place);
                // Restored boxes start opening on their own.
                b.StartAutoOpen();
            }
        }
    }

    public void CheckAndShowOfflineEarning()
    {
        float deltaTime = CUtils.GetActionDeltaTime("offline_earning");
        print(deltaTime + " " + slotManager.EarningPerSec);
        // The panel only appears after at least 60 seconds away and when the slots earn something
        // per second.
        if (deltaTime >= 60f && slotManager.EarningPerSec > 0)
        {
            offEarning.gameObject.SetActive(true);
            offEarning.ShowEarning(deltaTime);
        }
    }

    public void ShowCoinEffect(Vector3 position)
    {
        var ob = Instantiate(coinEffectPrefab, Vector3.zero, Quaternion.identity);
        ob.transform.localScale = Vector3.one;
        ob.transform.position = position;
    }

    public void OnRemoveAdClick()
    {
        Purchaser.instance.BuyRemoveAd();
    }

	public void RestorePurchase()
	{
		Purchaser.instance.RestorePurchases ();
	}
}
