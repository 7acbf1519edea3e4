using System;

/// <summary>
/// One row of m_member: a player who can join the team. Each stat has six columns, one per
/// limit-break stage: column n is the stat's value once n stages are cleared, and column n + 1 is
/// its cap while n stages are cleared. A value of 0 means the stage does not exist for that stat
/// (e.g. the pitching stats of a fielder). Filled by DbData; each property holds the column of the
/// same name in snake_case.
/// </summary>
public class MemberEntity
{
    /// <summary>
    /// The thirteen stats. The value is the stat's index in MemberData.StatusList.
    /// </summary>
    public enum StatusType
    {
        Meet = 0,
        Power,
        Run,
        Throw,
        Defensive,
        Speed,
        Control,
        Stamina,
        Slider,
        Curve,
        Fork,
        Sinker,
        Shoot
    }

    /// <summary>
    /// The four limit-break stages of each stat. The value is the flag's index in
    /// MemberData.LimitterStatusList: 4 x (int)StatusType + stage.
    /// </summary>
    public enum LimitterStatusType
    {
        Meet0 = 0, Meet1, Meet2, Meet3,
        Power0, Power1, Power2, Power3,
        Run0, Run1, Run2, Run3,
        Throw0, Throw1, Throw2, Throw3,
        Defensive0, Defensive1, Defensive2, Defensive3,
        Speed0, Speed1, Speed2, Speed3,
        Control0, Control1, Control2, Control3,
        Stamina0, Stamina1, Stamina2, Stamina3,
        Slider0, Slider1, Slider2, Slider3,
        Curve0, Curve1, Curve2, Curve3,
        Fork0, Fork1, Fork2, Fork3,
        Sinker0, Sinker1, Sinker2, Sinker3,
        Shoot0, Shoot1, Shoot2, Shoot3
    }

    /// <summary>
    /// Number of per-stage columns of each stat (0 to 5).
    /// </summary>
    private const int StageCount = 6;

    public MemberEntity()
    {
    }

    /// <summary>
    /// Lower limit of a stat while limitLevel stages are cleared: the stage column limitLevel.
    /// 0 when limitLevel is outside 0 to 5.
    /// </summary>
    public int PreviousLimit(StatusType type, int limitLevel)
    {
        return StageValue(type, limitLevel);
    }

    /// <summary>
    /// Cap of a stat while limitLevel stages are cleared: the stage column limitLevel + 1. A
    /// limit break is possible only once the stat sits exactly at this value. 0 when limitLevel is
    /// -1 (every stage cleared) or the column does not exist.
    /// </summary>
    public int NextLimit(StatusType type, int limitLevel)
    {
        if (limitLevel < 0)
        {
            return 0;
        }
        return StageValue(type, limitLevel + 1);
    }

    /// <summary>
    /// Cap of a stat after clearing stage limitLevel: the stage column limitLevel + 2. 0 means no
    /// further stage, so the stat cannot be broken again. 0 when limitLevel is -1 (every stage
    /// cleared) or the column does not exist.
    /// </summary>
    public int NextNextLimit(StatusType type, int limitLevel)
    {
        if (limitLevel < 0)
        {
            return 0;
        }
        return StageValue(type, limitLevel + 2);
    }

    /// <summary>
    /// The stage column of one stat; 0 for a stage outside 0 to 5.
    /// </summary>
    private int StageValue(StatusType type, int stage)
    {
        if (stage < 0 || stage >= StageCount)
        {
            return 0;
        }
        return StageValues(type)[stage];
    }

    /// <summary>
    /// The six stage columns of one stat, stage 0 first.
    /// </summary>
    private int[] StageValues(StatusType type)
    {
        switch (type)
        {
            case StatusType.Meet:
                return new int[] { Meet0, Meet1, Meet2, Meet3, Meet4, Meet5 };
            case StatusType.Power:
                return new int[] { Power0, Power1, Power2, Power3, Power4, Power5 };
            case StatusType.Run:
                return new int[] { Run0, Run1, Run2, Run3, Run4, Run5 };
            case StatusType.Throw:
                return new int[] { Throw0, Throw1, Throw2, Throw3, Throw4, Throw5 };
            case StatusType.Defensive:
                return new int[] { Defensive0, Defensive1, Defensive2, Defensive3, Defensive4, Defensive5 };
            case StatusType.Speed:
                return new int[] { Speed0, Speed1, Speed2, Speed3, Speed4, Speed5 };
            case StatusType.Control:
                return new int[] { Control0, Control1, Control2, Control3, Control4, Control5 };
            case StatusType.Stamina:
                return new int[] { Stamina0, Stamina1, Stamina2, Stamina3, Stamina4, Stamina5 };
            case StatusType.Slider:
                return new int[] { Slider0, Slider1, Slider2, Slider3, Slider4, Slider5 };
            case StatusType.Curve:
                return new int[] { Curve0, Curve1, Curve2, Curve3, Curve4, Curve5 };
            case StatusType.Fork:
                return new int[] { Fork0, Fork1, Fork2, Fork3, Fork4, Fork5 };
            case StatusType.Sinker:
                return new int[] { Sinker0, Sinker1, Sinker2, Sinker3, Sinker4, Sinker5 };
            case StatusType.Shoot:
                return new int[] { Shoot0, Shoot1, Shoot2, Shoot3, Shoot4, Shoot5 };
            default:
                throw new ArgumentOutOfRangeException("type", type, "not a stat");
        }
    }

