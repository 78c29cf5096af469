/*
 * Moves a draggable image. Start saves its resting scale, raised to 0.05 on all axes when x is
 * below 0.05; f_ScaleUp enlarges the image, and f_Move eases it after the pointer. The return
 * methods bring it back to toStart, a static point shared by every instance. Once within 0.05 of
 * toStart they restore the saved scale and, through the ref parameters, set the caller's flag to
 * false and its image reference to null.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Image it's inp image
/// </summary>
public class InpImage : MonoBehaviour
{
    //Variables
    #region
    private Vector3 start_scale;
    public int id;
    public bool need;
    public static Vector3 toStart;
    public C_Enums.Type type;
    public C_Enums.Scene6 element;
    #endregion
    //unity
    #region
    void Start()
    {
        start_scale = this.transform.localScale;
        if (this.transform.localScale.x < 0.05f)
        {
            start_scale = new Vector3(0.05f, 0.05f, 0.05f);
        }
    }
    #endregion
    //methods
    #region
    /// <summary>
    /// Zoom up
    /// </summary>
    public InpImage f_ScaleUp()
    {
        // Grows x and y by 20%, so 1 becomes 1.2, sets z to 0 and returns this for chaining.
        this.transform.localScale = new Vector3(this.transform.localScale.x + this.transform.localScale.x * 0.2f, this.transform.localScale.y + this.transform.localScale.y * 0.2f, 0);
        this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        return this;
    }
    /// <summary>
    /// Move from mouse origin
    /// </summary>
    public void f_Move()
    {
        Ray camera = Camera.main.ScreenPointToRay(Input.mousePosition);
        // A t of deltaTime × 15 closes a share of the gap each frame, a quarter at 60 fps.
        this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(camera.origin.x, camera.origin.y, this.transform.position.z), Time.deltaTime * 15);
    }
    public void f_returnToStart(ref bool make, bool play_s, ref InpImage image)
    {
        this.transform.position = Vector3.MoveTowards(this.transform.position, InpImage.toStart, Time.deltaTime * 10);
        if (Vector3.Distance(this.transform.position, InpImage.toStart) < 0.05f)
        {
            make = false;
            image = null;
            this.transform.localScale = start_scale;
            play_s = false;
        }
    }

    public void f_returnToStartQuick(ref bool make, bool play_s, ref InpImage image)
    {
        // Jumping straight to toStart makes the check below pass on the first call.
        this.transform.position = InpImage.toStart;
        if (Vector3.Distance(this.transform.position, InpImage.toStart) < 0.05f)
        {
            make = false;
            image = null;
            this.transform.localScale = start_scale;
            play_s = false;
        }
    }
    #endregion
}
