/*
 * Declares Unity MonoBehaviour components for emulating areas of server communication.
 * EmulatorController and its thirteen subclasses declare no members, so they serve only as
 * distinct component types to attach to objects. CommunicationEmulator, a
 * PersistentGenericSingleton, gathers one public field for each subclass.
 */
using UnityEngine;

using Dranera.Unity.Common;
using Dranera.Unity.Common.Core;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.Common;

/// <summary>
/// A debug stand-in for one area of the server's communication; it has no behaviour of its own.
/// </summary>
public class EmulatorController : MonoBehaviour
{
}

public class  ArenaEmulator : EmulatorController
{

}
public class  ArmyEmulator : EmulatorController
{

}

public class  AuthorizationEmulator : EmulatorController
{

}
public class  BattlePreparationComponentEmulator : EmulatorController
{

}
public class  BattlesHistoryEmulator : EmulatorController
{

}
public class  CampaignComponentEmulator : EmulatorController
{

}
/// <summary>
/// Unity serializes these public fields, so they are set in the Inspector; no code here assigns
/// them. Two names differ from their types: soldierCreationEmulator is an ArmyEmulator and
/// updateSoldierEmulator is a SoldierComponentEmulator.
/// </summary>
public class  CommunicationEmulator : PersistentGenericSingleton<CommunicationEmulator>
{
	public AuthorizationEmulator authorizationEmulator;
	public ArmyEmulator soldierCreationEmulator;

	public SoldierComponentEmulator updateSoldierEmulator;
	public StartupEmulator startupEmulator;

	public ArenaEmulator arenaEmulator;
	public PlayerComponentEmulator playerComponentEmulator;
	public BattlesHistoryEmulator battlesHistoryEmulator;
	public ShopEmulator shopEmulator;
	public RecruitmentEmulator recruitmentEmulator;
	public MilitaryBaseEmulator militaryBaseEmulator;
	public BattlePreparationComponentEmulator battlePreparationEmulator;
	public CampaignComponentEmulator campaignComponentEmulator;
	public FarmComponentEmulator farmComponentEmulator;

}
public class  FarmComponentEmulator : EmulatorController
{
}

public class  MilitaryBaseEmulator : EmulatorController
{

}
public class  PlayerComponentEmulator : EmulatorController
{

}
public class  RecruitmentEmulator : EmulatorController
{

}
public class  ShopEmulator : EmulatorController
{

}
public class  SoldierComponentEmulator : EmulatorController
{

}
public class  StartupEmulator : EmulatorController
{

}
