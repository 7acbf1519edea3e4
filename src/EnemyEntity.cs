/// <summary>
/// One row of m_enemy_team: one player of an opposing team.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class EnemyEntity
{
    public EnemyEntity()
    {
    }

    // Properties ------------------------------
    public int SerialId { get; set; }
    public int TeamId { get; set; }
    public int BattingOrder { get; set; }
    public int Position { get; set; }
    public int Grade { get; set; }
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
    public int Meet { get; set; }
    public int Power { get; set; }
    public int Run { get; set; }
    public int Throw { get; set; }
    public int Defensive { get; set; }
    public int Speed { get; set; }
    public int Control { get; set; }
    public int Stamina { get; set; }
    public int Slider { get; set; }
    public int Curve { get; set; }
    public int Fork { get; set; }
    public int Sinker { get; set; }
    public int Shoot { get; set; }
    // Filled from the column skill_id; left at 0 when that column is NULL.
    public int SkillId { get; set; }
    public string PictureId { get; set; }
    // Left null when personality is NULL.
    public string Personality { get; set; }
}
