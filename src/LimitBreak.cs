/*
 * Recomputes a member's base stats from its limit-break flags. Each of 13 stats owns four
 * consecutive flags in LimitterStatusList: stat s uses flags 4s to 4s+3. A first pass finds each
 * stat's stage, which is the position of the first unset flag in its group, or 3 when all four are
 * set. A second pass runs for each stat that IsCanUseSeasoning allows: it copies the MemberEntity
 * value for that stage into StatusList[s] and sets flag 4s+stage. The MemberData passed in is
 * changed in place and returned.
 */
using System.Collections.Generic;

public class LimitBreak
{
	public LimitBreak()
	{
        // コンストラクタ
	}

    // 限界突破の段階に応じて基礎能力を設定する
    public MemberData CompulsoryExpExchange(MemberData updateMember)
	{
        // Database row for the member's SerialId; it supplies the per-stage values Meet1 through
        // Shoot4. LimitterStatusList must hold at least 52 flags and StatusList at least 13
        // values.
        MemberEntity memberEntity = SingletonMonoBehaviour<DbData>.Instance.getMember(updateMember.SerialId);

		//作業用List[基礎能力]=経験点;
		List<int> brokenStageCounts = new List<int>();
		// One entry per stat, prefilled with -1. The scan below writes a value for every group,
		// and a -1 would match no case and leave that stat untouched.
		for (int i = 0; i < 13; i++)
		{
			brokenStageCounts.Add(-1);
		}

		// Number of consecutive set flags seen so far in the current group. It is reset each time
		// a group's stage is written.
		int baseCounter = 0;
		// Scans the flags in group order, where i / 4 is the stat and i % 4 the stage within it.
		// The loop variable is advanced inside the body to skip the rest of a group.
		for (int i = 0; i < 52; i++)
		{
			//レベル未突破ならば、その段階を記録して次の基礎能力へ
			if (updateMember.LimitterStatusList[i] == false)
			{
				// First unset flag in a group: the count of set flags before it is the stage.
				// Example: flags 4..7 = T,F,T,T gives baseCounter 1 at i = 5, so entry 1 becomes 1
				// and the later set flags are not looked at.
				brokenStageCounts[i / 4] = baseCounter;
				baseCounter = 0;

				// Moves i to the group's last index so that the loop's i++ starts the next stat.
				// Example: i = 5 becomes 7 and then 8; i = 4 becomes 7 as well.
				if (i % 4 != 3)
				{
					i += (3 - i % 4);
				}
			}
			// レベル3まで限界突破したら次の基礎能力へ
			else if (i % 4 == 3)
			{
				// Reached only at a group's last index when all four flags are set, because any
				// earlier unset flag would already have skipped the group. The stage is therefore
				// capped at 3.
				brokenStageCounts[i / 4] = 3;
				baseCounter = 0;

				if (i % 4 != 3)
				{
					i += (3 - i % 4);
				}
			}
			//レベルがあるならば、baseCounter++;
			else
			{
				// A set flag before the group's last index is counted, and the scan moves on to
				// the next stage.
				baseCounter++;
			}
		}

		//基礎能力の値を変更
		for (int status = 0; status < 13; status++)
		{
            // Each case ties a stat index to its StatusType and its four database columns. A stat
            // is rewritten only when IsCanUseSeasoning returns true for it; otherwise its
            // StatusList value and flags stay as they were.
            switch (status)
            {
                case 0:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Meet))
                    {
                        // Meet, stat 0, flags 0..3. Stage k loads Meet(k+1) and sets flag k, so
                        // the first unset flag becomes set. When the stage is 3 because all flags
                        // were already set, Meet4 is reloaded and flag 3 stays set.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                // Stage 0 means the group's first flag was unset, so the
                                // first-stage value is used and flag 0 is turned on.
                                updateMember.StatusList[status] = memberEntity.Meet1;
                                updateMember.LimitterStatusList[0] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Meet2;
                                updateMember.LimitterStatusList[1] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Meet3;
                                updateMember.LimitterStatusList[2] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Meet4;
                                updateMember.LimitterStatusList[3] = true;
                                break;
                        }
                    }
                    break;
                case 1:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Power))
                    {
                        // Power, stat 1, flags 4..7. Stage k loads Power(k+1) and sets flag 4+k;
                        // for example, stage 2 gives Power3 and sets flag 6.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Power1;
                                updateMember.LimitterStatusList[4] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Power2;
                                updateMember.LimitterStatusList[5] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Power3;
                                updateMember.LimitterStatusList[6] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Power4;
                                updateMember.LimitterStatusList[7] = true;
                                break;
                        }
                    }
                    break;
                case 2:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Run))
                    {
                        // Run, stat 2, flags 8..11. Stage 0 gives Run1 and flag 8, and stage 3
                        // gives Run4 and flag 11.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Run1;
                                updateMember.LimitterStatusList[8] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Run2;
                                updateMember.LimitterStatusList[9] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Run3;
                                updateMember.LimitterStatusList[10] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Run4;
                                updateMember.LimitterStatusList[11] = true;
                                break;
                        }
                    }
                    break;
                case 3:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Throw))
                    {
                        // Throw, stat 3, flags 12..15. Stage k loads Throw(k+1) and sets flag
                        // 12+k.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Throw1;
                                updateMember.LimitterStatusList[12] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Throw2;
                                updateMember.LimitterStatusList[13] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Throw3;
                                updateMember.LimitterStatusList[14] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Throw4;
                                updateMember.LimitterStatusList[15] = true;
                                break;
                        }
                    }
                    break;
                case 4:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Defensive))
                    {
                        // Defensive, stat 4, flags 16..19. For example, stage 1 loads Defensive2
                        // and sets flag 17.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Defensive1;
                                updateMember.LimitterStatusList[16] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Defensive2;
                                updateMember.LimitterStatusList[17] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Defensive3;
                                updateMember.LimitterStatusList[18] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Defensive4;
                                updateMember.LimitterStatusList[19] = true;
                                break;
                        }
                    }
                    break;
                case 5:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Speed))
                    {
                        // Speed, stat 5, flags 20..23. Stage k loads Speed(k+1) and sets flag
                        // 20+k.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Speed1;
                                updateMember.LimitterStatusList[20] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Speed2;
                                updateMember.LimitterStatusList[21] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Speed3;
                                updateMember.LimitterStatusList[22] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Speed4;
                                updateMember.LimitterStatusList[23] = true;
                                break;
                        }
                    }
                    break;
                case 6:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Control))
                    {
                        // Control, stat 6, flags 24..27. For example, stage 2 loads Control3 and
                        // sets flag 26.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Control1;
                                updateMember.LimitterStatusList[24] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Control2;
                                updateMember.LimitterStatusList[25] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Control3;
                                updateMember.LimitterStatusList[26] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Control4;
                                updateMember.LimitterStatusList[27] = true;
                                break;
                        }
                    }
                    break;
                case 7:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Stamina))
                    {
                        // Stamina, stat 7, flags 28..31. Stage k loads Stamina(k+1) and sets flag
                        // 28+k.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Stamina1;
                                updateMember.LimitterStatusList[28] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Stamina2;
                                updateMember.LimitterStatusList[29] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Stamina3;
                                updateMember.LimitterStatusList[30] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Stamina4;
                                updateMember.LimitterStatusList[31] = true;
                                break;
                        }
                    }
                    break;
                case 8:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Slider))
                    {
                        // Slider, stat 8, flags 32..35. For example, stage 0 loads Slider1 and
                        // sets flag 32.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Slider1;
                                updateMember.LimitterStatusList[32] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Slider2;
                                updateMember.LimitterStatusList[33] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Slider3;
                                updateMember.LimitterStatusList[34] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Slider4;
                                updateMember.LimitterStatusList[35] = true;
                                break;
                        }

                    }
                    break;
                case 9:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Curve))
                    {
                        // Curve, stat 9, flags 36..39. Stage k loads Curve(k+1) and sets flag
                        // 36+k.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Curve1;
                                updateMember.LimitterStatusList[36] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Curve2;
                                updateMember.LimitterStatusList[37] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Curve3;
                                updateMember.LimitterStatusList[38] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Curve4;
                                updateMember.LimitterStatusList[39] = true;
                                break;
                        }
                    }
                    break;
                case 10:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Fork))
                    {
                        // Fork, stat 10, flags 40..43. For example, stage 3 reloads Fork4 and
                        // keeps flag 43 set.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Fork1;
                                updateMember.LimitterStatusList[40] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Fork2;
                                updateMember.LimitterStatusList[41] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Fork3;
                                updateMember.LimitterStatusList[42] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Fork4;
                                updateMember.LimitterStatusList[43] = true;
                                break;
                        }
                    }
                    break;
                case 11:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Sinker))
                    {
                        // Sinker, stat 11, flags 44..47. Stage k loads Sinker(k+1) and sets flag
                        // 44+k.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Sinker1;
                                updateMember.LimitterStatusList[44] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Sinker2;
                                updateMember.LimitterStatusList[45] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Sinker3;
                                updateMember.LimitterStatusList[46] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Sinker4;
                                updateMember.LimitterStatusList[47] = true;
                                break;
                        }
                    }
                    break;
                case 12:
                    if (updateMember.IsCanUseSeasoning(MemberEntity.StatusType.Shoot))
                    {
                        // Shoot, stat 12, flags 48..51, the last group. For example, flags 48..51
                        // = T,T,F,F gives stage 2, which loads Shoot3 and sets flag 50.
                        switch (brokenStageCounts[status])
                        {
                            case 0:
                                updateMember.StatusList[status] = memberEntity.Shoot1;
                                updateMember.LimitterStatusList[48] = true;
                                break;
                            case 1:
                                updateMember.StatusList[status] = memberEntity.Shoot2;
                                updateMember.LimitterStatusList[49] = true;
                                break;
                            case 2:
                                updateMember.StatusList[status] = memberEntity.Shoot3;
                                updateMember.LimitterStatusList[50] = true;
                                break;
                            case 3:
                                updateMember.StatusList[status] = memberEntity.Shoot4;
                                updateMember.LimitterStatusList[51] = true;
                                break;
                        }
                    }
                    break;
            }
        }

		// This is the same object that was passed in, so a caller still holding the argument
		// already sees the new stats and flags.
		return updateMember;
	}


}
