/*
 * Checks two components outside any level. One is InpImage's drag behaviour: scaling up, following
 * the pointer, and returning frame by frame to a start point. The other is Autoborder pinning
 * objects to the left and right screen edges. Both run against a camera made by f_MainCamera at x
 * = 0.
 */
using UnityEngine;
using Xunit;

public class C_EngineTests : C_TestBase
{
    [Fact]
    public void f_DragScalesFollowsThePointerAndReturns()
    {
        Camera camera = f_MainCamera(0).GetComponent<Camera>();
        GameObject item = new GameObject("item");
        item.transform.position = new Vector3(2, 1, 0);
        InpImage image = item.AddComponent<InpImage>();
        C_Engine.f_Step();

        Assert.Same(image, image.f_ScaleUp());
        // Scale becomes 1.2 in x and y while z stays 0.
        Assert.Equal(new Vector3(1.2f, 1.2f, 0), item.transform.localScale);

        C_Engine.f_Mouse(camera.WorldToScreenPoint(new Vector3(6, 1, 0)), false, true, false);
        image.f_Move();
        // With the pointer over world (6, 1, 0), one f_Move call is expected to leave the item at
        // (3, 1, 0), not on the pointer.
        Assert.Equal(new Vector3(3, 1, 0), item.transform.position);

        // toStart is static, so it is set before the return. The loop calls f_returnToStart once
        // per frame until it clears make. That is expected after 6 frames, with held set to null
        // and position and scale restored.
        InpImage.toStart = new Vector3(2, 1, 0);
        bool make = true;
        InpImage held = image;
        int frames = 0;
        while (make)
        {
            C_Engine.f_Step();
            held.f_returnToStart(ref make, false, ref held);
            frames++;
        }
        Assert.Equal(6, frames);
        Assert.Null(held);
        Assert.Equal(new Vector3(2, 1, 0), item.transform.position);
        Assert.Equal(Vector3.one, item.transform.localScale);
    }

    [Fact]
    public void f_AutoborderPinsBothSidesToTheScreenEdge()
    {
        f_MainCamera(0);
        GameObject left = new GameObject("left");
        left.transform.position = new Vector3(0, 2, 0);
        left.AddComponent<Autoborder>();
        GameObject right = new GameObject("right");
        right.AddComponent<Autoborder>().me_autoborder = Autoborder.Autoborber.Right;
        C_Engine.f_Step();

        // With the camera at x = 0 the edges are expected at ±8.889; y keeps its value of 2.
        Assert.Equal(-8.889f, left.transform.position.x, 3);
        Assert.Equal(2f, left.transform.position.y);
        Assert.Equal(8.889f, right.transform.position.x, 3);
    }
}
