// The home scene, built in code as the editor's scene file would hold it: its objects and every field the scripts read.
using System.Linq;
using Com.ZenroNo.TapTower;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Objects are created in this order and the first frame wakes behaviours in the same order,
    /// with every Awake before any Start, so each static instance set in Awake exists by the time
    /// Start runs.
    /// </summary>
    public static HomeController Build()
    {
        Add<GoogleMgr>("GoogleMgr");
        Add<UmengManager>("Umeng");
        // Music and Sound share this object, so their GetComponent<AudioSource> finds it.
        GameObject audio = Add<AudioSource>("Audio").gameObject;
        // Clips are indexed by enum value: Music.Type.MainMusic is 0, so one clip is enough, and
        // its name is what playing prints.
        audio.AddComponent<Music>().clips = new[] { new AudioClip { name = "MainMusic" } };
        Sound sound = audio.AddComponent<Sound>();
        sound.others = new[] { new AudioClip { name = "Buy" } };
        sound.buttons = new[] { new AudioClip { name = "Button" } };
        CurrencyController currency = Add<CurrencyController>("Currency");
        // These are children of Currency, so look prints the balances indented under it.
        currency.coinsText = Add<TrimNumberText>("Coins", currency.transform);
        currency.rubiesText = Add<TrimNumberText>("Rubies", currency.transform);
        Toast toast = Add<Toast>("Toast");
        // The message object starts hidden until Toast shows it.
        toast.message = Add<Text>("Message", toast.transform, false);
        Purchaser purchaser = Add<Purchaser>("Purchaser");
        // Three items: index 0 is rubies_10 and credits 10 rubies, index 2 is rubies_100.
        purchaser.iapItems = new[] { 10, 50, 100 }.Select(n => new Purchaser.IAPItem { productId = "rubies_" + n, rubies = n }).ToArray();
        purchaser.removeAdProductId = "remove_ads";
        Add<PromoteController>("Promote").promotes = new[] { new Promote { type = PromoteType.PopupDialog } };
        DialogController dialogs = Add<DialogController>("Dialogs");
        // DialogType.PromotePopup is 0, so it names this hidden object.
        dialogs.dialogs = new[] { Add<Text>("PromotePopup", dialogs.transform, false).gameObject };
        Add<ShowPromoteDialog>("ShowPromote");

        HomeController home = Add<HomeController>("Home");
        Transform buy = Add<Transform>("Buy");
        home.buyPrice = Add<Text>("Price", buy);
        home.removeAdButton = Add<Transform>("RemoveAd").gameObject;
        home.restoreButton = Add<Transform>("Restore").gameObject;
        home.parkingManager = Add<ParkingManager>("Parking");
        home.slotManager = Add<RunSlotManager>("RunSlots");
        home.guideManager = Add<GuideManager>("Guide");
        // The guide hand starts hidden under Buy.
        home.guideManager.hand = Add<Transform>("Hand", buy, false).gameObject;
        // Panels start hidden and carry a Text for their dialog to write into.
        home.career = Panel<CareerDialog>("Career");
        home.shop = Panel<ShopDialog>("Shop");
        home.exchangeDialog = Panel<ExchangeSpeedDialog>("Exchange");
        home.speedX2Dialog = Panel<SpeedX2Dialog>("SpeedX2");
        home.mergePlane = Panel<MergePlane>("MergePlane");
        home.levelBonus = Panel<LevelUpBonus>("LevelBonus");
        home.rubyShop = Add<RubyShop>("RubyShop", null, false);
        home.offEarning = Add<OfflineEarning>("OffEarning", null, false);
        home.offEarning.valueTxt = Add<TrimNumberText>("Value", home.offEarning.transform);

        // Prefabs is an inactive root, so its objects get no Awake, Start or Update, no command
        // reaches them and look skips them. Their own flags stay on, so clones come out active.
        Transform prefabs = Add<Transform>("Prefabs", null, false);
        // Index i holds a plane of level i + 1, named Plane 1 to Plane 10.
        home.planePrefabs = Enumerable.Range(1, 10).Select(level => Add<Plane>("Plane " + level, prefabs)).ToArray();
        for (int i = 0; i < 10; i++)
        {
            home.planePrefabs[i].level = i + 1;
            home.planePrefabs[i].gameObject.AddComponent<Animator>();
        }
        home.boxPrefab = Add<GiftBox>("Box", prefabs);
        home.coinEffectPrefab = Add<Transform>("CoinEffect", prefabs).gameObject;
        return home;
    }

    /// <summary>
    /// When the new object already has the type, as with Transform, the existing component is
    /// returned instead of adding a second one.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        gameObject.SetActive(active);
        return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
    }

    static T Panel<T>(string name) where T : Component, new()
    {
        T panel = Add<T>(name, null, false);
        panel.gameObject.AddComponent<Text>();
        return panel;
    }
}
