/// <summary>
/// One row of m_title: a title the player can earn.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class TitleEntity
{
    public TitleEntity()
    {
    }

    // Properties ------------------------------
    public int SerialId { get; set; }
    public string Name { get; set; }
    public string Comment { get; set; }
}
