/// <summary>
/// One row of m_good_match2: links one member to one synergy.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class GoodMatch2Entity
{
    public GoodMatch2Entity()
    {
    }

    // Properties ------------------------------
    public int SerialId { get; set; }
    public int GoodMatchId { get; set; }
    public int MemberId { get; set; }
}
