/*
 * Holds a manager's SerialId, copied from a ManagerEntity or left at 0 by the parameterless
 * constructor.
 */
using UnityEngine;

public class ManagerData
{
    public ManagerData()
    {
        
    }

    public ManagerData(ManagerEntity manager)
    {
        SerialId = manager.SerialId;
    }

    // Properties ------------------------------
    public int SerialId { get; set; }

}
