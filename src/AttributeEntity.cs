/// <summary>
/// One row of m_attribute: the bonuses of a player attribute.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class AttributeEntity
{
    public AttributeEntity()
    {
    }

    // Properties ------------------------------
    public int AttributeId { get; set; }
    public string Name { get; set; }
    public string Effect { get; set; }
    public int TriggerPercentage { get; set; }
    public int TopGroup { get; set; }
    public int MiddleGroup { get; set; }
    public int LastGroup { get; set; }
    public int GrowthSpeed { get; set; }
    public int RotRate { get; set; }
    public int LuckPoint { get; set; }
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
}
