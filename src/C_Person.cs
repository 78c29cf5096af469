using UnityEngine;

public class C_Person : MonoBehaviour {

	/// <summary>
	/// Whether the person already has a helmet (kaska) and a trowel (masterok).
	/// </summary>
	public bool mv_have_kaska, mv_have_masterok;


}
