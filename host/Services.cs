// The service parts of the game scene (ads, KadoSaku, sharing, screenshots, sign-in, reminders, app
// checks) and the SDK test scenes.
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static void ServiceScenes()
        {
            Runtime.RegisterScene(8, "TestAdsScene", () => Make("TestAdsScene").AddComponent<TestAdsScene>());
            Runtime.RegisterScene(9, "TestTTP", () => Make("TestTTP").AddComponent<TestTTP>());
            Runtime.RegisterScene(10, "TestPackageChecker", () =>
            {
                test check = MakeUI("Canvas").AddComponent<test>();
                check.DisplayText = TextOn("DisplayText", check.transform);
            });
        }

        static void ServiceParts(Transform ui)
        {
            // The house-ad banner on the panel GameUIManager shows while dead or paused.
            LocalBannerAdsManager banner = ui.Find("LocalAds").gameObject.AddComponent<LocalBannerAdsManager>();
            banner.BannerSprite = Make("Banner", banner.transform).AddComponent<UI2DSprite>();
            banner.LocalAdsBanner = new Sprite[3];
            banner.BannerURL = new string[3];
            for (int i = 0; i < 3; i++)
            {
                banner.LocalAdsBanner[i] = Resources.Load<Sprite>("LocalAds/banner_" + i);
                banner.BannerURL[i] = "https://example.com/games/" + i;
            }

            // KadoSaku: the distance reward, the menu's daily reward button, the reward buttons'
            // exclamation marks (menu and result screen) and the points display.
            Make("KadoSakuGameListener").AddComponent<KadoSakuGameListener>();
            GameObject daily = MakeUI("DailyRewardButton", ui);
            KadoSakuDailyReward dailyReward = daily.AddComponent<KadoSakuDailyReward>();
            Set(dailyReward, "menuDailyRewardButton", daily.AddComponent<Button>());
            Set(dailyReward, "menuDailyRewardText", TextOn("TimeLeft", daily.transform));
            Set(dailyReward, "menuDailyRewardExclamation", Make("Exclamation", daily.transform));
            KadoSakuRewardButton menuReward = Make("KadoSakuRewardButton", ui).AddComponent<KadoSakuRewardButton>();
            menuReward.exclamation = Make("Exclamation", menuReward.transform);
            KadoSakuRewardButton resultReward = ui.Find("ResultScreen/InnerGrid/KadosakuButton").gameObject.AddComponent<KadoSakuRewardButton>();
            resultReward.exclamation = Make("Exclamation", resultReward.transform);
            KadoSakuPointComponent points = MakeUI("KadoSakuPoint", ui).AddComponent<KadoSakuPointComponent>();
            points.kadoSakuPoint = TextOn("Points", points.transform);

            // The result screenshot: two cameras rendering into their textures, and the frame they show.
            ScreenShotSystem screenshot = Make("ScreenShotSystem", ui).AddComponent<ScreenShotSystem>();
            screenshot.PlayerRenderCamera = Make("PlayerRenderCamera", screenshot.transform).AddComponent<Camera>();
            screenshot.ScreenshotRenderCamera = Make("ScreenshotRenderCamera", screenshot.transform).AddComponent<Camera>();
            screenshot.screenshotRenderTexture = new RenderTexture(600, 400, 24);
            screenshot.playerImageRenderTexture = new RenderTexture(256, 256, 24);
            screenshot.ScreenshotFrame = MakeUI("ScreenshotFrame", screenshot.transform, false);
            screenshot.resultTextToShare = TextOn("HighScore", screenshot.ScreenshotFrame.transform);
            screenshot.Badge = MakeUI("Badge", screenshot.ScreenshotFrame.transform).AddComponent<Image>();

            // Sign-in and "more games" buttons of the menu.
            MakeUI("PlayGamesButton", ui).AddComponent<GameServiceComponent>();
            MakeUI("MoreGamesButton", ui).AddComponent<ButtonMoreGames>();
        }
    }
}
