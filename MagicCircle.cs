/*
 * Shows a targeting circle, scaled to a range, that follows the held mouse and on release hides
 * itself and passes the release point to the stored callback. CreateMagicCircle is ignored while a
 * circle is already shown.
 */
using UnityEngine; public class MagicCircle : MonoBehaviour {
	
    public static MagicCircle instance;

	public GameObject magicCircle;

    public bool isCircleShow;

	AfterShowCircle callBack;

	void Start()
	{
        instance = this;
		isCircleShow = false;
        magicCircle = (GameObject)Instantiate(magicCircle, Vector3.zero, Quaternion.identity);
		magicCircle.SetActive(false);
		magicCircle.transform.position = new Vector3(1000,1000,0);
	}
	
	void Update()
	{
        if (Input.GetMouseButton(0) && isCircleShow)
		{
            Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // The circle is kept no further left than FENCE_X minus 20 and drawn 20 units above
            // the pointer; the point given to the callback gets neither adjustment.
            if (pos.x < Common.FENCE_X-20)
            {
                pos.x = Common.FENCE_X - 20;
            }

            pos.y += 20;

			magicCircle.transform.position = pos;

		}
        else if (Input.GetMouseButtonUp(0) && isCircleShow)
		{
			magicCircle.transform.position = new Vector3(1000,1000,0);
			magicCircle.SetActive(false);
			isCircleShow = false;

			callBack(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		}
	}

    public void CreateMagicCircle(float _range, AfterShowCircle _callback)
	{
		if(!isCircleShow)
		{
			magicCircle.SetActive(true);
			
			magicCircle.transform.localScale = Vector3.one;
			magicCircle.transform.localScale *= _range;

			isCircleShow = true;
			
			callBack = _callback;
		}
	}
	
}
