/*
 * Endless parallax background: while playing, the whole group drifts right at speedParallax per
 * second, and when the camera nears the rightmost child the leftmost child is moved past it, so
 * the children form a recycled ring. leftIndex and rightIndex mark the ring ends and are valid
 * only after Start fills the child array.
 */
using UnityEngine;

public class BackgroundScrolling : MonoBehaviour {
	public float speedParallax;
	public GameObject NGUIcamera;
	public Transform[] list_trans_child;
	public float backgroundSize;	
	private int leftIndex;
	private int rightIndex;
	private float lastCameraX;
    
    void Start () {
		NGUIcamera = GameObject.FindGameObjectWithTag("MainCamera");
		lastCameraX = NGUIcamera.transform.localPosition.x;
		list_trans_child = new Transform[transform.childCount];

		for (int i = 0; i < transform.childCount; i++)
		{
			list_trans_child[i] = transform.GetChild(i);
		}
		leftIndex = 0;
		rightIndex = list_trans_child.Length - 1;
	}

    void Update()
    {
        if (GameState.Instance.status == STATUS.PLAYING)
        {
            transform.Translate(Vector3.right * speedParallax * Time.deltaTime);
            if (NGUIcamera.transform.localPosition.x - transform.localPosition.x  > list_trans_child[rightIndex].localPosition.x - 2000f)
            {

                ScrollingHorizontal();
                Debug.Log("Scrolling Backgrond");
            }
        }
    }
	
	public void ScrollingHorizontal()
	{
		// The left piece is placed one backgroundSize to the right of the right piece, at a fixed
		// height of -163.
		list_trans_child[leftIndex].localPosition = Vector3.right * (list_trans_child[rightIndex].localPosition.x + backgroundSize) - new Vector3(0f, 163f, 0f) ;

		// The moved piece becomes the new right end and the left index wraps: with 3 children,
		// left 0 and right 2 become left 1 and right 0.
		rightIndex = leftIndex;
		leftIndex++;
		if ( leftIndex == list_trans_child.Length)
		{
			leftIndex = 0;
		}
	}
}
