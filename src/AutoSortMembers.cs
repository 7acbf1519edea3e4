/*
 * Rebuilds a team lineup automatically. AutoSortStart pools every member of either the
 * player-versus-player deck or the original team from GameData. When at least 12 are pooled, it
 * runs SelectPitcher, SelectFielder, SetSubMember and SetBattingOrder in that order, then saves.
 * The four steps share allMemberList as a shrinking pool: each re-sorts it, takes members from the
 * front and removes them, so later steps only see what earlier ones left. The starting pitcher is
 * kept in firstPitcher rather than the pitcher list and joins the eight fielders for the batting
 * order, so the stored fielder list holds nine.
 */
using System.Collections.Generic;
using System.Linq;

public class AutoSortMembers
{
	/// <summary>
	/// Working pool for the whole run; each selection step removes the members it places, so its
	/// contents depend on which steps have already run.
	/// </summary>
	List<MemberData> allMemberList;//全員リスとの取得
	/// <summary>
	/// Filled with eight fielders by SelectFielder in pick order; SetBattingOrder then appends
	/// firstPitcher and re-sorts it.
	/// </summary>
	List<MemberData> fielderMemberList;//ベスト９リストの取得
	/// <summary>
	/// Member with the highest pitcher total power; kept out of the stored pitcher list and batted
	/// with the fielders.
	/// </summary>
	MemberData firstPitcher;//先発、最速で取得
	/// <summary>
	/// 0 reads and writes the player-versus-player lists, and any other value the original-team
	/// lists.
	/// </summary>
	int teamType;
	
