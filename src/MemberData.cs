/*
 * Holds one member's runtime stats: a 20-slot StatusList of ints and a 52-slot LimitterStatusList
 * of tier flags. Constructors fill these from a MemberEntity at a chosen limit level, from an
 * EnemyEntity, or by copying another MemberData. Each of the three query methods looks up the
 * member's MemberEntity through DbData by SerialId. It then finds, for the given stat, the lowest
 * tier whose flag is still false and asks the entity for that tier's limits. IsCanLimitBreake also
 * compares the current stat value and GameData points, while GetLimitStatusValue returns a limit
 * value rather than a yes or no.
 */
using System.Collections.Generic;
using UnityEngine;

public class MemberData
{
	/// <summary>
	/// Leaves both lists empty, so indexing either one throws ArgumentOutOfRangeException until a
	/// caller adds entries or assigns new lists. SerialId, Position, Grade and Rot stay 0.
	/// </summary>
	public MemberData()
	{
		StatusList = new List<int>();
		LimitterStatusList = new List<bool>();
	}

	/// <summary>
	/// Takes stat values from the member's columns for the given limitLevel. Position, Grade and
	/// Rot are not set and stay 0. Every LimitterStatusList flag starts false, so a freshly built
	/// member has no tier marked as passed.
	/// </summary>
	public MemberData(MemberEntity member, int limitLevel)
	{
		SerialId = member.SerialId;

		// Pre-sized to 20 zeros so the indexed assignments below do not throw, since List indexing
		// at or beyond Count raises an exception.
		StatusList = new List<int>();
		for (int i = 0; i < 20; i++)
		{
			StatusList.Add(0);
		}
		// 52 flags, all false, later indexed by MemberEntity.LimitterStatusType values cast to
		// int.
		LimitterStatusList = new List<bool>();
		for (int i = 0; i < 52; i++)
		{
			LimitterStatusList.Add(false);
		}

		// Levels 0 to 4 each copy their own numbered column set into slots 0 to 12. For example,
		// limitLevel 2 puts Meet2 in slot 0 and Shoot2 in slot 12. Any other level matches no case
		// and leaves those thirteen slots at 0.
		switch (limitLevel)
		{
			case 0:
				StatusList[0] = member.Meet0;
				StatusList[1] = member.Power0;
				StatusList[2] = member.Run0;
				StatusList[3] = member.Throw0;
				StatusList[4] = member.Defensive0;
				StatusList[5] = member.Speed0;
				StatusList[6] = member.Control0;
				StatusList[7] = member.Stamina0;
				StatusList[8] = member.Slider0;
				StatusList[9] = member.Curve0;
				StatusList[10] = member.Fork0;
				StatusList[11] = member.Sinker0;
				StatusList[12] = member.Shoot0;
				break;
			
			case 1:
				StatusList[0] = member.Meet1;
				StatusList[1] = member.Power1;
				StatusList[2] = member.Run1;
				StatusList[3] = member.Throw1;
				StatusList[4] = member.Defensive1;
				StatusList[5] = member.Speed1;
				StatusList[6] = member.Control1;
				StatusList[7] = member.Stamina1;
				StatusList[8] = member.Slider1;
				StatusList[9] = member.Curve1;
				StatusList[10] = member.Fork1;
				StatusList[11] = member.Sinker1;
				StatusList[12] = member.Shoot1;
				break;
			
			case 2:
				StatusList[0] = member.Meet2;
				StatusList[1] = member.Power2;
				StatusList[2] = member.Run2;
				StatusList[3] = member.Throw2;
				StatusList[4] = member.Defensive2;
				StatusList[5] = member.Speed2;
				StatusList[6] = member.Control2;
				StatusList[7] = member.Stamina2;
				StatusList[8] = member.Slider2;
				StatusList[9] = member.Curve2;
				StatusList[10] = member.Fork2;
				StatusList[11] = member.Sinker2;
				StatusList[12] = member.Shoot2;
				break;
			
			case 3:
				StatusList[0] = member.Meet3;
				StatusList[1] = member.Power3;
				StatusList[2] = member.Run3;
				StatusList[3] = member.Throw3;
				StatusList[4] = member.Defensive3;
				StatusList[5] = member.Speed3;
				StatusList[6] = member.Control3;
				StatusList[7] = member.Stamina3;
				StatusList[8] = member.Slider3;
				StatusList[9] = member.Curve3;
				StatusList[10] = member.Fork3;
				StatusList[11] = member.Sinker3;
				StatusList[12] = member.Shoot3;
				break;

			case 4:
				StatusList[0] = member.Meet4;
				StatusList[1] = member.Power4;
				StatusList[2] = member.Run4;
				StatusList[3] = member.Throw4;
				StatusList[4] = member.Defensive4;
				StatusList[5] = member.Speed4;
				StatusList[6] = member.Control4;
				StatusList[7] = member.Stamina4;
				StatusList[8] = member.Slider4;
				StatusList[9] = member.Curve4;
				StatusList[10] = member.Fork4;
				StatusList[11] = member.Sinker4;
				StatusList[12] = member.Shoot4;
				break;
		}

		// Slots 13 to 19 come from columns with no level suffix, so they hold the same values
		// whatever limitLevel is passed.
		StatusList[13] = member.Pitcher;
		StatusList[14] = member.Catcher;
		StatusList[15] = member.First;
		StatusList[16] = member.Second;
		StatusList[17] = member.Third;
		StatusList[18] = member.Short;
		StatusList[19] = member.Outfielder;
	}

