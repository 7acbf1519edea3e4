/// <summary>
/// One row of m_training: the effect of one training menu at one level.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class TrainingEntity
{
    public TrainingEntity()
    {
    }

    // Properties ------------------------------
    public int SerialId { get; set; }
    public int TrainingId { get; set; }
    public string Name { get; set; }
    public int TrainingLevel { get; set; }
    public int Meet { get; set; }
    public int Power { get; set; }
    public int Run { get; set; }
    public int Throw { get; set; }
    public int Defence { get; set; }
    public int Speed { get; set; }
    public int Controll { get; set; }
    public int Stamina { get; set; }
    public int BreakingBall { get; set; }
    public int MeetDegree { get; set; }
    public int PowerDegree { get; set; }
    public int RunDegree { get; set; }
    public int ThrowDegree { get; set; }
    public int DefenceDegree { get; set; }
    public int SpeedDegree { get; set; }
    public int ControllDegree { get; set; }
    public int StaminaDegree { get; set; }
    public int BreakingBallDegree { get; set; }
}
