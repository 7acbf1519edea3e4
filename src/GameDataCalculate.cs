/*
 * Rates a team's strength from member stat lists. GetTeamPower loads fielder, pitcher and sub
 * lists into instance fields, from GameData for the player's teams or from DbData enemy entries
 * placed by batting order. It then averages four sub-scores: knock, mobility, defence and
 * pitching, each capped at 1000. The other power getters read those fields, so GetTeamPower must
 * run first on the same instance. CalculateAptitude scales a stat by its aptitude band, and the
 * two TotalPower methods give per-member ratings capped at 100.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameDataCalculate {

    /// <summary>
    /// These stay null until CalculateTeamPower fills them, and each GetTeamPower call replaces
    /// them.
    /// </summary>
    private List<MemberData> fielderList;
    private List<MemberData> pitcherList;
    private List<MemberData> subList;

    /// <summary>
    /// The values are 0, 1 and 2. DispController also passes 3, which matches none of these.
    /// </summary>
    public enum TeamType
    {
        Team,
        Myteam,
        EnemyTeam
    }

    public int GetTeamPower(int teamType){
        return this.CalculateTeamPower(teamType);
    }

    /// <summary>
    /// Reads fielderList and subList. On a fresh instance, before GetTeamPower, these are null and
    /// the call throws NullReferenceException.
    /// </summary>
    public int GetKnockPower(){
        return this.CalclatePower(0);
    }

    public int GetMobilityPower(){
        return this.CalclatePower(1);
    }

    public int GetDefencePower(){
        return this.CalclatePower(2);
    }

    public int GetPitcherPower(){
        return this.CalculatePitcherPower();
    }

    private int CalculateTeamPower(int teamType){

        // New lists on every call, so repeated calls do not pile up members. An unmatched teamType
        // leaves all three empty, every sub-score becomes 0 and the team power is 0.
        this.fielderList = new List<MemberData>();
        this.pitcherList = new List<MemberData>();
        this.subList = new List<MemberData>();

        switch (teamType) {
            // player party
            case (int)TeamType.Team:
                this.fielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.FielderList);
                this.pitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.PitcherList);
                this.subList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.SubMember1List);
                break;

            // own team
            case (int)TeamType.Myteam:
                this.fielderList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamFielderList);
                this.pitcherList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamPitcherList);
                this.subList = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(SingletonMonoBehaviour<GameData>.Instance.MyTeamSubMember1List);
                break;

            // enemy team
            case (int)TeamType.EnemyTeam:

                List<EnemyEntity> enemyList = SingletonMonoBehaviour<DbData>.Instance.getEnemyTeamList(SingletonMonoBehaviour<GameData>.Instance.EnemyTeamId);
                

                // placedCount counts members placed so far: the first 9 by batting order are fielders, the
                // next 3 pitchers, the rest subs. With 15 members that is 9, 3 and 3.
                int placedCount = 0;
                // Index i stands for batting order i+1. The inner loop takes the first entry with
                // that order and stops. A duplicated order therefore keeps only its first entry,
                // and members whose order lies outside 1..Count are left out.
                for (int i = 0; i<enemyList.Count; i++) {
                    foreach(EnemyEntity  enemyMember in enemyList){

                        if (enemyMember.BattingOrder == (i+1)) {

                            if (placedCount < ConstValue.FIELDER_COUNT) {
                                this.fielderList.Add(new MemberData(enemyMember));
                            } else if (ConstValue.FIELDER_COUNT <= placedCount && placedCount < ConstValue.FIELDER_COUNT + ConstValue.PITCHER_COUNT) {
                                this.pitcherList.Add(new MemberData(enemyMember));
                            } else if (ConstValue.FIELDER_COUNT + ConstValue.PITCHER_COUNT <= placedCount) {
                                this.subList.Add(new MemberData(enemyMember));
                            }

                            placedCount++;
                            break;
                        }
                    }
                }

                break;
        }

        int knockPower = this.GetKnockPower();
        int mobilityPower = this.GetMobilityPower();
        int defencePower = this.GetDefencePower();
        int pitcherPower = this.GetPitcherPower();
                
        // Integer division already drops the remainder. For example, 400, 350, 300 and 250 sum to
        // 1300, and 1300 / 4 gives 325.
        return Mathf.FloorToInt((knockPower + mobilityPower + defencePower + pitcherPower) / 4);
    }

    private void CalculateBattingOrder(){

        // A separate instance is used only for CalculateAptitude, which reads no fields.
        GameDataCalculate gameDataCalculate = new GameDataCalculate();

        for (int i=0; i<this.fielderList.Count; i++) {
            // Indexes 0 and 1 scale stats 0 and 2 by TopGroup, 2 to 4 scale stats 0 and 1 by
            // MiddleGroup, and 5 onward scale stat 0 by LastGroup. Results are written back into
            // the fielderList entries.
            if (i < 2) {
                this.fielderList[i].StatusList[0] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[0], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList[i].SerialId).TopGroup);
                this.fielderList[i].StatusList[2] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[2], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList[i].SerialId).TopGroup);

            } else if (2 <= i && i < 5) {
                this.fielderList[i].StatusList[0] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[0], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList[i].SerialId).MiddleGroup);
                this.fielderList[i].StatusList[1] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[1], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList[i].SerialId).MiddleGroup);
            
            } else if (5 <= i) {
                this.fielderList[i].StatusList[0] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[0], SingletonMonoBehaviour<DbData>.Instance.getMember(fielderList[i].SerialId).LastGroup);
            }
        }
    }

    private void CalculatePosition(){

        GameDataCalculate gameDataCalculate = new GameDataCalculate();

        for(int i=0; i<this.fielderList.Count; i++){

            int position = this.fielderList[i].Position;

            // Stats 3 and 4 are scaled by one aptitude stat per position: 0 uses 13, 1 uses 15, 2
            // uses 16, 3 uses 17, 4 uses 14, 5 uses 18, and 6 to 8 share 19. Positions outside 0
            // to 8 are left unchanged.
            switch(position){

                // pitcher
                case 0:
                    this.fielderList[i].StatusList[3] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[3], this.fielderList[i].StatusList[13]);
                    this.fielderList[i].StatusList[4] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[4], this.fielderList[i].StatusList[13]);
                    break;

                // catcher
                case 1:
                    this.fielderList[i].StatusList[3] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[3], this.fielderList[i].StatusList[15]);
                    this.fielderList[i].StatusList[4] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[4], this.fielderList[i].StatusList[15]);
                    break;

                // first baseman
                case 2:
                    this.fielderList[i].StatusList[3] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[3], this.fielderList[i].StatusList[16]);
                    this.fielderList[i].StatusList[4] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[4], this.fielderList[i].StatusList[16]);
                    break;

                // second baseman
                case 3:
                    this.fielderList[i].StatusList[3] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[3], this.fielderList[i].StatusList[17]);
                    this.fielderList[i].StatusList[4] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[4], this.fielderList[i].StatusList[17]);
                    break;

                // shortstop
                case 4:
                    this.fielderList[i].StatusList[3] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[3], this.fielderList[i].StatusList[14]);
                    this.fielderList[i].StatusList[4] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[4], this.fielderList[i].StatusList[14]);
                    break;

                // third baseman
                case 5:
                    this.fielderList[i].StatusList[3] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[3], this.fielderList[i].StatusList[18]);
                    this.fielderList[i].StatusList[4] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[4], this.fielderList[i].StatusList[18]);
                    break;

                // left fielder
                case 6:

                // center fielder
                case 7:

                // right fielder
                case 8:
                    this.fielderList[i].StatusList[3] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[3], this.fielderList[i].StatusList[19]);
                    this.fielderList[i].StatusList[4] = gameDataCalculate.CalculateAptitude(this.fielderList[i].StatusList[4], this.fielderList[i].StatusList[19]);

                    break;
            }
        }
    }

    /// <summary>
    /// Combines the fielder totals with a weighted sub score and divides by a per-type count.
    /// Example for type 0: fielder stat 0 values 50 and 60 and stat 1 values 40 and 30 give 110 +
    /// 70*3 = 320. Subs scoring 100 and 60 add (100*6 + 60)/10 = 66. The result is (320 + 66)/4 =
    /// 96.
    /// </summary>
    private int CalclatePower(int calcType){

        // 0:knock, 1:mobility, 2:defence
        int compensation = 0;
        int devideCount = 0;

        // GetKnockPower, GetMobilityPower and GetDefencePower pass 0, 1 and 2. The main stat
        // counts once and the secondary stat counts compensation times.
        switch (calcType) {
            case 0:
                compensation = 3;
                devideCount = 4;
            break;
            case 1:
                compensation = 5;
                devideCount = 6;
                break;
            case 2:
                compensation = 2;
                devideCount = 3;
                break;
        }

        int teamPower = 0;
        int fielderPower = 0;
        int fielderSubpower = 0;

        // Fielders are summed without aptitude scaling. Knock uses stats 0 and 1, mobility stats 0
        // and 2, and defence stats 3 and 4.
        for (int i=0; i<this.fielderList.Count; i++) {
            switch (calcType) {
                case 0:
                    fielderPower += fielderList[i].StatusList[0];
                    fielderSubpower += fielderList[i].StatusList[1];
                    break;
                case 1:
                    fielderPower += fielderList[i].StatusList[0];
                    fielderSubpower += fielderList[i].StatusList[2];
                    break;
                case 2:
                    fielderPower += fielderList[i].StatusList[3];
                    fielderSubpower += fielderList[i].StatusList[4];
                    break;
            }
        }

        int statusIndex = 0;
        int subStatusIndex = 0;

        // Sets the same indexes as the fielder loop. They are assigned only when subList has
        // members, which is the only case where they are read.
        for (int i=0; i<this.subList.Count; i++) {
            switch (calcType) {
                case 0:
                    statusIndex = 0;
                    subStatusIndex = 1;
                break;
                case 1:
                    statusIndex = 0;
                    subStatusIndex = 2;
                    break;
                case 2:
                    statusIndex = 3;
                    subStatusIndex = 4;
                    break;
            }
        }

        int subPower = 0;
        int subSubPower = 0;

        if(0 < this.subList.Count){

            // Each sub is scored as its main stat plus its secondary stat times compensation.
            List<KeyValuePair<int, int>> orderList = new List<KeyValuePair<int, int>>();                // <メンバーリストのインデックス, statusMax + substatusMax>

            for (int i = 0; i < this.subList.Count; i++) {
                KeyValuePair<int, int> orderPair = new KeyValuePair<int, int>(i, this.subList[i].StatusList[statusIndex] + (this.subList[i].StatusList[subStatusIndex] * compensation));
                orderList.Add(orderPair);
            }
        
            // Sorts in descending order and swaps only on strictly smaller values. orderList[0]
            // therefore ends as the earliest sub holding the top score.
            for (int i = 0; i < orderList.Count - 1; i++) {
                for (int j = i + 1; j < orderList.Count; j++) {
                    if (orderList[i].Value < orderList[j].Value) {
                        KeyValuePair<int, int> keyValuePair = new KeyValuePair<int, int>(orderList[i].Key, orderList[i].Value); 
                        orderList[i] = orderList[j];
                        orderList[j] = keyValuePair;
                    }
                }
            }

            // Equals orderList[0].Value: the best sub's score, which is weighted 6 in the formula
            // below.
            subPower = this.subList[orderList[0].Key].StatusList[statusIndex] + (this.subList[orderList[0].Key].StatusList[subStatusIndex] * compensation);
            
            int subStatusSum = 0;
            int subSubStatusSum = 0;

            for (int i = 0; i < this.subList.Count; i++) {
                // The exclusion is by index, so only one sub leaves the sum even when several tie
                // for the top score.
                if(i != orderList[0].Key) {
                    subStatusSum += this.subList[i].StatusList[statusIndex];
                    subSubStatusSum += this.subList[i].StatusList[subStatusIndex];
                }
            }

            subSubPower = subStatusSum + (subSubStatusSum * compensation);
        }

        // The sub part counts six tenths of the best sub plus one tenth of the rest, and each
        // division truncates.
        teamPower = Mathf.FloorToInt((fielderPower + ( fielderSubpower * compensation) + Mathf.FloorToInt(((subPower * 6) + subSubPower) / 10)) / devideCount);

        if (1000 < teamPower) {
            teamPower = 1000;
        }

        return teamPower;
    }

    private int CalculatePitcherPower(){

        int pitcherPower = 0;

        List<MemberData> pitchers = new List<MemberData>();

        // Only the first fielder at position 0 is taken, and it leads the list, so it gets weight
        // 6.
        foreach ( MemberData fielder in this.fielderList) {
            if(fielder.Position == 0){
                pitchers.Add(fielder);
                break;
            }
        }

        List<MemberData> pitcherCopy = SingletonMonoBehaviour<GameData>.Instance.MemberDataDeepCopy(this.pitcherList);
        foreach ( MemberData pitcher in pitcherCopy) {
            pitchers.Add(pitcher);
        }

        // Weights are 6 for the first pitcher, 2 for the second and 1 for each one after. For
        // example, 80, 70, 60 and 50 give 480 + 140 + 60 + 50 = 730.
        if (0 < pitchers.Count) {
            pitcherPower += this.getPitcherTotalPower(pitchers[0]) * 6;
        }
        if (1 < pitchers.Count) {
           pitcherPower += this.getPitcherTotalPower(pitchers[1]) * 2;
        }
        for (int i=2; i<pitchers.Count; i++) {
            pitcherPower += this.getPitcherTotalPower(pitchers[i]);
        }

        if(1000 < pitcherPower){
            pitcherPower = 1000;
        }

        return pitcherPower;
    }

    public int getFielderTotalPower(MemberData member){
        
        int power = 0;
        // Stats 0 and 1 count double. For example, 70, 60, 50, 40 and 30 give (130*2 + 120)/7 =
        // 380/7 = 54.
        power = Mathf.FloorToInt(((member.StatusList[0] + member.StatusList[1]) * 2 + member.StatusList[2] + member.StatusList[3] + member.StatusList[4]) / 7);

        if(100 < power){
            power = 100;
        }

        return power;
    }

    public int getPitcherTotalPower(MemberData member){

        int power = 0;
        GameDataDisplay gameDataDisplay = new GameDataDisplay();

        // The first three pitching stats count double, with speed first converted by
        // SpeedToSgValue. For example, a converted 60 plus 50 and 40, with five 30s, gives (150*2
        // + 150)/10 = 45.
        power = Mathf.FloorToInt(((gameDataDisplay.SpeedToSgValue(member.StatusList[5]) + member.StatusList[6] + member.StatusList[7]) * 2 + member.StatusList[8] + member.StatusList[9] + member.StatusList[10] + member.StatusList[11] + member.StatusList[12]) / 10);

        if(100 < power){
            power = 100;
        }

        return power;
    }

    /// <summary>
    ///  適正値を計算し補正力値を返します
    /// </summary>    
    public int CalculateAptitude(int status, int aptitude){

        // Every int falls into one band, and negative values take the 0.5 band. For example,
        // status 45 with aptitude 10 gives 22.5, which floors to 22, and status 50 with aptitude
        // 100 gives 60.
        float aptitudeRate = 0f;

        if (100 <= aptitude) {
            aptitudeRate = 1.2f;

        } else if (80 <= aptitude && aptitude <= 99) {
            aptitudeRate = 1.1f;

        } else if (70 <= aptitude && aptitude <= 79) {
            aptitudeRate = 1.0f;

        } else if (60 <= aptitude && aptitude <= 69) {
            aptitudeRate = 0.9f;

        } else if (50 <= aptitude && aptitude <= 59) {
            aptitudeRate = 0.8f;

        } else if (40 <= aptitude && aptitude <= 49) {
            aptitudeRate = 0.7f;

        } else if (20 <= aptitude && aptitude <= 39) {
            aptitudeRate = 0.6f;

        } else if (aptitude <= 19) {
            aptitudeRate = 0.5f;
        }

        return Mathf.FloorToInt( status * aptitudeRate );
    }
}
