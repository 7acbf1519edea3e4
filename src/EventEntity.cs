/// <summary>
/// One row of m_event, as read by DbData.getEventDataList (enemy_team_id, message, picture_id).
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class EventEntity
{
    public EventEntity()
    {
    }

    // Properties ------------------------------
    /// <summary>
    /// Team played on this turn. DbData stores 0 when enemy_team_id is NULL; callers treat both
    /// null and 0 as "no match".
    /// </summary>
    public int? EnemyTeamId { get; set; }
    public string Message { get; set; }
    public string PictureId { get; set; }
}