	//並び替え開始（編成画面で）
	public void AutoSortStart(int teamType)
	{
		// Stored so the selection steps write their results back to the same set of lists that is
		// read here.
		this.teamType = teamType;
		//対人戦用のデッキか
		if (teamType == 0)
		{
			// Only the fielder list goes through MemberDataDeepCopy; the pitcher and bench entries
			// are appended as they come from GameData.
			allMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
			for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.PitcherList.Count; i++)
			{
				allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.PitcherList[i]);
			}
			for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember1List.Count; i++)
			{
				allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember1List[i]);
			}
			for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.SubMember2List.Count; i++)
			{
				allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.SubMember2List[i]);
			}
			// Sorting by SerialId makes the starting order of the pool depend on SerialIds rather
			// than on the saved list order, which decides how ties in the power sorts fall.
			allMemberList=SortBySerialId(allMemberList);
		}
		//オリジナルチーム用
		else
		{	
			allMemberList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList);
			for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList.Count; i++)
			{
				allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList[i]);
			}
			for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List.Count; i++)
			{
				allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List[i]);
			}
			for (int i = 0; i < SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List.Count; i++)
			{
				allMemberList.Add(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List[i]);
			}
			allMemberList = SortBySerialId(allMemberList);
		}
		
		//正しくmembersが並んでいるか判定
		if(allMemberList.Count>=12)
		{
			// With fewer than 12 pooled members nothing is reselected. SelectPitcher and
			// SelectFielder index the pool directly for 1 + ConstValue.PITCHER_COUNT + 8 members.
			// The call order matters: each step works on what the previous one left in
			// allMemberList, and SetBattingOrder needs firstPitcher and fielderMemberList.
			SelectPitcher();
			SelectFielder();
			SetSubMember();
			SetBattingOrder();
		}
		// Save runs even when the guard skipped selection, and then no GameData list has been
		// reassigned.
		SingletonMonoBehaviour<GameData>.Instance.Save();
	}
	
	//serialIdで並び替え
	public List<MemberData> SortBySerialId(List<MemberData> list)
	{
		// Exchange sort into ascending SerialId: each later entry with a smaller SerialId is
		// swapped into slot i, and equal SerialIds are never swapped. Example: ids 5,2,3 become
		// 2,5,3 at i=0, then 2,3,5 at i=1.
		for (int i = 0; i < list.Count - 1; i++)
		{
			for (int j = i + 1; j < list.Count; j++)
			{
				if (list[j].SerialId < list[i].SerialId)
				{
					// The swapped pair is read from lists returned by MemberDataDeepCopy, called
					// twice per swap, not from list itself; list is modified in place and also
					// returned.
					MemberData a = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(list)[i];
					MemberData b = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(list)[j];
					list[i] = b;
					list[j] = a;
				}
			}
		}
		return list;
	}
	
	void SelectPitcher()
	{
		GameDataCalculate gdc = new GameDataCalculate();
		List<MemberData> pitcherList = new List<MemberData>();

		//並び替え
		//総合値で並べる
		for (int i = 0; i < allMemberList.Count - 1; i++)
		{
		    for (int j = i + 1; j < allMemberList.Count; j++)
		    {
				// Same exchange pattern as SortBySerialId but descending, so a later member with
				// higher getPitcherTotalPower moves forward and allMemberList[0] ends as the
				// strongest pitcher.
				if (gdc.getPitcherTotalPower(allMemberList[i]) < gdc.getPitcherTotalPower(allMemberList[j]))
		        {
					MemberData a = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[i];
					MemberData b = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[j];
        			allMemberList[i] = b;
        			allMemberList[j] = a;
				}
			}
		}
		//先発ピッチャー登録
		firstPitcher = allMemberList[0];
		// Position 0 is the value this class gives every pitcher, the starter included.
		firstPitcher.Position = 0;
		
		//残りからピッチャー登録
		allMemberList.Remove(allMemberList[0]);
		// The next ConstValue.PITCHER_COUNT members by pitcher power form the pitcher list; each
		// is taken from the front and removed, so the pool must still hold that many after the
		// starter is gone.
		for(int i=0;i<ConstValue.PITCHER_COUNT;i++)
		{
			pitcherList.Add(allMemberList[0]);
			pitcherList[i].Position = 0;
			//ここでpitcherList[0]を削除するとallMemberList.Count=0で例外エラー
			allMemberList.Remove(allMemberList[0]);
		}
		
		//GameData. に保存、この中からタイプ別に振り分けていく
		if (teamType == 0)
			SingletonMonoBehaviour<GameData>.Instance.PitcherList = pitcherList;
		else
			SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList = pitcherList;
	}
	
	//野手部分の並び替え
	void SelectFielder()
	{
		//serialIdで並べ替え知る必要がある。
		allMemberList =SortBySerialId(allMemberList);
		
		//結果を保存するリスト
		fielderMemberList = new List<MemberData>();
		
		// The SerialId sort above resets the order left by SelectPitcher's power sort; the pool is
		// then ranked by getFielderTotalPower, descending.
		GameDataCalculate gdc = new GameDataCalculate();
		
		//まず総合値で並べてみる
		//総合値で並べる
		for (int i = 0; i < allMemberList.Count - 1; i++)
		{
		    for (int j = i + 1; j < allMemberList.Count; j++)
		    {
				if (gdc.getFielderTotalPower(allMemberList[i]) < gdc.getFielderTotalPower(allMemberList[j]))
		        {
					MemberData a = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[i];
					MemberData b = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[j];
        			allMemberList[i] = b;
        			allMemberList[j] = a;
				}
			}
		}
		//ここで総合値の高いものを使っていく
		//総合値でトップ８の人を抜き出す
		List<MemberData> tempList = new List<MemberData>();
		// The eight strongest by fielder total power become the starters, and everyone else stays
		// in the pool for SetSubMember.
		for(int i=0;i<8;i++)
		{
			tempList.Add(allMemberList[0]);
			allMemberList.Remove(allMemberList[0]);
		}
		//これで総合値トップの８人がtempListに
		//この中から各ポジションで最高の人をベンチメンバー8人から抜いて行く
		for(int k=0;k<8;k++)
		{
			//一回検査対象をserialidで並び替える
			tempList = SortBySerialId(tempList);
			
			//並び替え
			for (int i = 0; i < tempList.Count - 1; i++)
			{
			    for (int j = i + 1; j < tempList.Count; j++)
			    {
					// Each round k ranks the remaining candidates by one StatusList entry and
					// places the leader. Rounds 4, 5 and 6 all read StatusList[19], so they take
					// the three best in that entry in turn: with values 60, 50 and 40, the first
					// gets Position 7, the second 6 and the third 8.
					int powerResultA = 0;
					int powerResultB = 0;
					switch(k)
					{
						case 0://セカンドの適正
							powerResultA =  tempList[i].StatusList[14];
							powerResultB = tempList[j].StatusList[14];
							break;
						case 1:
							powerResultA =  tempList[i].StatusList[17];
							powerResultB = tempList[j].StatusList[17];
							break;
						case 2:
							powerResultA =  tempList[i].StatusList[18];
							powerResultB = tempList[j].StatusList[18];
							break;
						case 3:
							powerResultA =  tempList[i].StatusList[16];
							powerResultB = tempList[j].StatusList[16];
							break;
						case 4:
							powerResultA =  tempList[i].StatusList[19];
							powerResultB = tempList[j].StatusList[19];
							break;
						case 5:
							powerResultA =  tempList[i].StatusList[19];
							powerResultB = tempList[j].StatusList[19];
							break;
						case 6:
							powerResultA =  tempList[i].StatusList[19];
							powerResultB = tempList[j].StatusList[19];
							break;
						case 7:
							powerResultA =  tempList[i].StatusList[15];
							powerResultB = tempList[j].StatusList[15];
							break;
					}
					
					// Only a strictly higher value swaps, so when candidates tie for the top
					// value, the one with the lowest SerialId (first after the SerialId sort) ends
					// at index 0.
					if (powerResultA < powerResultB)
			        {
						MemberData a = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(tempList)[i];
						MemberData b = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(tempList)[j];
	        			tempList[i] = b;
	        			tempList[j] = a;
					}
				}
			}
		
			//位置決め手、tempList[0]を持ってくる
			switch(k)
			{
				// Rounds map to positions as k0→4, k1→3, k2→5, k3→2, k4→7, k5→6, k6→8, k7→1. By
				// round 7 one candidate is left, so it gets Position 1 whatever its
				// StatusList[15].
				case 0:
					tempList[0].Position=4;
					break;
				case 1:
					tempList[0].Position=3;
					break;
				case 2:
					tempList[0].Position=5;
					break;
				case 3:
					tempList[0].Position=2;
					break;
				case 4:
				 	tempList[0].Position=7;
				 	break;
				case 5:
					tempList[0].Position=6;
					break;
				case 6:
					tempList[0].Position=8;
					break;
				case 7:
					tempList[0].Position=1;
					break;
			}
			
			//ここから実際に保存
			fielderMemberList.Add(tempList[0]);
			//自分を消す。
			tempList.Remove(tempList[0]);
		}
	}

	//ベンチメンバーの振り分け
	void SetSubMember()
	{
		// Works on what SelectPitcher and SelectFielder left, re-sorted by SerialId and then by
		// fielder total power descending, so the strongest leftovers fill the first bench group.
		allMemberList=SortBySerialId(allMemberList);
		//まず総合値で並べてみる
		//総合値で並べる
		GameDataCalculate gdc = new GameDataCalculate();
		for (int i = 0; i < allMemberList.Count - 1; i++)
		{
		    for (int j = i + 1; j < allMemberList.Count; j++)
		    {
				if (gdc.getFielderTotalPower(allMemberList[i]) < gdc.getFielderTotalPower(allMemberList[j]))
		        {
					MemberData a = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[i];
					MemberData b = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(allMemberList)[j];
        			allMemberList[i] = b;
        			allMemberList[j] = a;
				}
			}
		}
		
		//左、中、右控えとop1、ｏｐ2各２名の抜き出し
		List<MemberData> leftRightMidddleList = new List<MemberData>();
		// Up to ConstValue.SUB_COUNT members get Position 10; the Count check stops taking when
		// the pool runs out and leaves the list shorter. Since the pool only shrinks, no later
		// iteration indexes past the new list once it is empty.
		for (int i = 0; i < ConstValue.SUB_COUNT; i++)
		{
			if (0 < allMemberList.Count)
			{
				leftRightMidddleList.Add(allMemberList[0]);
				leftRightMidddleList[i].Position = 10;
				allMemberList.Remove(allMemberList[0]);
			}
		}
		if (teamType == 0)
			SingletonMonoBehaviour<GameData>.Instance.SubMember1List = leftRightMidddleList;
		else
			SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List = leftRightMidddleList;
			
		List<MemberData> oppList = new List<MemberData>();
		// The next members, up to ConstValue.BENCH_COUNT, get Position 11; anyone still in the
		// pool after this is written to none of the GameData lists.
		for (int i = 0; i < ConstValue.BENCH_COUNT; i++)
		{
			if (0 < allMemberList.Count)
			{
				oppList.Add(allMemberList[0]);
				oppList[i].Position = 11;
				allMemberList.Remove(allMemberList[0]);
			}
		}
		if (teamType == 0)
			SingletonMonoBehaviour<GameData>.Instance.SubMember2List = oppList;
		else
			SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember2List = oppList;
	
	}
	
	//打順を決める
	void SetBattingOrder()
	{	
		// Adding the starter makes nine batters, which the three picks below use exactly: 3, then
		// 2, then 4 members.
		fielderMemberList.Add(firstPitcher);
		//加えたら一回ソート
		fielderMemberList = SortBySerialId(fielderMemberList);
		
		//deepコピー履生成
		List<MemberData> MiddleCopyList=SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(fielderMemberList);
		GameDataCalculate gdc = new GameDataCalculate();
		//DBの方で打順の部分を修正助区顔にする
		foreach(MemberData member in MiddleCopyList)
		{
			// StatusList[0] and [1] of each copied batter are passed through CalculateAptitude
			// with the DbData member's MiddleGroup. The copies are then ranked by StatusList[0] +
			// 3 × StatusList[1]; for example, 50 and 60 score 50 + 180 = 230.
			member.StatusList[0] = gdc.CalculateAptitude(member.StatusList[0],SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId).MiddleGroup);
			member.StatusList[1] = gdc.CalculateAptitude(member.StatusList[1],SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId).MiddleGroup);
		}
		//一回並び替え
		for (int i = 0; i < MiddleCopyList.Count - 1; i++)
		{
		    for (int j = i + 1; j < MiddleCopyList.Count; j++)
		    {
		    	int aPow = MiddleCopyList[i].StatusList[0]+MiddleCopyList[i].StatusList[1]*3;
		        int bPow = MiddleCopyList[j].StatusList[0]+MiddleCopyList[j].StatusList[1]*3;
		        if (aPow < bPow )
		        {
		        	MemberData a = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(MiddleCopyList)[i];
					MemberData b = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(MiddleCopyList)[j];
        			MiddleCopyList[i] = b;
        			MiddleCopyList[j] = a;
		        }
			}
		}
		//これで打撃順的にポテンシャルの高い選手が並んでいる
		
		Dictionary<int,MemberData> BattingOrderList = new Dictionary<int,MemberData>();
		List<int> chekcList = new List<int>();
		// The three highest middle scores take slots 4, 3 and 5 in that order, and their SerialIds
		// go into chekcList so the later groups exclude them.
		BattingOrderList.Add(4,MiddleCopyList[0]);//４番
		chekcList.Add(MiddleCopyList[0].SerialId);
		
		BattingOrderList.Add(3,MiddleCopyList[1]);//３番
		chekcList.Add(MiddleCopyList[1].SerialId);
		
		BattingOrderList.Add(5,MiddleCopyList[2]);//５番
		chekcList.Add(MiddleCopyList[2].SerialId);
		
		//1-2番で２人決める
		List<MemberData> TopCopyList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(fielderMemberList);
		//check済みの人はリストから消しておく
		foreach(int id in chekcList)
		{
			// Removes the three chosen batters from a fresh copy of fielderMemberList by SerialId,
			// leaving six.
			for(int i=0;i<TopCopyList.Count;i++)
			{
				if(id==TopCopyList[i].SerialId){
					TopCopyList.Remove(TopCopyList[i]);
				}
			}
		}
		foreach(MemberData member in TopCopyList)
		{
			// Same scoring as the middle group, but the stats are adjusted with TopGroup.
			member.StatusList[0] = gdc.CalculateAptitude(member.StatusList[0],SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId).TopGroup);
			member.StatusList[1] = gdc.CalculateAptitude(member.StatusList[1],SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId).TopGroup);
		}
		//一回並び替え
		for (int i = 0; i < TopCopyList.Count - 1; i++)
		{
		    for (int j = i + 1; j < TopCopyList.Count; j++)
		    {
		    	int aPow = TopCopyList[i].StatusList[0]+TopCopyList[i].StatusList[1]*3;
		        int bPow = TopCopyList[j].StatusList[0]+TopCopyList[j].StatusList[1]*3;
		        if (aPow < bPow )
		        {
		        	MemberData a = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(TopCopyList)[i];
					MemberData b = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(TopCopyList)[j];
        			TopCopyList[i] = b;
        			TopCopyList[j] = a;
		        }
			}
		}
		
		// The top two by the TopGroup score become batting slots 1 and 2.
		for(int i=0;i<2;i++)
		{
			BattingOrderList.Add(i+1,TopCopyList[i]);
			chekcList.Add(TopCopyList[i].SerialId);
		}
		
		//6-9順で4人決める
		List<MemberData> LastCopyList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(fielderMemberList);
		// Excludes all five chosen so far, leaving exactly four for slots 6 to 9.
		foreach(int id in chekcList)
		{
			for(int i=0;i<LastCopyList.Count;i++)
			{
				if(id==LastCopyList[i].SerialId){
					LastCopyList.Remove(LastCopyList[i]);
				}
			}
		}
		
		foreach(MemberData member in LastCopyList)
		{
			// Same scoring again, adjusted with LastGroup.
			member.StatusList[0] = gdc.CalculateAptitude(member.StatusList[0],SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId).LastGroup);
			member.StatusList[1] = gdc.CalculateAptitude(member.StatusList[1],SingletonMonoBehaviour<DbData>.Instance.getMember(member.SerialId).LastGroup);
		}
		//一回並び替え
		for (int i = 0; i < LastCopyList.Count - 1; i++)
		{
		    for (int j = i + 1; j < LastCopyList.Count; j++)
		    {
		    	int aPow = LastCopyList[i].StatusList[0]+LastCopyList[i].StatusList[1]*3;
		        int bPow = LastCopyList[j].StatusList[0]+LastCopyList[j].StatusList[1]*3;
		        if (aPow < bPow )
		        {
		        	MemberData a = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(LastCopyList)[i];
					MemberData b = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(LastCopyList)[j];
        			LastCopyList[i] = b;
        			LastCopyList[j] = a;
		        }
			}
		}
		
		// Dictionary.Add throws on a repeated key, so here each of slots 1 to 9 is filled once.
		for(int i=0;i<4;i++)
		{
			BattingOrderList.Add(i+6,LastCopyList[i]);
			chekcList.Add(LastCopyList[i].SerialId);
		}
		
		//並び替え
		List<MemberData> OrderedFielderList = new List<MemberData>();
		// Walks slots 1 to 9 and adds the fielderMemberList entry whose SerialId matches each
		// slot. The stored list is in batting order but holds those entries, not the copies whose
		// StatusList values were adjusted.
		for(int i=1;i<BattingOrderList.Count+1;i++)
		{
			foreach(MemberData d in fielderMemberList )
			{
				if(d.SerialId==BattingOrderList[i].SerialId){
					OrderedFielderList.Add(d);
				}
			}
		}
		
		
		// Replaces the whole fielder list for the team chosen by teamType.
		if (teamType == 0)
			SingletonMonoBehaviour<GameData>.Instance.FielderList = OrderedFielderList;
		else
			SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList = OrderedFielderList;
	}
}
