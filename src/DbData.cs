/*
 * Loads game master data from a single SQLite file into typed entity lists and answers lookups
 * against it. Unity's Start fills the public lists by querying each master table ordered by its
 * key, and getMember and getEnemyData then index those cached lists by position, so they depend on
 * Start having run. The other lookups open a new SqliteDatabase on every call, query the file
 * directly and build each entity column by column. Single-row lookups return null when nothing
 * matches, and list lookups return an empty list. DataUpdate writes through DbUtil and then
 * rebuilds the MemberData entries held by GameData from the cached MemberList.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Other components reach this one through the generic singleton base. DataUpdate likewise reaches
/// GameData through SingletonMonoBehaviour&lt;GameData&gt;.Instance. The list fields are only
/// populated once Unity has called Start.
/// </summary>
public class DbData : SingletonMonoBehaviour<DbData> {
    /// <summary>
    /// Every SqliteDatabase and DbUtil call in the class receives this name, so all reads and the
    /// write in DataUpdate target the same database file.
    /// </summary>
    private const string dbFileName = "nine.db";

    /// <summary>
    /// Filled by Start in serial_id order. getMember and DataUpdate index it at serialId minus one,
    /// so a member's list position must match its serial_id.
    /// </summary>
    public List<MemberEntity> MemberList;
    public List<ManagerEntity> ManagerList;
    public List<CoachEntity> CoachList;
    public List<TrainingEntity> TrainingList;
    public List<TitleEntity> TitleList;
    public List<PriceEntity> PriceList;
    public List<DominantArmEntity> DominantArmList;
    public List<MemberSkillEntity> MemberSkillList;
    public List<MemberSkill2Entity> MemberSkill2List;
    public List<CoachSkillEntity> CoachSkillList;
    public List<ManagerSkillEntity> ManagerSkillList;
    public List<AttributeEntity> AttributeList;
    public List<GoodMatchEntitiy> GoodMatchList;
    public List<GoodMatch2Entity> GoodMatch2List;
    public List<RandomEventEntity> RandomEventList;
    /// <summary>
    /// Filled by Start with every enemy player of every team in serial_id order. getEnemyData
    /// indexes it by position, while getEnemyTeamList queries a single team from the file instead.
    /// </summary>
    public List<EnemyEntity> EnemyList;

    /// <summary>
    /// Unity calls Start once before the component's first frame update. Each list field is
    /// replaced by a fresh query result, so code still holding a list from before keeps the older
    /// contents. Lookups that index these lists, such as getMember, fail if they run before Start.
    /// </summary>
    public void Start()
    {
        // Each loader opens its own SqliteDatabase and runs one SELECT, so Start performs fourteen
        // queries one after another, all before it returns.
        MemberList = this.getMemberList();
        ManagerList = this.getManagerList();
        CoachList = this.getCoachList();
        TrainingList = this.getTrainingList();
        TitleList = this.getTitleList();
        PriceList = this.getPriceList();
        DominantArmList = this.getDominantArmList();
        CoachSkillList = this.getCoachSkillList();
        ManagerSkillList = this.getManagerSkillList();
        AttributeList = this.getAttributeList();
        GoodMatchList = this.getGoodMatchList();
        GoodMatch2List = this.getGoodMatch2List();
        RandomEventList = this.getRandomEvent();
        EnemyList = this.getEnemyList();
    }

    /// <summary>
    /// Reads every m_member row in serial_id order and copies each column into a new MemberEntity
    /// by column name. Each explicit cast requires the stored value to already be of the cast type,
    /// so a missing column or a mismatched value stops the whole load. Each stat has six numbered
    /// columns, suffix 0 through 5, and all of them are copied unchanged.
    /// </summary>
    private List<MemberEntity> getMemberList()
    {
        List<MemberEntity> list = new List<MemberEntity>();

        // A new SqliteDatabase is built on each call with the same file name. No connection object
        // is kept or shared between methods.
        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_member ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        // One MemberEntity is added per row in query order. List index i therefore holds serial_id
        // i+1 only when the serial_ids run 1, 2, 3 and so on without gaps.
        foreach (DataRow row in dataTable.Rows)
        {
            MemberEntity info = new MemberEntity();
            // serial_id is the ordering key that getMember depends on. member_id is a separate
            // column, and the skill and good-match joins match on it instead.
            info.SerialId = (int)row["serial_id"];
            info.MemberId = (int)row["member_id"];
            info.TypeId = (int)row["type_id"];
            info.AttributeId = (int)row["attribute_id"];
            info.Name = (string)row["name"];

            info.Name2 = (string)row["name2"];
            info.DominantArm = (int)row["dominant_arm"];
            info.Pitcher = (int)row["pitcher"];
            info.Catcher = (int)row["catcher"];
            info.First = (int)row["first"];

            info.Second = (int)row["second"];
            info.Third = (int)row["third"];
            info.Short = (int)row["short"];
            info.Outfielder = (int)row["outfielder"];
            info.TopGroup = (int)row["top_group"];

            info.MiddleGroup = (int)row["middle_group"];
            info.LastGroup = (int)row["last_group"];
            info.GrowthSpeed = (int)row["growth_speed"];
            info.RotRate = (int)row["rot_rate"];
            info.LuckPoint = (int)row["luck_point"];

            info.Meet0 = (int)row["meet0"];
            info.Meet1 = (int)row["meet1"];
            info.Meet2 = (int)row["meet2"];
            info.Meet3 = (int)row["meet3"];
            info.Meet4 = (int)row["meet4"];

            info.Meet5 = (int)row["meet5"];
            info.Power0 = (int)row["power0"];
            info.Power1 = (int)row["power1"];
            info.Power2 = (int)row["power2"];
            info.Power3 = (int)row["power3"];

            info.Power4 = (int)row["power4"];
            info.Power5 = (int)row["power5"];
            info.Run0 = (int)row["run0"];
            info.Run1 = (int)row["run1"];
            info.Run2 = (int)row["run2"];

            info.Run3 = (int)row["run3"];
            info.Run4 = (int)row["run4"];
            info.Run5 = (int)row["run5"];
            info.Throw0 = (int)row["throw0"];
            info.Throw1 = (int)row["throw1"];

            info.Throw2 = (int)row["throw2"];
            info.Throw3 = (int)row["throw3"];
            info.Throw4 = (int)row["throw4"];
            info.Throw5 = (int)row["throw5"];
            info.Defensive0 = (int)row["defensive0"];

            info.Defensive1 = (int)row["defensive1"];
            info.Defensive2 = (int)row["defensive2"];
            info.Defensive3 = (int)row["defensive3"];
            info.Defensive4 = (int)row["defensive4"];
            info.Defensive5 = (int)row["defensive5"];

            info.Speed0 = (int)row["speed0"];
            info.Speed1 = (int)row["speed1"];
            info.Speed2 = (int)row["speed2"];
            info.Speed3 = (int)row["speed3"];
            info.Speed4 = (int)row["speed4"];

            info.Speed5 = (int)row["speed5"];
            info.Control0 = (int)row["control0"];
            info.Control1 = (int)row["control1"];
            info.Control2 = (int)row["control2"];
            info.Control3 = (int)row["control3"];

            info.Control4 = (int)row["control4"];
            info.Control5 = (int)row["control5"];
            info.Stamina0 = (int)row["stamina0"];
            info.Stamina1 = (int)row["stamina1"];
            info.Stamina2 = (int)row["stamina2"];

            info.Stamina3 = (int)row["stamina3"];
            info.Stamina4 = (int)row["stamina4"];
            info.Stamina5 = (int)row["stamina5"];
            info.Slider0 = (int)row["slider0"];
            info.Slider1 = (int)row["slider1"];

            info.Slider2 = (int)row["slider2"];
            info.Slider3 = (int)row["slider3"];
            info.Slider4 = (int)row["slider4"];
            info.Slider5 = (int)row["slider5"];
            info.Curve0 = (int)row["curve0"];

            info.Curve1 = (int)row["curve1"];
            info.Curve2 = (int)row["curve2"];
            info.Curve3 = (int)row["curve3"];
            info.Curve4 = (int)row["curve4"];
            info.Curve5 = (int)row["curve5"];

            info.Fork0 = (int)row["fork0"];
            info.Fork1 = (int)row["fork1"];
            info.Fork2 = (int)row["fork2"];
            info.Fork3 = (int)row["fork3"];
            info.Fork4 = (int)row["fork4"];

            info.Fork5 = (int)row["fork5"];
            info.Sinker0 = (int)row["sinker0"];
            info.Sinker1 = (int)row["sinker1"];
            info.Sinker2 = (int)row["sinker2"];
            info.Sinker3 = (int)row["sinker3"];

            info.Sinker4 = (int)row["sinker4"];
            info.Sinker5 = (int)row["sinker5"];
            info.Shoot0 = (int)row["shoot0"];
            info.Shoot1 = (int)row["shoot1"];
            info.Shoot2 = (int)row["shoot2"];

            info.Shoot3 = (int)row["shoot3"];
            info.Shoot4 = (int)row["shoot4"];
            info.Shoot5 = (int)row["shoot5"];

            // skill_list and personality are the only member columns checked before casting. When
            // either reads as null, the field keeps whatever value MemberEntity starts with.
            if (row["skill_list"] != null) {
                info.SkillList = (int)row["skill_list"];
            }

            // unlock_turn, star_member and price are cast with no null check, so every row must
            // hold a value in these columns.
            info.UnlockTurn = (int)row["unlock_turn"];
            info.StarMember = (int)row["star_member"];
            info.Price = (int)row["price"];
            info.PictureId = (string)row["picture_id"];
            if (row["personality"] != null) {
                info.Personality = (string)row["personality"];
            }

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Looks up by list position rather than searching. serialId 1 returns MemberList[0], and
    /// serialId 25 returns MemberList[24]. The result is the intended member only if m_member
    /// serial_ids run from 1 without gaps. A serialId of 0, or one above MemberList.Count, throws
    /// ArgumentOutOfRangeException from the List indexer.
    /// </summary>
    public MemberEntity getMember(int serialId)
    {
        return this.MemberList[serialId - 1];
    }

    /// <summary>
    /// Runs the caller's SQL text exactly as given and maps rows the same way as the parameterless
    /// loader. The statement must therefore return every column read below, for example a SELECT *
    /// over m_member. Rows come back in whatever order that statement produces, not necessarily
    /// MemberList's serial_id order.
    /// </summary>
    public List<MemberEntity> getMemberList(string sql)
    {
        List<MemberEntity> list = new List<MemberEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        DataTable dataTable = sqlDB.ExecuteQuery(sql);

        foreach (DataRow row in dataTable.Rows)
        {
            MemberEntity info = new MemberEntity();
            info.SerialId = (int)row["serial_id"];
            info.MemberId = (int)row["member_id"];
            info.TypeId = (int)row["type_id"];
            info.AttributeId = (int)row["attribute_id"];
            info.Name = (string)row["name"];

            info.Name2 = (string)row["name2"];
            info.DominantArm = (int)row["dominant_arm"];
            info.Pitcher = (int)row["pitcher"];
            info.Catcher = (int)row["catcher"];
            info.First = (int)row["first"];

            info.Second = (int)row["second"];
            info.Third = (int)row["third"];
            info.Short = (int)row["short"];
            info.Outfielder = (int)row["outfielder"];
            info.TopGroup = (int)row["top_group"];

            info.MiddleGroup = (int)row["middle_group"];
            info.LastGroup = (int)row["last_group"];
            info.GrowthSpeed = (int)row["growth_speed"];
            info.RotRate = (int)row["rot_rate"];
            info.LuckPoint = (int)row["luck_point"];

            info.Meet0 = (int)row["meet0"];
            info.Meet1 = (int)row["meet1"];
            info.Meet2 = (int)row["meet2"];
            info.Meet3 = (int)row["meet3"];
            info.Meet4 = (int)row["meet4"];

            info.Meet5 = (int)row["meet5"];
            info.Power0 = (int)row["power0"];
            info.Power1 = (int)row["power1"];
            info.Power2 = (int)row["power2"];
            info.Power3 = (int)row["power3"];

            info.Power4 = (int)row["power4"];
            info.Power5 = (int)row["power5"];
            info.Run0 = (int)row["run0"];
            info.Run1 = (int)row["run1"];
            info.Run2 = (int)row["run2"];

            info.Run3 = (int)row["run3"];
            info.Run4 = (int)row["run4"];
            info.Run5 = (int)row["run5"];
            info.Throw0 = (int)row["throw0"];
            info.Throw1 = (int)row["throw1"];

            info.Throw2 = (int)row["throw2"];
            info.Throw3 = (int)row["throw3"];
            info.Throw4 = (int)row["throw4"];
            info.Throw5 = (int)row["throw5"];
            info.Defensive0 = (int)row["defensive0"];

            info.Defensive1 = (int)row["defensive1"];
            info.Defensive2 = (int)row["defensive2"];
            info.Defensive3 = (int)row["defensive3"];
            info.Defensive4 = (int)row["defensive4"];
            info.Defensive5 = (int)row["defensive5"];

            info.Speed0 = (int)row["speed0"];
            info.Speed1 = (int)row["speed1"];
            info.Speed2 = (int)row["speed2"];
            info.Speed3 = (int)row["speed3"];
            info.Speed4 = (int)row["speed4"];

            info.Speed5 = (int)row["speed5"];
            info.Control0 = (int)row["control0"];
            info.Control1 = (int)row["control1"];
            info.Control2 = (int)row["control2"];
            info.Control3 = (int)row["control3"];

            info.Control4 = (int)row["control4"];
            info.Control5 = (int)row["control5"];
            info.Stamina0 = (int)row["stamina0"];
            info.Stamina1 = (int)row["stamina1"];
            info.Stamina2 = (int)row["stamina2"];

            info.Stamina3 = (int)row["stamina3"];
            info.Stamina4 = (int)row["stamina4"];
            info.Stamina5 = (int)row["stamina5"];
            info.Slider0 = (int)row["slider0"];
            info.Slider1 = (int)row["slider1"];

            info.Slider2 = (int)row["slider2"];
            info.Slider3 = (int)row["slider3"];
            info.Slider4 = (int)row["slider4"];
            info.Slider5 = (int)row["slider5"];
            info.Curve0 = (int)row["curve0"];

            info.Curve1 = (int)row["curve1"];
            info.Curve2 = (int)row["curve2"];
            info.Curve3 = (int)row["curve3"];
            info.Curve4 = (int)row["curve4"];
            info.Curve5 = (int)row["curve5"];

            info.Fork0 = (int)row["fork0"];
            info.Fork1 = (int)row["fork1"];
            info.Fork2 = (int)row["fork2"];
            info.Fork3 = (int)row["fork3"];
            info.Fork4 = (int)row["fork4"];

            info.Fork5 = (int)row["fork5"];
            info.Sinker0 = (int)row["sinker0"];
            info.Sinker1 = (int)row["sinker1"];
            info.Sinker2 = (int)row["sinker2"];
            info.Sinker3 = (int)row["sinker3"];

            info.Sinker4 = (int)row["sinker4"];
            info.Sinker5 = (int)row["sinker5"];
            info.Shoot0 = (int)row["shoot0"];
            info.Shoot1 = (int)row["shoot1"];
            info.Shoot2 = (int)row["shoot2"];

            info.Shoot3 = (int)row["shoot3"];
            info.Shoot4 = (int)row["shoot4"];
            info.Shoot5 = (int)row["shoot5"];

            if (row["skill_list"] != null) {
                info.SkillList = (int)row["skill_list"];
            }

            info.UnlockTurn = (int)row["unlock_turn"];
            info.StarMember = (int)row["star_member"];
            info.Price = (int)row["price"];
            info.PictureId = (string)row["picture_id"];
            if (row["personality"] != null) {
                info.Personality = (string)row["personality"];
            }

            list.Add(info);
        }

        return list;
    } 

    /// <summary>
    /// Collects the serial_id column from each row the caller's query returns. Duplicates are kept
    /// exactly as returned, so any distinctness has to come from the SQL itself, such as SELECT
    /// DISTINCT serial_id.
    /// </summary>
    public List<int> getDistinctSerialId(string sql) {
        List<int> list = new List<int>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        DataTable dataTable = sqlDB.ExecuteQuery(sql);

        foreach (DataRow row in dataTable.Rows)
        {
            list.Add((int)row["serial_id"]);
        }

        return list;
    }

    /// <summary>
    /// Follows the same pattern as getDistinctSerialId but reads member_id, so the query must
    /// expose a column with exactly that name. A query that matches nothing gives an empty list,
    /// not null.
    /// </summary>
    public List<int> getDistinctMemberId(string sql) {
        List<int> list = new List<int>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        DataTable dataTable = sqlDB.ExecuteQuery(sql);

        foreach (DataRow row in dataTable.Rows)
        {
            list.Add((int)row["member_id"]);
        }

        return list;
    }

    /// <summary>
    /// Loads m_coach in serial_id order. Personality is the only column read with a null check, and
    /// every other column must hold a value of the cast type.
    /// </summary>
    private List<CoachEntity> getCoachList()
    {
        List<CoachEntity> list = new List<CoachEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_coach ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            CoachEntity info = new CoachEntity();
            info.SerialId = (int)row["serial_id"];
            info.Name = (string)row["name"];
            info.Name2 = (string)row["name2"];
            info.SkillId = (int)row["skill_id"];
            info.UnlockTurn = (int)row["unlock_turn"];
            info.Price = (int)row["price"];
            info.PictureId = (string)row["picture_id"];
            if (row["personality"] != null) {
                info.Personality = (string)row["personality"];
            }

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Queries the file on every call instead of reading CoachList, so it sees the table as it
    /// currently is. The id is converted to text and appended, so serialId 7 produces WHERE
    /// serial_id=7. Only the first matching row is mapped, and null is returned when no row
    /// matches, so callers must check the result for null.
    /// </summary>
    public CoachEntity getCoach(int serialId)
    {
        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_coach WHERE serial_id=" + serialId.ToString() +" ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        CoachEntity info = null;
        // Rows[0] is read only when at least one row matched. Otherwise info stays null and is
        // returned as null.
        if (dataTable.Rows.Count != 0)
        {
            DataRow row = dataTable.Rows[0];

            info = new CoachEntity();
            info.SerialId = (int)row["serial_id"];
            info.Name = (string)row["name"];
            info.Name2 = (string)row["name2"];
            info.SkillId = (int)row["skill_id"];
            info.UnlockTurn = (int)row["unlock_turn"];
            info.Price = (int)row["price"];
            info.PictureId = (string)row["picture_id"];
            if (row["personality"] != null) {
                info.Personality = (string)row["personality"];
            }
        }

        return info;
    }

    /// <summary>
    /// Applies the same column mapping as the coach loader to m_manager, and both tables provide
    /// the columns read here. Personality is again the only column that may be null.
    /// </summary>
    private List<ManagerEntity> getManagerList()
    {
        List<ManagerEntity> list = new List<ManagerEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_manager ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            ManagerEntity info = new ManagerEntity();
            info.SerialId = (int)row["serial_id"];
            info.Name = (string)row["name"];
            info.Name2 = (string)row["name2"];
            info.SkillId = (int)row["skill_id"];
            info.UnlockTurn = (int)row["unlock_turn"];
            info.Price = (int)row["price"];
            info.PictureId = (string)row["picture_id"];
            if (row["personality"] != null) {
                info.Personality = (string)row["personality"];
            }

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Uses the same single-row pattern as getCoach, against m_manager. It returns null when no row
    /// has that serial_id and otherwise maps the first row only.
    /// </summary>
    public ManagerEntity getManager(int serialId)
    {
        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_manager WHERE serial_id=" + serialId.ToString() +" ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        ManagerEntity info = null;
        if (dataTable.Rows.Count != 0)
        {
            DataRow row = dataTable.Rows[0];

            info = new ManagerEntity();
            info.SerialId = (int)row["serial_id"];
            info.Name = (string)row["name"];
            info.Name2 = (string)row["name2"];
            info.SkillId = (int)row["skill_id"];
            info.UnlockTurn = (int)row["unlock_turn"];
            info.Price = (int)row["price"];
            info.PictureId = (string)row["picture_id"];
            if (row["personality"] != null) {
                info.Personality = (string)row["personality"];
            }

        }

        return info;
    }
    /// <summary>
    /// Loads every enemy player across all teams in serial_id order. Unlike members, each stat has
    /// a single column with no numbered variants, so each column is copied straight into one field.
    /// </summary>
    public List<EnemyEntity> getEnemyList()
    {
        List<EnemyEntity> list = new List<EnemyEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_enemy_team ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            EnemyEntity info = new EnemyEntity();
            info.SerialId = (int)row["serial_id"];
            // team_id groups these rows into teams. getEnemyTeamList filters on it, and
            // getEnemyTeamName looks up the team's names with it.
            info.TeamId = (int)row["team_id"];
            info.BattingOrder = (int)row["batting_order"];
            info.Position = (int)row["position"];
            info.Grade = (int)row["grade"];

            info.Name = (string)row["name"];
            info.Name2 = (string)row["name2"];
            info.DominantArm = (int)row["dominant_arm"];
            info.Pitcher = (int)row["pitcher"];
            info.Catcher = (int)row["catcher"];
            info.First = (int)row["first"];

            info.Second = (int)row["second"];
            info.Third = (int)row["third"];
            info.Short = (int)row["short"];
            info.Outfielder = (int)row["outfielder"];
            info.TopGroup = (int)row["top_group"];

            info.MiddleGroup = (int)row["middle_group"];
            info.LastGroup = (int)row["last_group"];
            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];

            info.Throw = (int)row["throw"];
            info.Defensive = (int)row["defensive"];
            info.Speed = (int)row["speed"];
            info.Control = (int)row["control"];
            info.Stamina = (int)row["stamina"];

            info.Slider = (int)row["slider"];
            info.Curve = (int)row["curve"];
            info.Fork = (int)row["fork"];
            info.Sinker = (int)row["sinker"];
            info.Shoot = (int)row["shoot"];

            // The skill_id column fills SkillId. A null value leaves it at its default.
            if (row["skill_id"] != null) {
                info.SkillId = (int)row["skill_id"];
            }
            info.PictureId = (string)row["picture_id"];
            if (row["personality"] != null) {
                info.Personality = (string)row["personality"];
            }

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Fetches one team's players from m_enemy_team each time it is called. teamId is appended as a
    /// number, so team 3 produces WHERE team_id = 3. Rows stay in serial_id order, not
    /// batting_order, so callers that need lineup order must sort by BattingOrder themselves. An
    /// unknown team gives an empty list.
    /// </summary>
    public List<EnemyEntity> getEnemyTeamList(int teamId)
    {
        List<EnemyEntity> list = new List<EnemyEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_enemy_team WHERE team_id = " + teamId +" ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            EnemyEntity info = new EnemyEntity();
            info.SerialId = (int)row["serial_id"];
            info.TeamId = (int)row["team_id"];
            info.BattingOrder = (int)row["batting_order"];
            info.Position = (int)row["position"];
            info.Grade = (int)row["grade"];

            info.Name = (string)row["name"];
            info.Name2 = (string)row["name2"];
            info.DominantArm = (int)row["dominant_arm"];
            info.Pitcher = (int)row["pitcher"];
            info.Catcher = (int)row["catcher"];
            info.First = (int)row["first"];

            info.Second = (int)row["second"];
            info.Third = (int)row["third"];
            info.Short = (int)row["short"];
            info.Outfielder = (int)row["outfielder"];
            info.TopGroup = (int)row["top_group"];

            info.MiddleGroup = (int)row["middle_group"];
            info.LastGroup = (int)row["last_group"];
            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];

            info.Throw = (int)row["throw"];
            info.Defensive = (int)row["defensive"];
            info.Speed = (int)row["speed"];
            info.Control = (int)row["control"];
            info.Stamina = (int)row["stamina"];

            info.Slider = (int)row["slider"];
            info.Curve = (int)row["curve"];
            info.Fork = (int)row["fork"];
            info.Sinker = (int)row["sinker"];
            info.Shoot = (int)row["shoot"];

            if (row["skill_id"] != null) {
                info.SkillId = (int)row["skill_id"];
            }
            info.PictureId = (string)row["picture_id"];
            if (row["personality"] != null) {
                info.Personality = (string)row["personality"];
            }
            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Positional lookup into EnemyList, like getMember: serialId 1 is index 0. It needs Start to
    /// have run and m_enemy_team serial_ids to run from 1 without gaps. An id outside the list
    /// throws.
    /// </summary>
    public EnemyEntity getEnemyData(int serialId)
    {
        return this.EnemyList[serialId - 1];
    }

    /// <summary>
    /// Maps the first m_enemy_team_name row for teamId into an entity holding the display name and
    /// the scoreboard name. It returns null when the team has no row.
    /// </summary>
    public EnemyTeamNameEntity getEnemyTeamName(int teamId)
    {
        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_enemy_team_name WHERE team_id = " + teamId.ToString();
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        EnemyTeamNameEntity info = null;
        if (dataTable.Rows.Count != 0)
        {
            DataRow row = dataTable.Rows[0];

            info = new EnemyTeamNameEntity();
            info.TeamId = (int)row["team_id"];
            info.Name = (string)row["name"];
            info.ScoreboardName = (string)row["scoreboard_name"];
        }

        return info;
    }

    /// <summary>
    /// Selects only three columns of m_event for the given happen_turn, in serial_id order. So only
    /// EnemyTeamId, Message and PictureId are set on each EventEntity.
    /// </summary>
    public List<EventEntity> getEventDataList(int happenTurn)
    {
        List<EventEntity> list = new List<EventEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
		string query = "SELECT enemy_team_id, message, picture_id FROM m_event WHERE happen_turn = " + happenTurn + " ORDER BY serial_id";
		DataTable dataTable = sqlDB.ExecuteQuery(query);
        foreach (DataRow row in dataTable.Rows)
        {
            EventEntity info = new EventEntity();
            // Unlike the other loaders, a null here is replaced with an explicit 0 instead of
            // leaving the field untouched. As a result, callers cannot tell a null apart from a
            // stored 0.
            if (row["enemy_team_id"] != null) {
                info.EnemyTeamId = (int)row["enemy_team_id"];
            } else {
                info.EnemyTeamId = 0;
            }
            info.Message = (string)row["message"];
            info.PictureId = (string)row["picture_id"];
            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Loads every training row in serial_id order. Each row's plain stat values and its Degree
    /// columns are copied side by side. Single rows are looked up elsewhere by the pair of
    /// training_id and training_level, as getTrainigData does.
    /// </summary>
    private List<TrainingEntity> getTrainingList()
    {
        List<TrainingEntity> list = new List<TrainingEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_training ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            TrainingEntity info = new TrainingEntity();
            info.SerialId = (int)row["serial_id"];
            info.TrainingId = (int)row["training_id"];
            info.Name = (string)row["name"];
            info.TrainingLevel = (int)row["training_level"];
            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];
            info.Throw = (int)row["throw"];
            info.Defence = (int)row["defence"];
            info.Speed = (int)row["speed"];
            // The column names controll and controll_degree are spelled this way in the query
            // reads. Renaming either the column or this string alone breaks the lookup at runtime.
            info.Controll = (int)row["controll"];
            info.Stamina = (int)row["stamina"];
            info.BreakingBall = (int)row["breaking_ball"];
            info.MeetDegree = (int)row["meet_degree"];
            info.PowerDegree = (int)row["power_degree"];
            info.RunDegree = (int)row["run_degree"];
            info.ThrowDegree = (int)row["throw_degree"];
            info.DefenceDegree = (int)row["defence_degree"];
            info.SpeedDegree = (int)row["speed_degree"];
            info.ControllDegree = (int)row["controll_degree"];
            info.StaminaDegree = (int)row["stamina_degree"];
            info.BreakingBallDegree = (int)row["breaking_ball_degree"];

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Builds the filter from the two ints: 2 and 3 give training_id = 2 AND training_level = 3.
    /// Only the first matching row is mapped, and null is returned when the pair has no row. It
    /// queries the file each time instead of using TrainingList.
    /// </summary>
    public TrainingEntity getTrainigData(int trainingId, int trainingLevel)
    {
        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_training WHERE training_id = " + trainingId + " AND training_level = " + trainingLevel + " ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        TrainingEntity info = null;
        if (dataTable.Rows.Count != 0)
        {
            DataRow row = dataTable.Rows[0];

            info = new TrainingEntity();
            info.SerialId = (int)row["serial_id"];
            info.TrainingId = (int)row["training_id"];
            info.Name = (string)row["name"];
            info.TrainingLevel = (int)row["training_level"];
            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];
            info.Throw = (int)row["throw"];
            info.Defence = (int)row["defence"];
            info.Speed = (int)row["speed"];
            info.Controll = (int)row["controll"];
            info.Stamina = (int)row["stamina"];
            info.BreakingBall = (int)row["breaking_ball"];
            info.MeetDegree = (int)row["meet_degree"];
            info.PowerDegree = (int)row["power_degree"];
            info.RunDegree = (int)row["run_degree"];
            info.ThrowDegree = (int)row["throw_degree"];
            info.DefenceDegree = (int)row["defence_degree"];
            info.SpeedDegree = (int)row["speed_degree"];
            info.ControllDegree = (int)row["controll_degree"];
            info.StaminaDegree = (int)row["stamina_degree"];
            info.BreakingBallDegree = (int)row["breaking_ball_degree"];
        }
        return info;
    }
        
    /// <summary>
    /// Loads m_title in serial_id order, keeping only the name and comment of each row alongside
    /// its serial_id.
    /// </summary>
    private List<TitleEntity> getTitleList()
    {
        List<TitleEntity> list = new List<TitleEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_title ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            TitleEntity info = new TitleEntity();
            info.SerialId = (int)row["serial_id"];
            info.Name = (string)row["name"];
            info.Comment = (string)row["comment"];

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Orders by price_id instead of serial_id. Each PriceEntity pairs that id with its price
    /// value.
    /// </summary>
    public List<PriceEntity> getPriceList()
    {
        List<PriceEntity> list = new List<PriceEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_price ORDER BY price_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            PriceEntity info = new PriceEntity();
            info.PriceId = (int)row["price_id"];
            info.Price = (int)row["price"];

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Orders by dominant_arm_id. The table's effect column is stored in the field named Effecct,
    /// and the dominant_arm column holds text here, unlike the int columns of the same name on
    /// members.
    /// </summary>
    public List<DominantArmEntity> getDominantArmList()
    {
        List<DominantArmEntity> list = new List<DominantArmEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_dominant_arm ORDER BY dominant_arm_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            DominantArmEntity info = new DominantArmEntity();
            info.DominantArmId = (int)row["dominant_arm_id"];
            info.DominantArm = (string)row["dominant_arm"];
            info.Effecct = (string)row["effect"];

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Joins m_member to m_member_skill2 on member_id, then to m_member_skill on skill_id, and
    /// returns the skill rows linked to memberId. DISTINCT collapses a skill linked more than once,
    /// including repeats caused by several m_member rows sharing the member_id. There is no ORDER
    /// BY, so the order of skills is whatever SQLite yields.
    /// </summary>
    public List<MemberSkillEntity> getMemberSkills(int memberId)
    {
        List<MemberSkillEntity> list = new List<MemberSkillEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT DISTINCT T3.* FROM ( m_member T1 INNER JOIN m_member_skill2 T2 ON T1.member_id = T2.member_id) INNER JOIN m_member_skill T3 ON T2.skill_id = T3.skill_id WHERE T1.member_id = " + memberId + ";";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            MemberSkillEntity info = new MemberSkillEntity();
            info.SkillId = (int)row["skill_id"];
            info.Name = (string)row["name"];
            info.TriggerPercentage = (int)row["trigger_percentage"];
            info.RandomNumAttack = (int)row["random_num_attack"];
            info.RandomNumDefence = (int)row["random_num_defence"];

            list.Add(info);
        }
        return list;
    }

    /// <summary>
    /// Loads m_coach_skill ordered by skill_id. Each row carries a name, a comment and one int per
    /// stat column, all copied without change.
    /// </summary>
    public List<CoachSkillEntity> getCoachSkillList()
    {
        List<CoachSkillEntity> list = new List<CoachSkillEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_coach_skill ORDER BY skill_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            CoachSkillEntity info = new CoachSkillEntity();
            info.SkillId = (int)row["skill_id"];
            info.Name = (string)row["name"];
            info.TopGroup = (int)row["top_group"];
            info.MiddleGroup = (int)row["middle_group"];
            info.LastGroup = (int)row["last_group"];
            info.GrowthSpeed = (int)row["growth_speed"];

            info.RotRate = (int)row["rot_rate"];
            info.LuckPoint = (int)row["luck_point"];
            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];

            info.Throw = (int)row["throw"];
            info.Defensive = (int)row["defensive"];
            info.Speed = (int)row["speed"];
            info.Control = (int)row["control"];
            info.Stamina = (int)row["stamina"];

            info.Slider = (int)row["slider"];
            info.Curve = (int)row["curve"];
            info.Fork = (int)row["fork"];
            info.Sinker = (int)row["sinker"];
            info.Shoot = (int)row["shoot"];

            info.Comment = (string)row["comment"];

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Uses the same column set and mapping as the coach skill loader, against m_manager_skill,
    /// ordered by skill_id.
    /// </summary>
    public List<ManagerSkillEntity> getManagerSkillList()
    {
        List<ManagerSkillEntity> list = new List<ManagerSkillEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_manager_skill ORDER BY skill_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            ManagerSkillEntity info = new ManagerSkillEntity();
            info.SkillId = (int)row["skill_id"];
            info.Name = (string)row["name"];
            info.TopGroup = (int)row["top_group"];
            info.MiddleGroup = (int)row["middle_group"];
            info.LastGroup = (int)row["last_group"];
            info.GrowthSpeed = (int)row["growth_speed"];

            info.RotRate = (int)row["rot_rate"];
            info.LuckPoint = (int)row["luck_point"];
            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];

            info.Throw = (int)row["throw"];
            info.Defensive = (int)row["defensive"];
            info.Speed = (int)row["speed"];
            info.Control = (int)row["control"];
            info.Stamina = (int)row["stamina"];

            info.Slider = (int)row["slider"];
            info.Curve = (int)row["curve"];
            info.Fork = (int)row["fork"];
            info.Sinker = (int)row["sinker"];
            info.Shoot = (int)row["shoot"];


            info.Comment = (string)row["comment"];

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Loads m_attribute ordered by attribute_id. Each row adds a name, effect text and
    /// trigger_percentage to the same per-stat int columns that the skill tables use.
    /// </summary>
    public List<AttributeEntity> getAttributeList()
    {
        List<AttributeEntity> list = new List<AttributeEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_attribute ORDER BY attribute_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            AttributeEntity info = new AttributeEntity();
            info.AttributeId = (int)row["attribute_id"];
            info.Name = (string)row["name"];
            info.Effect = (string)row["effect"];
            info.TriggerPercentage = (int)row["trigger_percentage"];
            info.TopGroup = (int)row["top_group"];

            info.MiddleGroup = (int)row["middle_group"];
            info.LastGroup = (int)row["last_group"];
            info.GrowthSpeed = (int)row["growth_speed"];

            info.RotRate = (int)row["rot_rate"];
            info.LuckPoint = (int)row["luck_point"];

            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];

            info.Throw = (int)row["throw"];
            info.Defensive = (int)row["defensive"];
            info.Speed = (int)row["speed"];
            info.Control = (int)row["control"];
            info.Stamina = (int)row["stamina"];

            info.Slider = (int)row["slider"];
            info.Curve = (int)row["curve"];
            info.Fork = (int)row["fork"];
            info.Sinker = (int)row["sinker"];
            info.Shoot = (int)row["shoot"];

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Has the same shape as the attribute loader but is keyed and ordered by good_match_id. The
    /// entity type is spelled GoodMatchEntitiy.
    /// </summary>
    public List<GoodMatchEntitiy> getGoodMatchList()
    {
        List<GoodMatchEntitiy> list = new List<GoodMatchEntitiy>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_good_match ORDER BY good_match_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            GoodMatchEntitiy info = new GoodMatchEntitiy();
            info.GoodMatchId = (int)row["good_match_id"];
            info.Name = (string)row["name"];
            info.Effect = (string)row["effect"];
            info.TriggerPercentage = (int)row["trigger_percentage"];
            info.TopGroup = (int)row["top_group"];

            info.MiddleGroup = (int)row["middle_group"];
            info.LastGroup = (int)row["last_group"];
            info.GrowthSpeed = (int)row["growth_speed"];

            info.RotRate = (int)row["rot_rate"];
            info.LuckPoint = (int)row["luck_point"];

            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];

            info.Throw = (int)row["throw"];
            info.Defensive = (int)row["defensive"];
            info.Speed = (int)row["speed"];
            info.Control = (int)row["control"];
            info.Stamina = (int)row["stamina"];

            info.Slider = (int)row["slider"];
            info.Curve = (int)row["curve"];
            info.Fork = (int)row["fork"];
            info.Sinker = (int)row["sinker"];
            info.Shoot = (int)row["shoot"];

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Each m_good_match2 row links one good_match_id to one member_id. getGoodMatchList2 and
    /// getGoodMatchMemberId query this link table from the member side and the good-match side
    /// respectively.
    /// </summary>
    public List<GoodMatch2Entity> getGoodMatch2List()
    {
        List<GoodMatch2Entity> list = new List<GoodMatch2Entity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_good_match2 ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            GoodMatch2Entity info = new GoodMatch2Entity();
            info.SerialId = (int)row["serial_id"];
            info.GoodMatchId = (int)row["good_match_id"];
            info.MemberId = (int)row["member_id"];

            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// Returns the distinct good_match_id values linked to memberId. Both joins are inner, so an id
    /// is returned only when the member exists in m_member and the good match exists in
    /// m_good_match. The result holds ids only, and getGoodMatch turns one id into a full entity.
    /// </summary>
    public List<int> getGoodMatchList2(int memberId)
    {
        List<int> list = new List<int>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT DISTINCT T3.good_match_id FROM (m_member T1 INNER JOIN m_good_match2 T2 ON T1.member_id = T2.member_id) INNER JOIN m_good_match T3 ON T2.good_match_id = T3.good_match_id WHERE T1.member_id = " + memberId + ";";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            // good_match_id is the only selected column, so each row yields exactly one int.
            list.Add((int)row["good_match_id"]);
        }
        return list;
    }

    /// <summary>
    /// Single-row lookup by good_match_id that queries the file each call. It returns null when the
    /// id is absent and otherwise maps the first row.
    /// </summary>
    public GoodMatchEntitiy getGoodMatch(int goodMatchId)
    {
        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_good_match WHERE good_match_id = " + goodMatchId +" ORDER BY good_match_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        GoodMatchEntitiy info = null;
        if (dataTable.Rows.Count != 0)
        {
            DataRow row = dataTable.Rows[0];

            info = new GoodMatchEntitiy();
            info.GoodMatchId = (int)row["good_match_id"];
            info.Name = (string)row["name"];
            info.Effect = (string)row["effect"];
            info.TriggerPercentage = (int)row["trigger_percentage"];
            info.TopGroup = (int)row["top_group"];

            info.MiddleGroup = (int)row["middle_group"];
            info.LastGroup = (int)row["last_group"];
            info.GrowthSpeed = (int)row["growth_speed"];

            info.RotRate = (int)row["rot_rate"];
            info.LuckPoint = (int)row["luck_point"];

            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];

            info.Throw = (int)row["throw"];
            info.Defensive = (int)row["defensive"];
            info.Speed = (int)row["speed"];
            info.Control = (int)row["control"];
            info.Stamina = (int)row["stamina"];

            info.Slider = (int)row["slider"];
            info.Curve = (int)row["curve"];
            info.Fork = (int)row["fork"];
            info.Sinker = (int)row["sinker"];
            info.Shoot = (int)row["shoot"];

        }

        return info;
    }

    /// <summary>
    /// Reverse of getGoodMatchList2: lists the member_id values linked to goodMatchId straight from
    /// the link table, in serial_id order. No join is made, so ids absent from m_member are still
    /// returned, and a member linked twice appears twice.
    /// </summary>
    public List<int> getGoodMatchMemberId(int goodMatchId)
    {
        List<int> list = new List<int>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_good_match2 WHERE good_match_id = " + goodMatchId +" ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            list.Add( (int)row["member_id"]);
        }

        return list;
    }

    /// <summary>
    /// Loads m_random_event in serial_id order. group_id and happen_percentage are copied as
    /// stored, and no grouping or weighting is applied here.
    /// </summary>
    public List<RandomEventEntity> getRandomEvent()
    {
        List<RandomEventEntity> list = new List<RandomEventEntity>();

        SqliteDatabase sqlDB = new SqliteDatabase(DbData.dbFileName);
        string query = "SELECT * FROM m_random_event ORDER BY serial_id";
        DataTable dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow row in dataTable.Rows)
        {
            RandomEventEntity info = new RandomEventEntity();
            info.SerialId = (int)row["serial_id"];
            info.GroupId = (int)row["group_id"];
            info.HappenPercentage = (int)row["happen_percentage"];
            info.Name = (string)row["name"];
            info.Point = (int)row["point"];
            info.Meet = (int)row["meet"];
            info.Power = (int)row["power"];
            info.Run = (int)row["run"];
            info.Throw = (int)row["throw"];
            info.Defensive = (int)row["defensive"];
            info.Speed = (int)row["speed"];
            info.Control = (int)row["control"];
            info.Stamina = (int)row["stamina"];
            info.Slider = (int)row["slider"];
            info.Curve = (int)row["curve"];
            info.Fork = (int)row["fork"];
            info.Sinker = (int)row["sinker"];
            info.Shoot = (int)row["shoot"];
            info.Comment = (string)row["comment"];

            list.Add(info);
        }

        return list;
    }
        
    /// <summary>
    /// Pass-through to DbUtil.SelectByKeys that supplies the database file, so callers give only
    /// the table name, its column definitions and the key values.
    /// </summary>
    public Dictionary<string, object> SelectByKeys(string tableName, List<TableDefinition.Column> columnList, Dictionary<string, string> keys)
    {
        return DbUtil.SelectByKeys(DbData.dbFileName, tableName, columnList, keys);
    }

    /// <summary>
    /// Writes the row through DbUtil.Update, then rebuilds every MemberData in GameData's
    /// FielderList, PitcherList and SubMember1List from getMember. getMember reads the MemberList
    /// cached at Start rather than querying the file again.
    /// </summary>
    public void DataUpdate(string tableName, List<TableDefinition.Column> columnList, Dictionary<string, string> data)
    {
        // The write runs first, so if it throws, GameData's lists are left untouched.
        DbUtil.Update(DbData.dbFileName, tableName, columnList, data);
        // slot is the index of the current element. Each slot is replaced in place, so list order
        // and length stay the same.
        int slot = 0;
        // Enumerates a copy because assigning through the List<T> indexer changes the list's
        // version, and doing that to the list being enumerated makes foreach throw
        // InvalidOperationException.
        foreach(MemberData m in new List<MemberData>(SingletonMonoBehaviour<GameData>.Instance.FielderList))
        {
            // m.SerialId must be a valid position in MemberList, as getMember requires. Otherwise
            // the rebuild throws partway through, after the earlier slots have already been
            // replaced.
            MemberEntity memberEntity = getMember(m.SerialId);
            // The constructor receives Grade minus one, so Grade 3 passes 2. The next two lines
            // then copy the old Position and Grade onto the new object, so both keep their
            // previous values whatever the constructor set.
            SingletonMonoBehaviour<GameData>.Instance.FielderList[slot] = new MemberData(memberEntity, m.Grade-1);
            SingletonMonoBehaviour<GameData>.Instance.FielderList[slot].Position = m.Position;
            SingletonMonoBehaviour<GameData>.Instance.FielderList[slot].Grade = m.Grade;
            slot++;
        }
        // slot is reset before each list so indexing restarts at 0. The same rebuild is then
        // applied to PitcherList and after that to SubMember1List.
        slot = 0;
        foreach(MemberData m in new List<MemberData>(SingletonMonoBehaviour<GameData>.Instance.PitcherList))
        {
            MemberEntity memberEntity = getMember(m.SerialId);
            SingletonMonoBehaviour<GameData>.Instance.PitcherList[slot] = new MemberData(memberEntity,m.Grade-1);
            SingletonMonoBehaviour<GameData>.Instance.PitcherList[slot].Position = m.Position;
            SingletonMonoBehaviour<GameData>.Instance.PitcherList[slot].Grade = m.Grade;
            slot++;
        }
        slot = 0;
        foreach(MemberData m in new List<MemberData>(SingletonMonoBehaviour<GameData>.Instance.SubMember1List))
        {
            MemberEntity memberEntity = getMember(m.SerialId);
            SingletonMonoBehaviour<GameData>.Instance.SubMember1List[slot] = new MemberData(memberEntity, m.Grade-1);
            SingletonMonoBehaviour<GameData>.Instance.SubMember1List[slot].Position = m.Position;
            SingletonMonoBehaviour<GameData>.Instance.SubMember1List[slot].Grade = m.Grade;
            slot++;
        }
    }
}
