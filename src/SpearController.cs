using UnityEngine;

/// <summary>
/// Once started, flies left at speed while the status is PLAYING and removes itself when the
/// player is 1000 units past it.
/// </summary>
public class SpearController : MonoBehaviour {
    public float speed;
    public PlayerController playerController;
    bool isRun;

    public void StartSpear()
    {
        isRun = true;
    }

    void Update () {
        if (!isRun) return;
        if (GameState.Instance.status == STATUS.PLAYING)
        {
            transform.Translate(Vector3.left * speed * Time.deltaTime);
        }
        if (playerController.transform.localPosition.x - transform.localPosition.x > 1000f)
        {
            Destroy(gameObject);
        }
    }
}
