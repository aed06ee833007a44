using System;

using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// Suffer and SufferFromFatalAttack take the same weapon and attack type as GetSufferingDuration,
/// so a caller can look up how long that hit reaction lasts. StartLevitate is paired with
/// EndLevitate. The other Start members have no matching end member in this interface. SetSpeed and
/// SetRecoveringNormTime tune playback rather than start an animation, so they do not by themselves
/// mean AnimationFinished will follow.
/// </summary>
public interface IAnimLibrary
{
    /// <summary>
    /// Output animation event which will be thrown after playing any animation. 
    /// </summary>
    event Action AnimationFinished;

    /// <summary>
    /// Starts idle animation.
    /// </summary>
    void StartIdle();

    /// <summary>
    /// Starts steady animation.
    /// </summary>
    void StartSteady();

    /// <summary>
    /// Starts attack animation.
    /// </summary>
    void Attack();

    /// <summary>
    /// Starts secondary attack animation.
    /// </summary>
    void SecondaryAttack();

    /// <summary>
    /// Starts attack lethal animation.
    /// </summary>
    void FatalAttack();

    /// <summary>
    /// Plays suffer animation.
    /// </summary>
    /// <param name="weaponName">Weapon name.</param>
    /// <param name="attackType">Attack type.</param>
    void Suffer(WeaponName weaponName, WeaponAttackType attackType);

    /// <summary>
    /// Plays suffering from fatal attack animation.
    /// </summary>
    /// <param name="weaponName">Weapon name.</param>
    /// <param name="attackType">Attack type.</param>
    void SufferFromFatalAttack(WeaponName weaponName, WeaponAttackType attackType);

    /// <summary>
    /// Starts victorious animation.
    /// </summary>
    void Victory();

    /// <summary>
    /// Send level up animation to animator.
    /// </summary>
    void LevelUp();

    /// <summary>
    /// Plays burned animation.
    /// </summary>
    void BecomeBurned();

    /// <summary>
    /// Plays defenseless animation.
    /// </summary>
    void BecomeDefenseless();

    /// <summary>
    /// Plays death animation.
    /// </summary>
    void Death();

    /// <summary>
    /// Plays lie down animation.
    /// </summary>
    void LieDown();

    /// <summary>
    /// Starts levitate animation.
    /// </summary>
    void StartLevitate();

    /// <summary>
    /// Ends levitate animation.
    /// </summary>
    void EndLevitate();

    /// <summary>
    /// Starts jump animation.
    /// </summary>
    void Jump();

    /// <summary>
    /// Plays hide weapon animation.
    /// </summary>
    void HideWeapon();

    /// <summary>
    /// Plays instant karma lie down animation.
    /// </summary>
    void InstantKarmaLieDown();

    /// <summary>
    /// Sets the speed of animating.
    /// </summary>
    /// <param name="speed">Animation speed.</param>
    void SetSpeed(float speed);

    /// <summary>
    /// Sets the interval between recovering and idling animations.
    /// </summary>
    /// <param name="recoveringNormTime">Norm time of recovering animation.</param>
    void SetRecoveringNormTime(float recoveringNormTime);

    /// <summary>
    /// Starts move forward animation.
    /// </summary>
    void MoveForward();

    /// <summary>
    /// Starts move backward animation.
    /// </summary>
    void MoveBackward();

    /// <summary>
    /// Starts drink potion animation.
    /// </summary>
    void DrinkPotion();

    /// <summary>
    /// Starts stun animation.
    /// </summary>
    void StartStun();

    /// <summary>
    /// Starts sleep animation.
    /// </summary>
    void StartSleep();

    /// <summary>
    /// Starts weakness animation.
    /// </summary>
    void StartWeakness();

    /// <summary>
    /// Starts teleportation-in animation.
    /// </summary>
    void TeleportationIn();

    /// <summary>
    /// Starts teleportation-out animation.
    /// </summary>
    void TeleportationOut();

    /// <summary>
    /// Starts reload animation.
    /// </summary>
    void Reload();

    /// <summary>
    /// Plays knockback animation.
    /// </summary>
    void Knockback();

    /// <summary>
    /// Gets animation duration.
    /// </summary>
    /// <param name="weapon">Weapon name.</param>
    /// <param name="attackType">Attack type.</param>
    /// <returns>Animation duration.</returns>
    float GetSufferingDuration(WeaponName weapon, WeaponAttackType attackType);

    /// <summary>
    /// Plays provoke animation.
    /// </summary>
    void Provoke();

    /// <summary>
    /// Plays lethal attack animation.
    /// </summary>
    void InstantKarma();
}
