/*
 * Spins the object about the world Z axis at Rate degrees per second while bRun is set; Start
 * clears bRun.
 */
using UnityEngine;

public class AutoRotation : MonoBehaviour
{
    Vector3 rotAngle;
    float rotateAngle;
    public bool bRun;
    bool Direction_right = false;
    public int Rate = 600;
	// Use this for initialization
	void Start ()
    {
        bRun = false;
        Direction_right = false;
	}
    void Update()
    {
        AutoRun();
    }
    void AutoRun()
    {
        if (!bRun)
            return;
        // The angle grows without wrapping; Rate 600 at 60 fps adds 10 degrees per frame.
        rotateAngle += Rate * Time.deltaTime;//多少度/秒
        if (Direction_right)
        {
            transform.rotation = Quaternion.AngleAxis(rotateAngle, -Vector3.forward);//度数 轴点x y z
        }
        else
        {
            transform.rotation = Quaternion.AngleAxis(rotateAngle, Vector3.forward);//度数 轴点x y z
        }
        
    }
}
