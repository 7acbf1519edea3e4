/// <summary>
/// One row of m_enemy_team_name: the names of an opposing team.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class EnemyTeamNameEntity
{
    public EnemyTeamNameEntity()
    {
    }

    // Properties ------------------------------
    public int TeamId { get; set; }
    public string Name { get; set; }
    public string ScoreboardName { get; set; }
}
