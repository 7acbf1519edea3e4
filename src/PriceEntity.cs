/// <summary>
/// One row of m_price: the amount in points that a price id stands for.
/// Filled by DbData; each property holds the column of the same name in snake_case.
/// </summary>
public class PriceEntity
{
    public PriceEntity()
    {
    }

    // Properties ------------------------------
    public int PriceId { get; set; }
    public int Price { get; set; }
}
