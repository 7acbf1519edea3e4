/*
 * Draws a random default roster and writes it into the shared GameData singleton.
 * StartMemberDecision runs four stages in a fixed order. StarMemberDecision keeps one serial
 * variant per star member id, picks ConstValue.STAR_MEMBER_COUNT of them and records their ids in
 * a field. MemberDecision lists basic candidate ids without those stars, and MemberDecision3 draws
 * 17 of them. MemberDecision4 reads the star field, spreads the 17 over the fielder, pitcher and
 * sub groups with random grades, and stores one variant of every leftover id. AutoSortMembers then
 * runs over the result.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// デフォルト選手決定処理クラス
/// </summary>
public class DefaultMemberElection {

	// スター選手ID格納用
	private List<int> starMemberMemberIdList;
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public DefaultMemberElection(){
	}
	
	/// <summary>
	/// 選手決定
	/// </summary>
	public void StartMemberDecision(){

		//　スター選手選定
		List<MemberEntity> starMemberList = StarMemberDecision();

		//　基本選手選定
		List<int> memberMemberIdList = MemberDecision(starMemberList);

		// 成長系選手選定
		List<int> member_id_list2 = MemberDecision3(memberMemberIdList);

		// その他選手選定
		MemberDecision4(member_id_list2);

		// transfer_turnぴったりに配置されるようにソート
		AutoSortMembers sortMembers = new AutoSortMembers ();
		sortMembers.AutoSortStart (0);
	}
	
	/// <summary>
	/// スター選手決定
	/// </summary>
	private List<MemberEntity> StarMemberDecision(){

		// member_idが被らないように、スター選手候補を抽出
		string star_member_info_sql = "SELECT * FROM m_member WHERE star_member = " + 1 + " ORDER BY serial_id";
		// Rows come ordered by serial_id. The do-while reads index 0 before any count check, so it
		// expects the query to return at least one row.
		List<MemberEntity> star_member_list = SingletonMonoBehaviour<DbData>.Instance.getMemberList(star_member_info_sql);
		List<MemberEntity> wk_star_elect_member_list = new List<MemberEntity>();
		// Each pass takes the head row, collects every later row with the same MemberId, keeps one
		// of the group at random and drops the whole group. The loop therefore ends with one entry
		// per distinct star id. For example, rows A1, A2 and B1 give two passes: one keeps A1 or
		// A2, the other keeps B1.
		do{
			// んでそっから選ぶんよ
			MemberEntity memberEntity = star_member_list[0];
			List<MemberEntity> same_star_member_list = new List<MemberEntity>();
			same_star_member_list.Add(memberEntity);
			star_member_list.Remove(star_member_list[0]);
			// あと一回ループするよ
			foreach(MemberEntity sme in star_member_list){
				if(sme.MemberId == memberEntity.MemberId){
					same_star_member_list.Add(sme);
				}
			}
			wk_star_elect_member_list.Add(same_star_member_list[Random.Range(0, same_star_member_list.Count)]);
			// The head at index 0 was already removed above, so this loop stops before index 0 and
			// removes the other variants by value.
			for(int i = same_star_member_list.Count -1; 0 < i; i--){
				star_member_list.Remove(same_star_member_list[i]);
			}
		}
		while(0 < star_member_list.Count);
		// 最後に9人抽出
		List<MemberEntity> starMemberList = new List<MemberEntity>();
		// Unity's integer Random.Range excludes its upper bound, and each pick is removed, so the
		// chosen stars are distinct. This needs at least STAR_MEMBER_COUNT distinct star ids.
		for(int i=0;i<ConstValue.STAR_MEMBER_COUNT;i++){
			var rand = Random.Range(0, wk_star_elect_member_list.Count);
			starMemberList.Add(wk_star_elect_member_list[rand]);
			wk_star_elect_member_list.Remove(wk_star_elect_member_list[rand]);
		}
		// 念のためmemberIdをいれておく
		List<int> serial_id_list = new List<int>();
		// MemberDecision4 filters stars through this field, so StarMemberDecision must run before
		// it.
		starMemberMemberIdList = new List<int>();
		foreach(MemberEntity me in starMemberList){
			serial_id_list.Add(me.SerialId);
			starMemberMemberIdList.Add(me.MemberId);
		}
		// StarMemberのserialId格納(iPhone用)
		SingletonMonoBehaviour<GameData>.Instance.StarMemberList = serial_id_list;

		return starMemberList;
	}

	/// <summary>
	/// 基本選手決定
	/// </summary>
	private List<int> MemberDecision(List<MemberEntity> starMemberList){

		// member_idが被らないように、基本選手候補を抽出
		string member_info_sql = "SELECT DISTINCT member_id FROM m_member WHERE serial_id < 1001 AND unlock_turn BETWEEN 1 AND 20 ORDER BY member_id";
		// The query is DISTINCT, so each id appears once and a single Remove per star is enough.
		List<int> member_id_list = SingletonMonoBehaviour<DbData>.Instance.getDistinctMemberId(member_info_sql);
		// スター選手のmember_idと被ってたら消す
		foreach(MemberEntity se in starMemberList){
			if(member_id_list.Contains(se.MemberId)){
				member_id_list.Remove(se.MemberId);
			}
		}
		
		return member_id_list;
	}
	
	/// <summary>
	/// 基本選手決定
	/// </summary>
	private List<int> MemberDecision3(List<int> memberMemberIdList){
		// Draws 17 ids without replacement and removes each one from the caller's list, consuming
		// the argument. The list needs at least 17 ids.
		List<int> wkMemberIdList = new List<int>();
		
		// 重複しないように、17人選択
		for(int i=0;i<17;i++){
			int rand = Random.Range(0, memberMemberIdList.Count);
			wkMemberIdList.Add(memberMemberIdList[rand]);
			memberMemberIdList.Remove(memberMemberIdList[rand]);
		}
		
		return wkMemberIdList;
	}
	
	/// <summary>
	/// その他選手決定
	/// </summary>
	private void MemberDecision4(List<int> memberMemberIdList){

		// member_idが被らないように、基本選手候補を抽出
		string member_info_sql = "SELECT DISTINCT member_id FROM m_member WHERE serial_id < 1001 ORDER BY member_id";
		// This wider pool drops the unlock_turn filter. After the stars and the 17 drawn ids are
		// removed, the remaining ids are the leftovers stored in ChoseMemberList.
		List<int> candidacyMemberMemberIdList = SingletonMonoBehaviour<DbData>.Instance.getDistinctMemberId(member_info_sql);
		// スター選手を選択リストから削除
		foreach(int starMemberMemberId in starMemberMemberIdList){
			if(candidacyMemberMemberIdList.Contains(starMemberMemberId)){
				candidacyMemberMemberIdList.Remove(starMemberMemberId);
			}
		}
		// 基本17選手を選択リストから削除
		foreach(int memberMemberId in memberMemberIdList){
			if(candidacyMemberMemberIdList.Contains(memberMemberId)){
				candidacyMemberMemberIdList.Remove(memberMemberId);
			}
		}
		
		// 成長型選手のserialId取得(iPhone用)
		List<int> choseSerialIdList = new List<int>();
		// Each leftover id gets one serial variant chosen at random from DbData.MemberList.
		for(int i=0; i < candidacyMemberMemberIdList.Count; i++){
			// まだ条件に一致しない古い候補リスト（memberList）に格納されているその他候補選手の中から、一人選択
			List<MemberEntity> wkMemberList = new List<MemberEntity> ();
			foreach(MemberEntity me in SingletonMonoBehaviour<DbData>.Instance.MemberList) {
				if(me.MemberId == candidacyMemberMemberIdList[i]){
					wkMemberList.Add(me);
				}
			}
			int rand = Random.Range(0, wkMemberList.Count);
			choseSerialIdList.Add(wkMemberList[rand].SerialId);
		}
		// ChoseMemberのserialId格納(iPhone用)
		SingletonMonoBehaviour<GameData>.Instance.ChoseMemberList = choseSerialIdList;

		// まだ条件に一致しない古い候補リスト（memberList）に格納されているその他候補選手の中から、一人選択
		List<MemberEntity> candidacyMemberList = new List<MemberEntity> ();
		// The 17 drawn ids become concrete MemberEntity rows the same way, one random variant
		// each, forming the pool the three groups draw from.
		for(int i=0; i < memberMemberIdList.Count; i++){
			List<MemberEntity> wkMemberList = new List<MemberEntity> ();
			foreach(MemberEntity me in SingletonMonoBehaviour<DbData>.Instance.MemberList) {
				if(me.MemberId == memberMemberIdList[i]){
					wkMemberList.Add(me);
				}
			}
			int rand = Random.Range(0, wkMemberList.Count);
			candidacyMemberList.Add(wkMemberList[rand]);
		}

		// There are seventeen grade slots: eleven of grade 1, three of grade 2 and three of grade
		// 3. They are drawn without replacement alongside the members, so the three group sizes
		// together must not exceed 17.
		List<int> wkGradeList = new List<int>();
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(1);
		wkGradeList.Add(2);
		wkGradeList.Add(2);
		wkGradeList.Add(2);
		wkGradeList.Add(3);
		wkGradeList.Add(3);
		wkGradeList.Add(3);
		List<int> gradeList = wkGradeList;

		// playerDataのポジション、入団年の選択(野手・投手(主力・控えごと))
		for(int i=0; i < 3; i++){
			List<MemberData> wkDataList = new List<MemberData>();
			int maxCount = 0;
			switch(i){
			// 野手：主力
			case 0:
				maxCount = ConstValue.FIELDER_COUNT;
				break;
			// 投手：主力
			case 1:
				maxCount = ConstValue.PITCHER_COUNT;
				break;
			// 攻守兼サブ
			case 2:
				maxCount = ConstValue.SUB_COUNT;
				break;
			}
			for(int j=0; j < maxCount; j++){
				// 候補リストから、ランダムで一人選出
				int randMember = Random.Range(0, candidacyMemberList.Count);
				// 入団年度のリストから、ランダムで1年生、2年生、3年生のいずれか選出
				int randGrade = Random.Range(0, gradeList.Count);
				// Grade 3 gives Kakusei 1 and grades 1 and 2 give 0. On the first pick, for
				// example, a grade-3 slot comes up 3 times in 17 and triggers one
				// CompulsoryExpExchange call.
				int Kakusei = 0;
				switch(gradeList[randGrade]){
				case 1:
					Kakusei = 0;
					break;
				case 2:
					Kakusei = 0;
					break;
				case 3:
					Kakusei = 1;
					break;
				}
				wkDataList.Add(new MemberData(candidacyMemberList[randMember], Kakusei));
				wkDataList[wkDataList.Count-1].Grade = gradeList[randGrade];
				var limitBreak = new LimitBreak ();
				for(int k=0; k < Kakusei; k++){
					limitBreak.CompulsoryExpExchange(wkDataList[wkDataList.Count-1]);
				}
				// Removing both the member and the grade slot keeps every draw distinct and
				// shrinks the two pools together.
				candidacyMemberList.Remove(candidacyMemberList[randMember]);
				gradeList.Remove(gradeList[randGrade]);
			}
			switch(i){
			// 野手：主力
			case 0:
				SingletonMonoBehaviour<GameData>.Instance.FielderList = wkDataList;
				break;
			// 投手：主力
			case 1:
				SingletonMonoBehaviour<GameData>.Instance.PitcherList = wkDataList;
				break;
			// 攻守兼サブ
			case 2:
				SingletonMonoBehaviour<GameData>.Instance.SubMember1List = wkDataList;
				break;
			}
		}
		
	}
}
