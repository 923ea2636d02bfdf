using UnityEngine;

/// <summary>
/// (class) script initial gear ration
/// 
/// Description:
///     This class, script initial gear ration, is responsible for carrying the initial values of the gear ratios for the selected car
/// </summary>
///  
public class scriptInitialGearRation : MonoBehaviour
{
    // initial gear ratio
    [SerializeField]
    private float[] _initGearRatio;

    /// <summary>
    /// Changed ratios start as whatever the inspector holds.
    /// </summary>
    [SerializeField]
    private float[] _changeGearRatio;

    // getters and setters
    public float[] GetInitGearRation
    {
        get { return _initGearRatio; }
    }
    public float[] GetChangedGearRation
    {
        get { return _changeGearRatio; }

        // The setter swaps the whole array reference rather than copying elements.
        set
        {
            _changeGearRatio = value;
        }
    }
}
