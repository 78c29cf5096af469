/*
 * Once at start, moves the object's x to the world x of a fixed screen point, negated when set to
 * Right.
 */
using UnityEngine;

public class Autoborder : MonoBehaviour 
{
	public enum Autoborber {Left, Right}
	public Autoborber me_autoborder;
	void Start () 
	{
		Vector3 border = Camera.main.ScreenToWorldPoint (new Vector3(0,1080 - 959, 0));

		transform.position = new Vector3 (me_autoborder == Autoborber.Right ? -border.x : border.x, transform.position.y, transform.position.z);

	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
