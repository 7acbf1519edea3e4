/// <summary>
/// One row of m_random_event: a random event that can happen to a member.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class RandomEventEntity
{
    public RandomEventEntity()
    {
    }

    // Properties ------------------------------
    public int SerialId { get; set; }
    public int GroupId { get; set; }
    public int HappenPercentage { get; set; }
    public string Name { get; set; }
    public int Point { get; set; }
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
    public string Comment { get; set; }
}
