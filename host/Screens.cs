// The game scene's screens: the result screen, the view stack's dialogs, rate-us, language, sound,
// hints and the credits.
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        static Text TextOn(string name, Transform parent)
        {
            return MakeUI(name, parent).AddComponent<Text>();
        }

        /// <summary>The yes/no dialog.</summary>
        static SelectionView Selection(Transform ui)
        {
            SelectionView selection = Make("SelectionView", ui).AddComponent<SelectionView>();
            Set(selection, "viewObj", MakeUI("SelectionPopup", selection.transform, false));
            Set(selection, "textSelection", TextOn("Text", selection.transform));
            return selection;
        }

        /// <summary>The notice dialog.</summary>
        static NotificationViewComponent Notification(Transform ui)
        {
            NotificationViewComponent notification = Make("NotificationView", ui).AddComponent<NotificationViewComponent>();
            notification.viewObj = MakeUI("NotificationPopup", notification.transform, false);
            notification.notificationText = TextOn("Text", notification.viewObj.transform);
            notification.buttonBack = MakeUI("Back", notification.viewObj.transform).AddComponent<Button>();
            notification.textTapToContinue = TextOn("TapToContinue", notification.viewObj.transform);
            return notification;
        }

        static void ResultScreen(GameObject screen)
        {
            Transform at = screen.transform;
            ResultManager result = screen.AddComponent<ResultManager>();
            result.ProgressValue = Make("Progress", at).AddComponent<UISlider>();
            result.resultScore = Label("ResultScore", at);
            result.resultCoin = Label("ResultCoin", at);
            result.progressionScore = Label("ProgressionScore", at);
            result.resultDistance = Label("ResultDistance", at);
            result.resultDistanceTween = Tween<TweenScale>(result.resultDistance.gameObject);
            result.resultCoinTween = Tween<TweenScale>(result.resultCoin.gameObject);
            result.NewHighScoreNotification = Make("NewHighScore", at, false);
            result.NewLongestDistanceNotification = Make("NewLongestDistance", at, false);
            result.InnerGrid = Make("InnerGrid", at).AddComponent<UIGrid>();
            Transform grid = result.InnerGrid.transform;
            result.KadosakuButton = Make("KadosakuButton", grid);
            result.VideoAdsButton = Make("VideoAdsButton", grid, false);
            result.GachaButtonOn = Make("GachaButtonOn", grid, false);
            result.GachaButtonOff = Make("GachaButtonOff", grid, false);
            Label("Label", result.GachaButtonOff.transform);
            result.AchievementButton = Make("AchievementButton", at, false);
            result.ShareButton = Make("ShareButton", at, false);
            result.ContinueButton = Make("ContinueButton", at, false);
            result.PrizeSpriteOnResultScren = Make("PrizeSprite", at).transform;
            result.PrizeBox = Make("PrizeBox", at).transform;
            result.PrizeBoxSprite = result.PrizeBox.gameObject.AddComponent<UISprite>();
            result.ResultScreenFlashEffect = Tween<TweenAlpha>("Flash", at);
            result.Confetti = Make("Confetti", at, false);
            result.NewCoins = Make("NewCoins", at, false);
            FX_TranslateAnimation coins = result.NewCoins.AddComponent<FX_TranslateAnimation>();
            coins.thisParticleController = Particles(result.NewCoins);
            coins.targetTransform = result.resultCoin.transform;
            result.GameOverImage = Make("GameOverImage", at);
            result.NewStagePrize = Make("NewStagePrize", at, false);
        }

        static void Screens(Transform ui)
        {
            Make("BackButton", ui).AddComponent<BackButtonComponent>();
            ExitView exit = Make("ExitView", ui).AddComponent<ExitView>();
            Set(exit, "viewObj", MakeUI("ExitPopup", exit.transform, false));
            Selection(ui);
            NotificationViewComponent notification = Notification(ui);

            GameObject rate = Make("RateUs", ui);
            RateUsView rateView = MakeUI("RateUsView", rate.transform, false).AddComponent<RateUsView>();
            DOTweenAnimation rateIntro = Intro(rateView.gameObject);
            Set(rateView, "doTweenAnimation", rateIntro);
            Set(rateView, "notificationView", notification);
            Set(rate.AddComponent<RateUsController>(), "rateUsView", rateView);

            Garage(ui);
            Make("LocalizeManager", ui).AddComponent<LocalizeManager>();
            MakeUI("LanguageButton", ui).AddComponent<LocalizeButtonEvent>();
            TextOn("Text", ui.Find("LanguageButton"));

            foreach (AudioType type in new[] { AudioType.BGM, AudioType.SFX })
            {
                SoundObj sound = MakeUI(type + "Button", ui).AddComponent<SoundObj>();
                Set(sound, "audioType", type);
                Set(sound, "onSprite", Resources.Load<Sprite>("UI/sound_on"));
                Set(sound, "offSprite", Resources.Load<Sprite>("UI/sound_off"));
                Set(sound, "imageSprite", MakeUI("Off", sound.transform).AddComponent<Image>());
            }
            GameObject.Find("UIPlayButton").AddComponent<ButtonAudioEvent>().ButtonAudioType = AudioName.SFX_OpenFrame;
            NGUIButtonPlaySound pauseSound = ui.Find("PauseButton").gameObject.AddComponent<NGUIButtonPlaySound>();
            pauseSound.buttonSoundToPlay = AudioName.SFX_CloseFrame;
            ui.Find("GameOverScreen").gameObject.AddComponent<ObjectSFX>().thisAudioName = AudioName.SFX_ResultText;

            DialogManager dialog = Make("DialogManager", ui).AddComponent<DialogManager>();
            dialog.uiDialogText = Label("DialogText", dialog.transform);
            dialog.dialogTween = Tween<TweenAlpha>(dialog.uiDialogText.gameObject);
            TutorialManager tutorial = Make("TutorialManager", ui).AddComponent<TutorialManager>();
            tutorial.ShootTutorial = Tween<TweenAlpha>("ShootHint", tutorial.transform);
            tutorial.PowerUpTutorial = Tween<TweenAlpha>("PowerUpHint", tutorial.transform);
            TipsRandomize tips = ui.Find("Tips").gameObject.AddComponent<TipsRandomize>();
            tips.tipsLabel = Label("TipsText", tips.transform);

            foreach (ScrollType type in new[] { ScrollType.VERTICAL, ScrollType.HORIZONTAL })
            {
                AutoScrollComponent scroll = MakeUI("Credits" + type, ui).AddComponent<AutoScrollComponent>();
                Set(scroll, "speed", 2f);
                Set(scroll, "scrollType", type);
                Set(scroll, "isLoop", true);
                Set(scroll, "targetMove", 2000f);
                Set(scroll, "rectTransform", MakeUI("Content", scroll.transform).transform);
            }
        }
    }
}
