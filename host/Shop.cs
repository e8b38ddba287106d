// The shop parts of the game scene (garage list, purchases, rental, starter pack) and the gacha scene.
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The garage: the tank list and the panel of the centred tank, opened as a view.</summary>
        static void Garage(Transform ui)
        {
            // The view sits on the garage's root object and every widget it drives hangs under one
            // panel, held as viewObj; field names go in as strings, so the compiler does not check
            // them against the components.
            CurrentTankShopView garage = Make("Garage", ui).AddComponent<CurrentTankShopView>();
            GameObject panel = MakeUI("GaragePanel", garage.transform, false);
            Set(garage, "viewObj", panel);
            Set(garage, "objName", TextOn("TankName", panel.transform));
            Set(garage, "countUnlockedObj", TextOn("OwnedCount", panel.transform));
            Set(garage, "buttonChoose", MakeUI("ChooseButton", panel.transform).AddComponent<Button>());
            Set(garage, "buttonBuy", MakeUI("BuyButton", panel.transform).AddComponent<Button>());
            Set(garage, "textTankPrice", TextOn("Price", panel.transform));
            Set(garage, "textOptionalDescription", TextOn("Description", panel.transform));

            // The carousel: the list slides under the centre mark; it snaps when the panel opens.
            TankShopScroll scroll = panel.AddComponent<TankShopScroll>();
            // The explicit cast throws InvalidCastException unless this transform is a
            // RectTransform; the same list is the scroll's parentList, the layout group's object
            // and the generator's parent, so all three work on one set of children.
            RectTransform list = (RectTransform)MakeUI("TankList", panel.transform).transform;
            Set(scroll, "parentList", list);
            // The centre mark is a sibling of the list under the panel, not a child of it, so the
            // layout group does not place it among the items.
            Set(scroll, "center", MakeUI("Center", panel.transform).transform);
            Set(scroll, "grid", list.gameObject.AddComponent<HorizontalLayoutGroup>());
            Set(scroll, "largeCurrentObj", 1.2f);
            Set(scroll, "delayToStopDrag", 0.2f);

            // The list is made when the scene starts, so the generator sits on the garage's root.
            TankShopGenerator generator = garage.gameObject.AddComponent<TankShopGenerator>();
            Set(generator, "parent", list);
            Set(generator, "tankShopScroll", scroll);
            // The generator is given both the scroll and the view it works with; neither of them
            // is given the generator here.
            Set(generator, "currentTankShopView", garage);
            // The item template is built inside the lambda handed to Runtime.Asset: a 200 by 200
            // object whose TankShopView shows its tank in a child Image.
            Set(generator, "tankShopPrefab", Runtime.Asset(() =>
            {
                GameObject item = MakeUI("TankShopItem");
                ((RectTransform)item.transform).sizeDelta = new Vector2(200, 200);
                Set(item.AddComponent<TankShopView>(), "tankImage", Add<Image>("TankImage", item.transform));
                return item;
            }));
        }

        /// <summary>
        /// SelectionView, NotificationView and Garage are looked up under ui by name, so they must
        /// already exist there: Transform.Find gives null for a missing child, and GetComponent on
        /// that null throws NullReferenceException.
        /// </summary>
        static void ShopParts(Transform ui)
        {
            SelectionView selection = ui.Find("SelectionView").GetComponent<SelectionView>();
            NotificationViewComponent notification = ui.Find("NotificationView").GetComponent<NotificationViewComponent>();

            // Garage added the generator to its root object, not to the panel, which is why the
            // lookup goes to Garage itself.
            Set(MakeUI("RestoreButton", ui).AddComponent<RestorePurchaseButton>(), "tankShopGenerator", ui.Find("Garage").GetComponent<TankShopGenerator>());
            MakeUI("RewardGamesButton", ui).AddComponent<RewardGames>();

            // The free trial and last-chance popup.
            GameObject rent = Make("RentTank", ui);
            // The view, its black screen and its popup sit under the RentTank root, while the
            // manager on that root reaches the view only through rentView.
            RentTankView rentView = MakeUI("RentTankView", rent.transform, false).AddComponent<RentTankView>();
            Set(rentView, "blackScreenObj", MakeUI("BlackScreen", rentView.transform, false));
            GameObject rentPopup = MakeUI("RentPopup", rentView.transform, false);
            // UIRentTank is the popup itself; the name, sprite, button text and both buttons below
            // are its children.
            Set(rentView, "UIRentTank", rentPopup);
            Set(rentView, "TankName", TextOn("TankName", rentPopup.transform));
            Set(rentView, "TankSprite", Add<Image>("TankSprite", rentPopup.transform));
            Set(rentView, "ButtonText", TextOn("ButtonText", rentPopup.transform));
            Set(rentView, "buttonClick", Add<Button>("RentButton", rentPopup.transform));
            Set(rentView, "buttonBack", Add<Button>("BackButton", rentPopup.transform));
            Set(rent.AddComponent<RentTankManager>(), "rentTankView", rentView);

            // The starter pack offer, with the price label of the pack.
            GameObject pack = Make("StarterPack", ui);
            // Controller and view share the StarterPack object; the controller is linked to that
            // view and to the selection and notification views found above.
            StarterPackController packController = pack.AddComponent<StarterPackController>();
            StarterPackView packView = pack.AddComponent<StarterPackView>();
            GameObject packPopup = MakeUI("StarterPackPopup", pack.transform, false);
            Set(packView, "viewObj", packPopup);
            // Intro makes the animation on the popup, and the view holds it as doTweenAnimation.
            DOTweenAnimation packIntro = Intro(packPopup);
            Set(packView, "doTweenAnimation", packIntro);
            Set(packController, "view_1", Add<Image>("Tank1", packPopup.transform));
            Set(packController, "view_2", Add<Image>("Tank2", packPopup.transform));
            Set(packController, "view_3", Add<Image>("Tank3", packPopup.transform));
            // The controller's price label is the Text child of the buy button, separate from the
            // two labels under Prices below.
            packController.textNewPrice = TextOn("Text", Add<Button>("BuyButton", packPopup.transform).transform);
            Set(packController, "starterPackView", packView);
            Set(packController, "selectionView", selection);
            Set(packController, "notificationView", notification);
            StarterPriceComponent prices = MakeUI("Prices", packPopup.transform).AddComponent<StarterPriceComponent>();
            // The key comes from the controller's static field, so the prices component and the
            // controller name the same store item.
            Set(prices, "itemKey_StarterPack", StarterPackController.itemKey_StarterPack);
            Set(prices, "discount", 25f);
            prices.textOldPrice = TextOn("OldPrice", prices.transform);
            prices.textNewPrice = TextOn("NewPrice", prices.transform);
        }

        // ---- scene 4: the gacha ----
        static void GachaScene()
        {
            // Scene-wide objects come first, then the UI Root that the gacha parts hang under.
            Camera();
            Essentials();
            Make("UpdateManager").AddComponent<UpdateManager>();
            Make("StateManager").AddComponent<StateManager>();
            Make("MasterAudio").AddComponent<MasterAudio>();

            GameObject ui = Make("UI Root");
            Selection(ui.transform);
            // The notices of the sharing buttons and the achievements a draw counts.
            AchievementParts(MakeUI("UIGame", ui.transform).transform, Notification(ui.transform));

            GachaManager manager = Make("GachaManager", ui.transform).AddComponent<GachaManager>();
            manager.TankName = Label("TankName", manager.transform);
            manager.TankSprite = Make("TankSprite", manager.transform).AddComponent<UI2DSprite>();
            // The coin label sits on the UI root, not under the manager, and its scale tween is
            // put on the label's own object.
            manager.coinLabel = Label("Coin", ui.transform);
            manager.BackButtonTween = Tween<TweenScale>("BackButton", ui.transform);
            manager.CoinTween = Tween<TweenScale>(manager.coinLabel.gameObject);
            manager.FlashParticle = Make("FlashParticle", manager.transform, false);

            GachaAnimation animation = Make("GachaAnimation", ui.transform).AddComponent<GachaAnimation>();
            GameObject walkie = Make("WalkieTalkie", ui.transform);
            DOTweenAnimation ringing = walkie.AddComponent<DOTweenAnimation>();
            // Ringing is a local rotation to 15 degrees about z in 0.1 seconds; in DOTween, loops
            // of -1 repeat without end.
            ringing.animationType = DOTweenAnimation.AnimationType.LocalRotate;
            ringing.endValueV3 = new Vector3(0, 0, 15f);
            ringing.duration = 0.1f;
            ringing.loops = -1;
            // With autoPlay off the tween waits to be started, and with autoKill off it survives
            // completing, so the same tween can be played again.
            ringing.autoPlay = false;
            ringing.autoKill = false;
            animation.WalkieTalkieDotweenAnimation = ringing;
            animation.WalkieTalkieUITween = Tween<TweenScale>(walkie);
            animation.speakEffect = Make("SpeakEffect", walkie.transform, false);
            animation.PlayButton = Make("PlayButton", ui.transform);
            animation.IdleButton = Make("IdleButton", ui.transform, false);
            animation.PrizeEffect = Make("PrizeEffect", ui.transform, false);
            animation.FlashTween = Tween<TweenAlpha>("Flash", ui.transform);
            animation.GachaBox = Make("GachaBox", ui.transform, false);
            animation.GachaBox.AddComponent<UI2DSprite>();
            // Two frames are loaded from Resources; a path with no sprite gives a null frame.
            animation.GachaBox.AddComponent<UI2DSpriteAnimation>().frames = new[] { Resources.Load<Sprite>("Gacha/box_0"), Resources.Load<Sprite>("Gacha/box_1") };

            // The share frame, rendered by its own camera into a texture.
            GachaScreenshot screenshot = MakeUI("ShareFrame", ui.transform).AddComponent<GachaScreenshot>();
            screenshot.ScreenshotRenderCamera = Make("ShareCamera").AddComponent<Camera>();
            // A 720 by 720 square texture with a 24-bit depth buffer.
            screenshot.screenshotRenderTexture = new RenderTexture(720, 720, 24);
            screenshot.Frame = MakeUI("Frame", screenshot.transform);
            screenshot.Badge = Add<Image>("Badge", screenshot.Frame.transform);
            screenshot.TankImage = Add<Image>("TankImage", screenshot.Frame.transform);
            screenshot.TankName = TextOn("TankName", screenshot.Frame.transform);
            // The manager and the screenshot refer to each other, and both links are set here.
            screenshot.gachaManager = manager;
            manager.screenshotSystem = screenshot;
        }
    }
}
