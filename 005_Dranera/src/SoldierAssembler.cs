using UnityEngine;

/// <summary>
/// Builds soldier models: a menu model from a soldier's data and a battle model from a battle
/// soldier. Each call makes a new GameObject with the avatar built from class and genome.
/// </summary>
public static class SoldierAssembler
{
    public static AnimatedSoldier CreateUISoldier(AbstractSoldierData soldier, int layer)
    {
        var soldierGameObject = new GameObject("Soldier " + soldier.Id);
        soldierGameObject.layer = layer;

        var animatedSoldier = soldierGameObject.AddComponent<AnimatedSoldier>();
        animatedSoldier.Avatar.BuildAvatar(soldier.Class, soldier.Genome, AvatarState.Normal);
        return animatedSoldier;
    }

    public static BattleSoldierView CreateBattleSoldier(BattleSoldier battleSoldier)
    {
        var soldierGameObject = new GameObject();

        var battleSoldierView = soldierGameObject.AddComponent<BattleSoldierView>();
        battleSoldierView.Initialize(battleSoldier);
        battleSoldierView.Avatar.BuildAvatar(battleSoldier.Class, battleSoldier.Genome, AvatarState.Normal);
        return battleSoldierView;
    }
}
