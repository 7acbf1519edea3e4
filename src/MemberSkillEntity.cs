/// <summary>
/// One row of m_member_skill: a skill a player can use in a match.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class MemberSkillEntity
{
    public MemberSkillEntity()
    {
    }

    // Properties ------------------------------
    public int SkillId { get; set; }
    public string Name { get; set; }
    public int TriggerPercentage { get; set; }
    public int RandomNumAttack { get; set; }
    public int RandomNumDefence { get; set; }
}
