/*
 * Camera follower: Start records the offset between camera and player when both exist, and each
 * LateUpdate while playing keeps the camera's x at the player's x plus that offset, leaving y and
 * z unchanged. Running in LateUpdate places the camera after the player has moved that frame.
 */
using UnityEngine;

public class ZoomCamera : SingletonObject<ZoomCamera> {
    public Vector3 offset;
    public static bool isZoomed = false;
    public int zoom = 80;
    public int normal = 60;
    public float smooth = 2f;
    public Vector3 posScale = new Vector3();

    void Start()
    {
        if(RootHandler.Instance.playHandler != null &&  RootHandler.Instance.playHandler.player !=null)
        {
            offset = transform.localPosition - RootHandler.Instance.playHandler.player.transform.localPosition;
            transform.localPosition = new Vector3(RootHandler.Instance.playHandler.player.transform.localPosition.x + offset.x, transform.localPosition.y, transform.localPosition.z);
            Debug.Log("Start");
        }
       
       
     
        
    }
    
    void LateUpdate()
    {
        if (GameState.Instance.status == STATUS.PLAYING)
        {
            if (RootHandler.Instance.playHandler != null && RootHandler.Instance.playHandler.player != null)
            {
                transform.localPosition = new Vector3(RootHandler.Instance.playHandler.player.transform.localPosition.x + offset.x, transform.localPosition.y, transform.localPosition.z);
            }
              
        }
    }
    
   
    public void ZoomCam()
    {
        // Each call moves the field of view a fraction Time.deltaTime × smooth of the way toward
        // zoom, so repeated calls ease in.
        GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, zoom, Time.deltaTime * smooth);
    }
}