	/// <summary>
	/// Builds from an enemy row, which has one value per stat rather than one per level. Position
	/// and Grade come from the row, Rot stays 0, and all limit flags start false.
	/// </summary>
	public MemberData(EnemyEntity enemy)
	{
		SerialId = enemy.SerialId;
		Position = enemy.Position;
		Grade = enemy.Grade;
		
		// Uses the same 20 and 52 sizes as the MemberEntity constructor. The copy constructor
		// copies whatever lengths it finds, so the index layout stays the same across copies.
		StatusList = new List<int>();
		for (int i = 0; i < 20; i++)
		{
			StatusList.Add(0);
		}
		LimitterStatusList = new List<bool>();
		for (int i = 0; i < 52; i++)
		{
			LimitterStatusList.Add(false);
		}

		// Filling slots 13 to 19 before 0 to 12 does not change the result, since each slot is
		// written exactly once.
		StatusList[13] = enemy.Pitcher;
		StatusList[14] = enemy.Catcher;
		StatusList[15] = enemy.First;
		StatusList[16] = enemy.Second;
		StatusList[17] = enemy.Third;
		StatusList[18] = enemy.Short;
		StatusList[19] = enemy.Outfielder;

		StatusList[0] = enemy.Meet;
		StatusList[1] = enemy.Power;
		StatusList[2] = enemy.Run;
		StatusList[3] = enemy.Throw;
		StatusList[4] = enemy.Defensive;
		StatusList[5] = enemy.Speed;
		StatusList[6] = enemy.Control;
		StatusList[7] = enemy.Stamina;
		StatusList[8] = enemy.Slider;
		StatusList[9] = enemy.Curve;
		StatusList[10] = enemy.Fork;
		StatusList[11] = enemy.Sinker;
		StatusList[12] = enemy.Shoot;
	}
	
	/// <summary>
	/// Copies the fields and rebuilds both lists element by element, so the copy's lists are
	/// separate objects. Changing a status or flag in one does not touch the other, and because int
	/// and bool are value types the copy is complete. Throws NullReferenceException if master or
	/// either of its lists is null.
	/// </summary>
	public MemberData(MemberData master)
	{
		SerialId = master.SerialId;
		Position = master.Position;
		Grade = master.Grade;
		Rot = master.Rot;
		
		StatusList = new List<int>();
		// foreach keeps the element order, so each slot index means the same thing in the copy as
		// in master.
		foreach (int status in master.StatusList)
		{
			StatusList.Add(status);
		}
		LimitterStatusList = new List<bool>();
		foreach (bool limit in master.LimitterStatusList)
		{
			LimitterStatusList.Add(limit);
		}
	}

