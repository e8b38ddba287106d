/*
 * Shows the power-up buttons when the player picks up a power-up and turns their presses into
 * shots through PlayerInputController. Holding the bullet button aims the turret, and releasing it
 * spends the stored shotgun or spread power-up and fires; the nuclear button is spent on a single
 * click. canShoot mirrors whether the player state is Aim, and startAim keeps asking for an aim
 * every frame while the bullet button is held.
 */
using UnityEngine;
using SolroLio;
using Random = UnityEngine.Random;

public class PowerUpButtonManager : MonoBehaviour {

    public GameObject NuclearButton;
    public GameObject PowerUpBulletButton;

    private bool canShoot;
    private bool startAim;
    PlayerInputController playerInput;

    /// <summary>
    /// Holds the last bullet power-up picked up, passed to UsePowerUp when the bullet button is
    /// released.
    /// </summary>
    PowerUpType PowerUpType;
    public UITweener NuclearButtonTween;
    public UITweener PowerUpButtonTween;
    public UISprite PowerUpButtonSprite;

    public FX_NuclearSpriteAnimation NuclearSpriteAnimation;

    readonly string[] PowerUpButtonSpriteName = new string[2] { "Button_Spread", "Button_Shotgun" };

    void Start()
    {
        NGUITools.SetActive(NuclearButton, false);
        NGUITools.SetActive(PowerUpBulletButton, false);
    }

    void OnEnable ()
    {
        UIEventListener.Get(PowerUpBulletButton).onPress += ButtonPressed;
        UIEventListener.Get(NuclearButton).onClick += NuclearButtonPressed;
        GameplayEventsManager.OnPlayerGetPowerUpEvent += HandleOnPlayerGetPowerUpEvent;
        GameplayEventsManager.OnPlayerChangeStateEvent += HandleOnPlayerChangeStateEvent;
    }

    void OnDisable()
    {
        UIEventListener.Get(PowerUpBulletButton).onPress -= ButtonPressed;
        UIEventListener.Get(NuclearButton).onClick -= NuclearButtonPressed;
        GameplayEventsManager.OnPlayerGetPowerUpEvent -= HandleOnPlayerGetPowerUpEvent;
        GameplayEventsManager.OnPlayerChangeStateEvent -= HandleOnPlayerChangeStateEvent;
    }

    void HandleOnPlayerGetPowerUpEvent(PowerUpType type)
    {
        if (type == PowerUpType.Shotgun || type == PowerUpType.Spread)
        {
            this.PowerUpType = type;
            NGUITools.SetActive(PowerUpBulletButton, true);
            // Shotgun takes the second sprite name and Spread the first.
            if (type == PowerUpType.Shotgun)
                PowerUpButtonSprite.spriteName = PowerUpButtonSpriteName[1];
            else
                PowerUpButtonSprite.spriteName = PowerUpButtonSpriteName[0];

            PowerUpButtonTween.PlayForward();
        }
        else if (type == PowerUpType.Nuclear)
        {
            NuclearButtonTween.PlayForward();
            NGUITools.SetActive(NuclearButton, true);
        }
    }

    void HandleOnPlayerChangeStateEvent(PlayerState state)
    {
        if (state == PlayerState.Aim)
        {
            canShoot = true;
        }
        else
        {
            canShoot = false;
        }
    }

    public void Update ()
    {
        // While the button is held, StartAim is retried each frame; it returns early during a
        // reload, so aiming begins as soon as the cannon can fire again.
        if (startAim)
        {
            playerInput.StartAim();
        }
    }

    void ButtonPressed(GameObject go, bool state)
    {
        // Releasing clears startAim before the game-state check, so the per-frame retry stops even
        // outside Play.
        if (state == false)
            startAim = false;
        if (GameController.currentGameState != GameplayState.Play)
        {
            return;
        }
        if (playerInput == null)
        {
            // The controller is looked up once and cached; with none present the press is ignored.
            playerInput = FindObjectOfType(typeof(PlayerInputController)) as PlayerInputController;
        }
        if (playerInput == null)
        {
            return;
        }
        if (state == true)
        {
            startAim = true;
            playerInput.StartAim();
        }
        else
        {
            // The power-up must be spent before TryShoot, because the shot moves the player state
            // away from Aim, which sets canShoot to false.
            UsePowerUpBullet();
            playerInput.TryShoot();
        }
    }

    public void NuclearButtonPressed (GameObject go)

    {
        if (GameController.currentGameState != GameplayState.Play)
        {
            return;
        }

        NuclearButtonTween.PlayReverse();

        GameplayEventsManager.UsePowerUp(PowerUpType.Nuclear);
        NGUITools.SetActive(NuclearButton, false);
        NuclearSpriteAnimation.OnNuclearButtonPressed();

    }

	public void UsePowerUpBullet ()
    {
        // If the player is not aiming, the power-up is kept and its button stays visible.
        if (canShoot)
        {                
            startAim = false;
            GameplayEventsManager.UsePowerUp(PowerUpType);
            PowerUpButtonTween.ResetToBeginning();
            NGUITools.SetActive(PowerUpBulletButton, false);
        }
    }

}
