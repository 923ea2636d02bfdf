/*
 * Serializable container holding one flag, _isVirtualMoney, for Unity serialization.
 */
using UnityEngine;

[System.Serializable]
public class isIAPUpgrade{
	public bool _isVirtualMoney;
}
