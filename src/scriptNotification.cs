using UnityEngine;

/// <summary>
/// This method opens all notifications for actions demanded by selecting any upgardes
/// </summary>
public class scriptNotification : MonoSingleton<scriptNotification> 
{
	[SerializeField] private EnumNotificationType _instanceEnum;



    void Awake()
    {
        Instance = this;
    }
    public enum EnumNotificationType
    {
        Gas,
        Car
    }

    /// <summary>
    /// disables all notifications
    /// </summary>
    public void NotoficationHide()
    {
        scriptUI.Instance.GetCarNotificationText.gameObject.SetActive(false);
        scriptUI.Instance.GetGasNotificationText.gameObject.SetActive(false);
    }

	/// <summary>
	/// enables car notification if no car is selected
	/// </summary>
	/// <returns><c>true</c>, if car notice was shown, <c>false</c> otherwise.</returns>
    public bool IsCarSelectedNotice()
    {
        // Returns true when it has shown the notice; callers stop whatever action they were
        // taking.
        if (scriptJsonDataHandler.Instance.GetSetSelctedCar == null)
        {
            scriptUI.Instance.GetCarNotificationText.gameObject.SetActive(true);
            return true;
        }
        return false;
    }

	/// <summary>
	/// enables car notification if no car is selected, or gas notification if the selected car has no gas left
	/// </summary>
	/// <returns><c>true</c>, if a notice was shown, <c>false</c> otherwise.</returns>
    public bool IsCarRefill()
    {
        if (scriptJsonDataHandler.Instance.GetSetSelctedCar == null)
        {
            scriptUI.Instance.GetCarNotificationText.gameObject.SetActive(true);
            return true;

        }
        // Gas at or below zero blocks the action; the gas scale runs from 0 to 15 for full.
        if(scriptJsonDataHandler.Instance.GetSetSelctedCar.GetComponent<scriptVehicleUpgradedInfo>().ReturnVehicleClassReferece.GetSetGasValue <= 0)
        {
            scriptUI.Instance.GetGasNotificationText.gameObject.SetActive(true);
            return true;
        }
        return false;
    }

}
