/*
 * Fills the cutscene avatars from a battle squad and records the names shown for the main and side
 * hero. BuildAvatars picks the main hero (the first Commando, else a random soldier) and fills the
 * side avatars in order. Side avatars take the remaining squad members first, then random army
 * soldiers outside the squad, then random class and genome. Names are looked up in the player's
 * army by soldier id.
 */
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using UnityEngine;
using Random = UnityEngine.Random;

public class CutsceneSoldiers : Singleton<CutsceneSoldiers>
{
	public string MainHeroName
	{
		get;
		private set;
	}

	public string SideHeroName
	{
		get;
		private set;
	}

	[SerializeField]
	private SoldierAvatar mainHeroAvatar;

	[SerializeField]
	private SoldierAvatar[] sideSoldiersAvatars;

	/// <summary>
	/// Copying the list keeps the caller's list intact when the main hero is removed. Out-of-squad
	/// soldiers are gathered before that removal, so the main hero still counts as in the squad and
	/// cannot be drawn again as a side soldier.
	/// </summary>
	public void BuildAvatars(IList<BattleSoldier> battleSoldiers)
	{
		var soldiers = new List<BattleSoldier>(battleSoldiers);
		BattleSoldier mainHero = GetMainHero(soldiers);
		InitializeMainHero(mainHeroAvatar, mainHero);
		List<Soldier> outOfSquadSoldiers = GetOutOfSquadSoldiers(soldiers);
		soldiers.Remove(mainHero);
		InitializeSoldiers(sideSoldiersAvatars, soldiers, outOfSquadSoldiers);
	}

	/// <summary>
	/// Avatar i takes squad member i while any remain, then a random out-of-squad soldier removed
	/// from the pool so none repeats, then a random class and genome. For example, with 2 remaining
	/// squad members, 1 spare soldier and 4 avatars, avatars 0 and 1 take the squad, avatar 2 the
	/// spare soldier and avatar 3 a random build. SideHeroName is set only while it is still empty,
	/// so the first avatar filled decides it.
	/// </summary>
	private void InitializeSoldiers(IList<SoldierAvatar> avatars, IList<BattleSoldier> classes, List<Soldier> outOfSquadSoldiers)
	{
		SideHeroName = string.Empty;
		for (int i = 0; i < avatars.Count; i++)
		{
			SoldierAvatar soldierAvatar = avatars[i];
			if (classes.Count > i)
			{
				soldierAvatar.BuildAvatar(classes[i].Class, classes[i].Genome, AvatarState.Normal);
				if (SideHeroName == string.Empty)
				{
					// The name comes from a random remaining squad member, which need not be the
					// soldier shown on this avatar.
					BattleSoldier soldier = classes.SelectRandom(new DefaultRandomService());
					List<Soldier> soldiers = GameContext.Game.Player.Army.Soldiers.ToList();
					var soldierModel = soldiers.Find(j => j.Id == soldier.Identity.Id);
					SideHeroName = soldierModel.FullName.ToString();
				}
			}
			else if (outOfSquadSoldiers.Count > 0)
			{
				var soldier = outOfSquadSoldiers.SelectRandom(new DefaultRandomService());
				soldierAvatar.BuildAvatar(soldier.Class, soldier.Genome, AvatarState.Normal);
				outOfSquadSoldiers.Remove(soldier);
				if (SideHeroName == string.Empty)
				{
					SideHeroName = soldier.FullName.ToString();
				}
			}
			else
			{
				soldierAvatar.BuildAvatar(GetRandomEnum<SoldierClass>(), Genome.CreateRandom(new GameConfigProvider().GenomeConfig, new DefaultRandomService()), AvatarState.Normal);
				if (SideHeroName == string.Empty)
				{
					SideHeroName = new FullName
					(
						"Ivor",
						"Brannick",
						"Rivet"
					).ToString();
				}
			}
		}
	}

	private void InitializeMainHero(SoldierAvatar avatar, BattleSoldier soldier)
	{
		avatar.BuildAvatar(soldier.Class, soldier.Genome, AvatarState.Normal);
		List<Soldier> soldiers = GameContext.Game.Player.Army.Soldiers.ToList();
		var soldierModel = soldiers.Find(i => i.Id == soldier.Identity.Id);
		MainHeroName = soldierModel.FullName.ToString();
	}

	private BattleSoldier GetMainHero(IList<BattleSoldier> soldiers)
	{
		foreach (BattleSoldier soldier in soldiers)
		{
			if (soldier.Class == SoldierClass.Commando)
			{
				return soldier;
			}
		}
		// Reached only when no soldier is a Commando.
		return soldiers[Random.Range(0, soldiers.Count)];
	}

	/// <summary>
	/// Returns the player's army minus every soldier whose id appears in the battle list.
	/// </summary>
	private List<Soldier> GetOutOfSquadSoldiers(IList<BattleSoldier> battleSoldiers)
	{
		var soldiers = GameContext.Game.Player.Army.Soldiers.ToList();
		var matchSoldiers = new List<Soldier>();

		foreach (Soldier playerSoldier in soldiers)
		{
			foreach (BattleSoldier soldier in battleSoldiers)
			{
				if (soldier.Identity.Id == playerSoldier.Id)
				{
					matchSoldiers.Add(playerSoldier);
					break;
				}
			}
		}

		Debug.Log(matchSoldiers.Count);
		soldiers.RemoveAll(i => matchSoldiers.Contains(i));
		return soldiers;
	}

	/// <summary>
	/// Picks one declared value of the enum with equal chance.
	/// </summary>
	private T GetRandomEnum<T>()
	{
		System.Array A = System.Enum.GetValues(typeof(T));
		T V = (T)A.GetValue(UnityEngine.Random.Range(0, A.Length));
		return V;
	}
}