	// Properties ------------------------------
	public int SerialId { get; set; }
	/// <summary>
	/// Position and Grade are set by the enemy and copy constructors and stay 0 after the
	/// MemberEntity constructor.
	/// </summary>
	public int Position { get; set; }
	public int Grade { get; set; }
	/// <summary>
	/// Slots 0 to 12 hold the stats Meet, Power, Run, Throw, Defensive, Speed, Control, Stamina,
	/// Slider, Curve, Fork, Sinker and Shoot in that order, and slots 13 to 19 hold Pitcher through
	/// Outfielder. IsCanLimitBreake reads StatusList[(int) type], so it expects each StatusType's
	/// int value to equal its slot here.
	/// </summary>
	public List<int> StatusList { get; set; }
	/// <summary>
	/// A true flag marks a tier as passed. The query methods treat the first false flag among a
	/// stat's tiers 0 to 3 as the stat's current tier.
	/// </summary>
	public List<bool> LimitterStatusList { get; set; }
	/// <summary>
	/// Among the constructors, only the copy constructor sets Rot.
	/// </summary>
	public int Rot { get; set; }

	// Status解放可否
	public bool IsCanLimitBreake(MemberEntity.StatusType type)
	{
		// Master row for this member's SerialId. Its NextNextLimit and NextLimit supply the limit
		// values for the tier chosen below.
		MemberEntity memberEntity = DbData.Instance.getMember(SerialId);
		// Both locals stay -1 when every tier flag for the stat is set or when the type has no
		// case below. Those -1 values are then passed unchanged to NextNextLimit, NextLimit and
		// the point check.
		int limitLevel = -1;
		int point = -1;

		// Each case walks the stat's flags from tier 0 upward and stops at the first false one,
		// taking that tier and its own LimitBreakPoint cost. Example: Meet0 and Meet1 true with
		// Meet2 false gives limitLevel 2 and cost LimitBreakPoint_Meet2.
		switch (type)
		{
			case MemberEntity.StatusType.Meet:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Meet0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Meet0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Meet1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Meet1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Meet2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Meet2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Meet3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Meet3;
				}
				// If all four Meet flags are set, no branch runs, and limitLevel and point keep
				// their -1 starting values.
				break;
			
			// Same order for Power: with no Power flags set, tier 0 and LimitBreakPoint_Power0 are
			// chosen.
			case MemberEntity.StatusType.Power:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Power0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Power0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Power1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Power1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Power2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Power2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Power3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Power3;
				}
				break;

