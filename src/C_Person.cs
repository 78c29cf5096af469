using UnityEngine;

public class C_Person : MonoBehaviour {

	/// <summary>
	/// Flags per person; only their names are shown here.
	/// </summary>
	public bool mv_have_kaska, mv_have_masterok;


}
