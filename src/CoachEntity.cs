/// <summary>
/// One row of m_coach: a coach the team can hire.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class CoachEntity
{
    public CoachEntity()
    {
    }

    // Properties ------------------------------
    public int SerialId { get; set; }
    public string Name { get; set; }
    public string Name2 { get; set; }
    public int SkillId { get; set; }
    public int UnlockTurn { get; set; }
    // A price_id of m_price, not an amount.
    public int Price { get; set; }
    public string PictureId { get; set; }
    // Left null when personality is NULL.
    public string Personality { get; set; }
}