			// Example: Run0 through Run2 set and Run3 clear gives tier 3 with cost
			// LimitBreakPoint_Run3.
			case MemberEntity.StatusType.Run:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Run0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Run0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Run1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Run1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Run2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Run2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Run3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Run3;
				}
				break;
			
			case MemberEntity.StatusType.Throw:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Throw0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Throw0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Throw1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Throw1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Throw2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Throw2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Throw3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Throw3;
				}
				break;

			// Defensive reads flags named Defensive but costs named Defense. Each tier still pairs
			// with the cost of the same number.
			case MemberEntity.StatusType.Defensive:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Defensive0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Defense0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Defensive1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Defense1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Defensive2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Defense2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Defensive3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Defense3;
				}
				break;

			case MemberEntity.StatusType.Speed:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Speed0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Speed0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Speed1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Speed1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Speed2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Speed2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Speed3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Speed3;
				}
				break;
			
			case MemberEntity.StatusType.Control:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Control0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Control0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Control1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Control1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Control2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Control2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Control3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Control3;
				}
				break;
			
			case MemberEntity.StatusType.Stamina:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Stamina0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Stamina0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Stamina1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Stamina1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Stamina2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Stamina2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Stamina3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Stamina3;
				}
				break;
			
			// Slider through Shoot use the same four-tier walk and per-tier costs as the stats
			// above.
			case MemberEntity.StatusType.Slider:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Slider0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Slider0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Slider1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Slider1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Slider2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Slider2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Slider3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Slider3;
				}
				break;
			
			case MemberEntity.StatusType.Curve:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Curve0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Curve0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Curve1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Curve1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Curve2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Curve2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Curve3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Curve3;
				}
				break;
			
			case MemberEntity.StatusType.Fork:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Fork0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Fork0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Fork1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Fork1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Fork2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Fork2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Fork3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Fork3;
				}
				break;
			
			case MemberEntity.StatusType.Sinker:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Sinker0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Sinker0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Sinker1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Sinker1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Sinker2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Sinker2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Sinker3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Sinker3;
				}
				break;
			
			// Shoot is the last case. A StatusType outside these thirteen cases leaves both locals
			// at -1.
			case MemberEntity.StatusType.Shoot:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Shoot0] == false)
				{
					limitLevel = 0;
					point = ConstValue.LimitBreakPoint_Shoot0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Shoot1] == false)
				{
					limitLevel = 1;
					point = ConstValue.LimitBreakPoint_Shoot1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Shoot2] == false)
				{
					limitLevel = 2;
					point = ConstValue.LimitBreakPoint_Shoot2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Shoot3] == false)
				{
					limitLevel = 3;
					point = ConstValue.LimitBreakPoint_Shoot3;
				}
				break;
		}
		
		// All three conditions must hold, checked left to right and stopping at the first false
		// one. The entity must report a nonzero NextNextLimit for this tier, the current stat
		// value must equal the tier's NextLimit, and GameData.Instance.Point must be at least the
		// cost. Example: Point 500 with cost 300 leaves 200, which passes, while Point 200 leaves
		// -100, which fails.
		if (memberEntity.NextNextLimit(type, limitLevel) != 0 && memberEntity.NextLimit(type, limitLevel) == StatusList[(int) type] && 0 <= GameData.Instance.Point - point) {
			return true;
		}

		return false;
	}
	
	// シーズニング解放可否
	public bool IsCanUseSeasoning(MemberEntity.StatusType type)
	{
		// Uses the same first-unset-tier walk as IsCanLimitBreake but reads no cost, stat value or
		// points. Its result therefore equals the first of that method's three conditions on its
		// own.
		MemberEntity memberEntity = DbData.Instance.getMember(SerialId);
		// Stays -1 when all four flags of the stat are set or the type has no case, and -1 is then
		// passed to NextNextLimit as it is.
		int limitLevel = -1;
		
		// Example: Control0 set with Control1 clear picks tier 1. With no Control flags set, tier
		// 0 is picked.
		switch (type)
		{
			case MemberEntity.StatusType.Meet:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Meet0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Meet1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Meet2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Meet3] == false)
				{
					limitLevel = 3;
				}
				// With Meet0 to Meet3 all true, none of the branches assigns, so limitLevel stays
				// -1.
				break;
			
			case MemberEntity.StatusType.Power:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Power0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Power1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Power2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Power3] == false)
				{
					limitLevel = 3;
				}
				break;

			case MemberEntity.StatusType.Run:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Run0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Run1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Run2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Run3] == false)
				{
					limitLevel = 3;
				}
				break;
			
			case MemberEntity.StatusType.Throw:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Throw0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Throw1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Throw2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Throw3] == false)
				{
					limitLevel = 3;
				}
				break;

			case MemberEntity.StatusType.Defensive:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Defensive0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Defensive1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Defensive2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Defensive3] == false)
				{
					limitLevel = 3;
				}
				break;

			case MemberEntity.StatusType.Speed:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Speed0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Speed1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Speed2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Speed3] == false)
				{
					limitLevel = 3;
				}
				break;
			
			case MemberEntity.StatusType.Control:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Control0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Control1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Control2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Control3] == false)
				{
					limitLevel = 3;
				}
				break;
			
			case MemberEntity.StatusType.Stamina:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Stamina0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Stamina1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Stamina2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Stamina3] == false)
				{
					limitLevel = 3;
				}
				break;
			
			// The Slider through Shoot cases match the ones in IsCanLimitBreake, tier for tier.
			case MemberEntity.StatusType.Slider:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Slider0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Slider1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Slider2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Slider3] == false)
				{
					limitLevel = 3;
				}
				break;
			
			case MemberEntity.StatusType.Curve:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Curve0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Curve1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Curve2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Curve3] == false)
				{
					limitLevel = 3;
				}
				break;
			
			case MemberEntity.StatusType.Fork:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Fork0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Fork1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Fork2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Fork3] == false)
				{
					limitLevel = 3;
				}
				break;
			
			case MemberEntity.StatusType.Sinker:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Sinker0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Sinker1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Sinker2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Sinker3] == false)
				{
					limitLevel = 3;
				}
				break;
			
			case MemberEntity.StatusType.Shoot:
				if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Shoot0] == false)
				{
					limitLevel = 0;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Shoot1] == false)
				{
					limitLevel = 1;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Shoot2] == false)
				{
					limitLevel = 2;
				}
				else if (LimitterStatusList[(int) MemberEntity.LimitterStatusType.Shoot3] == false)
				{
					limitLevel = 3;
				}
				break;
		}
		
		// True exactly when NextNextLimit for the chosen tier is nonzero. The result does not
		// depend on StatusList or on GameData.
		if (memberEntity.NextNextLimit(type, limitLevel) != 0)
		{
			return true;
		}

		return false;
	}

    /// <summary>
    /// Returns a limit value for the stat's current tier: limitType 0 asks PreviousLimit, and any
    /// other value asks NextLimit. Unlike the two methods above, a stat with all four flags set
    /// gets tier 4 instead of keeping -1.
    /// </summary>
    public int GetLimitStatusValue(MemberEntity.StatusType type, int limitType)
    {
         MemberEntity memberEntity = DbData.Instance.getMember(SerialId);
        // After the switch, -1 remains only for a type with no case below.
        int limitLevel = -1;
		
        // Example: Speed0 to Speed3 all true fall through to the else branch and give tier 4,
        // while Speed0 true with Speed1 false gives tier 1.
        switch (type)
        {
            case MemberEntity.StatusType.Meet:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Meet0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Meet1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Meet2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Meet3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    // Tier 4 is reached only when every Meet flag from tier 0 to tier 3 is set.
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Power:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Power0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Power1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Power2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Power3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Run:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Run0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Run1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Run2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Run3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Throw:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Throw0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Throw1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Throw2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Throw3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Defensive:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Defensive0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Defensive1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Defensive2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Defensive3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Speed:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Speed0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Speed1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Speed2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Speed3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Control:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Control0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Control1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Control2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Control3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Stamina:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Stamina0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Stamina1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Stamina2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Stamina3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            // The pitch stats Slider through Shoot also fall back to tier 4 once all four of their
            // flags are set.
            case MemberEntity.StatusType.Slider:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Slider0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Slider1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Slider2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Slider3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Curve:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Curve0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Curve1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Curve2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Curve3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Fork:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Fork0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Fork1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Fork2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Fork3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Sinker:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Sinker0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Sinker1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Sinker2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Sinker3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;

            case MemberEntity.StatusType.Shoot:
                if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Shoot0] == false)
                {
                    limitLevel = 0;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Shoot1] == false)
                {
                    limitLevel = 1;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Shoot2] == false)
                {
                    limitLevel = 2;
                }
                else if (LimitterStatusList[(int)MemberEntity.LimitterStatusType.Shoot3] == false)
                {
                    limitLevel = 3;
                }
                else
                {
                    limitLevel = 4;
                }
                break;
        }
		
        // Only 0 selects PreviousLimit, while 1, -1 or any other value goes to NextLimit. Example:
        // Curve at tier 2 with limitType 0 returns memberEntity.PreviousLimit(Curve, 2).
        if (limitType == 0)
        {
            return memberEntity.PreviousLimit(type, limitLevel);
        }
        return memberEntity.NextLimit(type, limitLevel);
    }
}
