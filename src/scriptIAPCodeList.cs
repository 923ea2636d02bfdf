/*
 * Singleton holding inspector-set string lists for nitrous, transmission and tires, registered as
 * Instance in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Script IAP code list.
/// </summary>
public class scriptIAPCodeList : MonoSingleton<scriptIAPCodeList> 
{
	[SerializeField] private List<string> _nitrous;
	[SerializeField] private List<string> _transmission;
	[SerializeField] private List<string> _tires;

	void Awake()
	{
		Instance = this;
	}


}
