using UnityEngine;

/// <summary>
/// Once started, removes itself when the player is 1000 units past it.
/// </summary>
public class CoinController : MonoBehaviour {
    public PlayerController playerController;
    bool isRun;

    public void StartCoin()
    {
        isRun = true;
    }

    void Update () {
        if (isRun && playerController.transform.localPosition.x - transform.localPosition.x > 1000f)
        {
            Destroy(gameObject);
        }
    }
}
