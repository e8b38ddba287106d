/*
 * Turns touch input into the tank's aim-and-fire cycle: a touch down starts a looping turret sweep
 * and stops the tank, and the release fires and lets the tank move again. The flags isAim, canFire
 * and playerCanMove are shared by the touch handlers, the public StartAim and TryShoot (also
 * called by the power-up button) and the per-frame speed update. After a shot, canFire stays false
 * until the turret has swung back to minAngle, so a new aim can only start once that return tween
 * completes.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;
using DarkTonic.MasterAudioAttributes;
using Fentaza.Analytics;
using SolroLio;
using HedgehogTeam.EasyTouch;

public class PlayerInputController : OverridableMonoBehaviour
{
    [SerializeField]
    Weapon playerWeapon;

    public Transform playerWeaponTransform;

    private CharMovement playerController;

    Tween cannonTween;

    private bool isAim;
    private bool canFire = true;
    private bool playerCanMove = true;

    public float minAngle = 5f;
    public float maxAngle = 80f;
    public float rotateSpeed = 80f;

    private PlaySoundResult thisTankSFX;

    private void Awake()
    {
        if (playerWeapon == null)
        {
            playerWeapon = GetComponent<Weapon>();
        }
        playerController = GetComponent<CharMovement>();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        GameplayEventsManager.ChangePlayerState(PlayerState.Move);
        canFire = true;
        isAim = false;

        playerCanMove = true;

        // Resetting the turret to minAngle makes each enable start the sweep from the same low
        // end.
        playerWeaponTransform.localEulerAngles = new Vector3(0, 0, minAngle);

        if (cannonTween != null)
        {
            cannonTween.Kill();
        }

        EasyTouch.On_TouchDown += OnTap;
        EasyTouch.On_TouchUp += OnRelease;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (thisTankSFX != null)
        {
            AudioManager.StopSFX(thisTankSFX);
        }
        EasyTouch.On_TouchDown -= OnTap;
        EasyTouch.On_TouchUp -= OnRelease;
    }

    private void OnTap(Gesture gesture)
    {
        if (GameController.currentGameState != GameplayState.Play)
        {
            return;
        }

        StartAim();
    }

    private void OnRelease(Gesture gesture)
    {
        if (GameController.currentGameState != GameplayState.Play)
        {
            return;
        }

        TryShoot();
    }

    void StartWeaponTween()
    {
        // The guard stops a second touch from restarting a sweep that is already looping.
        if (cannonTween == null || cannonTween.IsPlaying() == false)
        {            
            
            isAim = true;
            thisTankSFX = AudioManager.PlaySFX(AudioName.Movement_Turret);
            // Speed-based means rotateSpeed is degrees per second, so with the defaults the swing
            // from 5 to 80 degrees takes about 0.94 s each way, bouncing until ShootWeapon kills
            // it.
            cannonTween = playerWeaponTransform.DOLocalRotate(new Vector3(0, 0, maxAngle), rotateSpeed)
                                .SetLoops(-1, LoopType.Yoyo)
                                .SetEase(Ease.Linear)
                                .SetSpeedBased();
        }
        


    }

    void MovePlayer(bool canMove)
    {
        if (canMove)
        {
            // Speed rises by MaxMoveSpeed per second, so from rest the tank reaches full speed in
            // about one second; UpdateMe clamps the result to the range 0 to MaxMoveSpeed.
            playerController.CurrentMoveSpeed += playerController.MaxMoveSpeed * Time.deltaTime;
        }
        else
        {
            playerController.CurrentMoveSpeed -= playerController.StopSpeed * Time.deltaTime;

        }
    }

    public void StartAim()
    {
        if (canFire == false)
        {
            return;
        }
        if (isAim == true)
        {
            return;
        }

        GameplayEventsManager.ChangePlayerState(PlayerState.Aim);
        StartWeaponTween();

        playerCanMove = false;
    }

    public override void UpdateMe()
    {
        if (GameController.currentGameState == GameplayState.Play)
        {
            MovePlayer(playerCanMove);


            playerController.CurrentMoveSpeed = Mathf.Clamp(playerController.CurrentMoveSpeed, 0f, playerController.MaxMoveSpeed);
        }
    }

    public void TryShoot()
    {
        if (canFire == false)
        {
            return;
        }
        // Without an aim in progress, a release only lets the tank move again.
        if (isAim == true)
        {
            ShootWeapon();
            if (thisTankSFX != null)
            {
                AudioManager.StopSFX(thisTankSFX);
            }
        }
        playerCanMove = true;
    }

    void ShootWeapon()
    {
        ShakeManager.TinyShake();

        GameplayEventsManager.ChangePlayerState(PlayerState.Shoot);
        canFire = false;
        isAim = false;

        cannonTween.Kill();
        playerWeapon.ShootWeapon();

        // The return swing runs at twice the sweep speed after a 0.5 s pause, and only its
        // completion sets canFire back to true.
        cannonTween = playerWeaponTransform.DOLocalRotate(new Vector3(0, 0, minAngle), rotateSpeed * 2)
                            .SetSpeedBased()
                            .SetEase(Ease.Linear)
                            .SetDelay(0.5f)
                            .OnComplete(() => { canFire = true; });




        // Listeners receive Shoot and then Move within the same call.
        GameplayEventsManager.ChangePlayerState(PlayerState.Move);
    }
}