    // Properties ------------------------------
    public int SerialId { get; set; }
    public int MemberId { get; set; }
    public int TypeId { get; set; }
    public int AttributeId { get; set; }
    public string Name { get; set; }
    public string Name2 { get; set; }
    public int DominantArm { get; set; }
    public int Pitcher { get; set; }
    public int Catcher { get; set; }
    public int First { get; set; }
    public int Second { get; set; }
    public int Third { get; set; }
    public int Short { get; set; }
    public int Outfielder { get; set; }
    public int TopGroup { get; set; }
    public int MiddleGroup { get; set; }
    public int LastGroup { get; set; }
    public int GrowthSpeed { get; set; }
    public int RotRate { get; set; }
    public int LuckPoint { get; set; }
    public int Meet0 { get; set; }
    public int Meet1 { get; set; }
    public int Meet2 { get; set; }
    public int Meet3 { get; set; }
    public int Meet4 { get; set; }
    public int Meet5 { get; set; }
    public int Power0 { get; set; }
    public int Power1 { get; set; }
    public int Power2 { get; set; }
    public int Power3 { get; set; }
    public int Power4 { get; set; }
    public int Power5 { get; set; }
    public int Run0 { get; set; }
    public int Run1 { get; set; }
    public int Run2 { get; set; }
    public int Run3 { get; set; }
    public int Run4 { get; set; }
    public int Run5 { get; set; }
    public int Throw0 { get; set; }
    public int Throw1 { get; set; }
    public int Throw2 { get; set; }
    public int Throw3 { get; set; }
    public int Throw4 { get; set; }
    public int Throw5 { get; set; }
    public int Defensive0 { get; set; }
    public int Defensive1 { get; set; }
    public int Defensive2 { get; set; }
    public int Defensive3 { get; set; }
    public int Defensive4 { get; set; }
    public int Defensive5 { get; set; }
    public int Speed0 { get; set; }
    public int Speed1 { get; set; }
    public int Speed2 { get; set; }
    public int Speed3 { get; set; }
    public int Speed4 { get; set; }
    public int Speed5 { get; set; }
    public int Control0 { get; set; }
    public int Control1 { get; set; }
    public int Control2 { get; set; }
    public int Control3 { get; set; }
    public int Control4 { get; set; }
    public int Control5 { get; set; }
    public int Stamina0 { get; set; }
    public int Stamina1 { get; set; }
    public int Stamina2 { get; set; }
    public int Stamina3 { get; set; }
    public int Stamina4 { get; set; }
    public int Stamina5 { get; set; }
    public int Slider0 { get; set; }
    public int Slider1 { get; set; }
    public int Slider2 { get; set; }
    public int Slider3 { get; set; }
    public int Slider4 { get; set; }
    public int Slider5 { get; set; }
    public int Curve0 { get; set; }
    public int Curve1 { get; set; }
    public int Curve2 { get; set; }
    public int Curve3 { get; set; }
    public int Curve4 { get; set; }
    public int Curve5 { get; set; }
    public int Fork0 { get; set; }
    public int Fork1 { get; set; }
    public int Fork2 { get; set; }
    public int Fork3 { get; set; }
    public int Fork4 { get; set; }
    public int Fork5 { get; set; }
    public int Sinker0 { get; set; }
    public int Sinker1 { get; set; }
    public int Sinker2 { get; set; }
    public int Sinker3 { get; set; }
    public int Sinker4 { get; set; }
    public int Sinker5 { get; set; }
    public int Shoot0 { get; set; }
    public int Shoot1 { get; set; }
    public int Shoot2 { get; set; }
    public int Shoot3 { get; set; }
    public int Shoot4 { get; set; }
    public int Shoot5 { get; set; }
    // Left at 0 when skill_list is NULL.
    public int SkillList { get; set; }
    public int UnlockTurn { get; set; }
    public int StarMember { get; set; }
    // A price_id of m_price, not an amount.
    public int Price { get; set; }
    public string PictureId { get; set; }
    // Left null when personality is NULL.
    public string Personality { get; set; }
}
