/// <summary>
/// One row of m_dominant_arm: the label and effect text of a dominant-arm id.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class DominantArmEntity
{
    public DominantArmEntity()
    {
    }

    // Properties ------------------------------
    public int DominantArmId { get; set; }
    public string DominantArm { get; set; }
    // Filled from the column effect; the property name is spelled as the game uses it.
    public string Effecct { get; set; }
}
