using UnityEngine;

/// <summary>
/// Marks the opponent's car; it takes the place of scriptGetVehicleUpgrade, which is for the
/// player's car.
/// </summary>
public class scriptCarAIUpgrades : MonoBehaviour
{
}
