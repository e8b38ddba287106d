// The progress parts of the game scene (saved game, periodic bonus, achievements, analytics) and the
// progress scenes (the preferences demo, the achievement test scene).
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void ProgressScenes()
        {
            Runtime.RegisterScene(5, "DemoPreferences", DemoPreferencesScene);
            Runtime.RegisterScene(6, "TestAchievement", () => Make("TestAchievement").AddComponent<TestAchievement>());
        }

        static void ProgressParts(Transform ui)
        {
            AnalyticsEventManager analytics = Make("AnalyticsEventManager", ui).AddComponent<AnalyticsEventManager>();
            Clicks(analytics, ui.Find("UIPlayButton"), ButtonName.Play, ButtonLocation.MainMenu);
            UnityEventTools.AddPersistentListener(ui.Find("UIPlayButton").GetComponent<Button>().onClick, analytics.OnPlayButtonClickedAnalyticsEvent);
            Clicks(analytics, ui.Find("Garage/GaragePanel/BuyButton"), ButtonName.Buy, ButtonLocation.GarageScreen);
            Clicks(analytics, ui.Find("Garage/GaragePanel/ChooseButton"), ButtonName.Choose, ButtonLocation.GarageScreen);

            // The uGUI layer: the periodic bonus pop-up and the achievement list.
            GameObject canvas = MakeUI("UIGame", ui);
            Text coinText = TextOn("CoinText", canvas.transform);
            coinText.text = "0";
            PeriodicParts(canvas.transform, coinText);
            AchievementParts(canvas.transform, ui.Find("NotificationView").GetComponent<NotificationViewComponent>());
        }

        /// <summary>A button that reports its clicks: its name and location, and the scene's call to the analytics.</summary>
        static void Clicks(AnalyticsEventManager analytics, Transform button, ButtonName name, ButtonLocation location)
        {
            ButtonAnalyticsEvent click = button.gameObject.AddComponent<ButtonAnalyticsEvent>();
            click.Name = name;
            click.Location = location;
            UnityEventTools.AddObjectPersistentListener(button.GetComponent<Button>().onClick, analytics.OnButtonClickedAnalyticsEvent, click);
        }

        static void PeriodicParts(Transform canvas, Text coinText)
        {
            GameObject controller = Make("PeriodicController");
            Set(controller.AddComponent<PeriodicController>(), "periodicBonusSystem", controller.AddComponent<PeriodicBonusSystem>());

            PeriodicView view = MakeUI("PeriodicView", canvas).AddComponent<PeriodicView>();
            GameObject popup = MakeUI("PeriodicPopup", view.transform, false);
            ((RectTransform)popup.transform).sizeDelta = new Vector2(600, 400);
            popup.AddComponent<PeriodicAnimationView>();
            Set(view, "UIPeriodicView", popup);
            Set(view, "blackScreenObj", MakeUI("BlackScreen", view.transform, false));
            Set(view, "periodicText", TextOn("Text", popup.transform));
            Set(view, "claimObject", MakeUI("ClaimButton", popup.transform));
            GameObject gem = MakeUI("GemIcon", popup.transform);

            PeriodicAnimationHandler animation = MakeUI("PeriodicAnimation", canvas).AddComponent<PeriodicAnimationHandler>();
            Set(animation, "coinObj", Runtime.Asset(() => { GameObject coin = MakeUI("FlyingCoin"); coin.AddComponent<Image>(); return coin; }));
            Set(animation, "startTransform", gem.transform);
            Set(animation, "endTransform", coinText.transform);
            Set(animation, "totalSpawnObject", 10);
            Set(animation, "radiusSpawn", 200f);
            Set(animation, "playerCoinText", coinText);

            PeriodicHandler handler = Make("PeriodicHandler", canvas).AddComponent<PeriodicHandler>();
            Set(handler, "periodicClaimView", view);
            Set(handler, "periodicAnimationHandler", animation);
        }

        static void AchievementParts(Transform canvas, NotificationViewComponent notification)
        {
            GameObject manager = Make("AchievementManager");
            GameObject list = MakeUI("UIAchievement", canvas);

            IncrementAchievementGenerator rows = manager.AddComponent<IncrementAchievementGenerator>();
            rows.transformParent = (RectTransform)MakeUI("IncrementAchievementList", list.transform).transform;
            rows.objPrefab = Runtime.Asset(() =>
            {
                GameObject row = MakeUI("IncrementAchievementRow");
                IncrementAchievementObj obj = row.AddComponent<IncrementAchievementObj>();
                Set(obj, "onStar", Resources.Load<Sprite>("UI/star_on"));
                Set(obj, "offStar", Resources.Load<Sprite>("UI/star_off"));
                Set(obj, "starObj", Runtime.Asset(() => { GameObject star = MakeUI("Star"); star.AddComponent<Image>(); return star; }));
                Set(obj, "topParent", MakeUI("TopStars", row.transform, false).transform);
                Set(obj, "bottomParent", MakeUI("BottomStars", row.transform, false).transform);
                Set(obj, "iconAchievement", MakeUI("Icon", row.transform).AddComponent<Image>());
                Set(obj, "textAchievementTitle", TextOn("Title", row.transform));
                Set(obj, "textAchievementDescription", TextOn("Description", row.transform));
                Set(obj, "buttonCollect", MakeUI("CollectButton", row.transform).AddComponent<Button>());
                Set(obj, "blocker", MakeUI("Blocker", row.transform, false));
                Set(obj, "blockerButton", MakeUI("CollectBlocker", row.transform, false));
                Set(obj, "kadoPoinText", TextOn("Reward", row.transform));
                return row;
            });
            IncrementAchievementController increment = manager.AddComponent<IncrementAchievementController>();
            Set(increment, "incrementAchievementGenerator", rows);

            AchievementGenerator legacyRows = Make("LegacyAchievements", manager.transform).AddComponent<AchievementGenerator>();
            legacyRows.transformParent = (RectTransform)MakeUI("AchievementList", list.transform).transform;
            legacyRows.objPrefab = Runtime.Asset(() =>
            {
                GameObject row = MakeUI("AchievementRow");
                AchievementObj obj = row.AddComponent<AchievementObj>();
                Set(obj, "iconAchievement", MakeUI("Icon", row.transform).AddComponent<Image>());
                Set(obj, "textAchievement", TextOn("Text", row.transform));
                Set(obj, "buttonCollect", MakeUI("AchievementCollectButton", row.transform).AddComponent<Button>());
                return row;
            });
            AchievementController legacy = legacyRows.gameObject.AddComponent<AchievementController>();
            Set(legacy, "achievementGenerator", legacyRows);

            AchievementManager achievements = manager.AddComponent<AchievementManager>();
            Set(achievements, "incrementAchievementController", increment);
            Set(achievements, "achievementController", legacy);
            Set(achievements, "UIAchievement", list);
            Set(achievements, "notificationView", notification);

            InGameAchievementNotif popup = MakeUI("AchievementPopup", canvas).AddComponent<InGameAchievementNotif>();
            GameObject box = MakeUI("AchievementBox", popup.transform, false);
            Set(popup, "notifObj", (RectTransform)box.transform);
            Set(popup, "achievementTitle", TextOn("Title", box.transform));
            Set(popup, "achievementDescription", TextOn("Description", box.transform));

            Set(MakeUI("AchievementBadge", canvas).AddComponent<AchievementNotif>(), "notifObj", MakeUI("Badge", canvas.Find("AchievementBadge"), false));
        }

        // ---- scene 5: the preferences demo ----
        static void DemoPreferencesScene()
        {
            Camera();
            GameObject canvas = MakeUI("Canvas");
            DemoPreferences demo = canvas.AddComponent<DemoPreferences>();
            Set(demo, "savingMenuObj", Runtime.Asset(() =>
            {
                GameObject button = MakeUI("MenuButton");
                button.AddComponent<Button>();
                TextOn("Text", button.transform);
                return button;
            }));
            Set(demo, "savingMenuObjParent", (RectTransform)MakeUI("Menu", canvas.transform).transform);
            Set(demo, "allKey", TextOn("AllKey", canvas.transform));
            Set(demo, "result", TextOn("Result", canvas.transform));
            Set(demo, "newKey", TextOn("Key", canvas.transform));
            Set(demo, "tabSavingMenu", MakeUI("SaveTab", canvas.transform).AddComponent<Button>());
            Set(demo, "tabLoadMenu", MakeUI("LoadTab", canvas.transform).AddComponent<Button>());
        }
    }
}
