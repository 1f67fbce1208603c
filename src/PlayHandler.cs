/*
 * Gameplay spawner: Start marks the game as playing, picks first delays and creates the player,
 * and each playing frame counts down three timers that spawn spears, traps and coins from
 * SimplePool ahead of the player. Each spawned object is given the player's PlayerController and
 * then started. ShowGameOver puts the game-over panel under the camera.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayHandler : MonoBehaviour {

    public List<GameObject> list_enemy;
    public List<GameObject> list_coin;
    public List<GameObject> list_platform;
    public GameObject prb_player;
    public GameObject player;
    public GameObject current_platform;
    public GameObject platform;

    public GameObject prb_spear;
    public GameObject prb_trap;
    public GameObject prb_gameover;

    /// <summary>
    /// Mirrors the x scale so spawned spears and traps face the other way.
    /// </summary>
    Vector3 scale = new Vector3(-1f, 1f, 1f);

    float timeSpear;
    float timeCoin;
    float timeTrap;
    PlayerController playerController;
	// Use this for initialization
	void Start () {
        GameState.Instance.status = STATUS.PLAYING;
       
        // Random.Range with int arguments excludes the maximum, so the first spear comes after 2
        // or 3 seconds and the first trap after 3 to 6. timeCoin starts at 0, so a coin spawns on
        // the first playing frame.
        timeSpear = Random.Range(2, 4);
        timeTrap = Random.Range(3, 7);
        SpawnPlayer();

    }
	
	void Update () {
        if(GameState.Instance.status == STATUS.PLAYING)
        {
            SpawnSpear();
            SpawnTrap();
            SpawnCoin();
        }
	}

    public void Spawn(Vector3 posTo,  Vector3 posFrom, GameObject obj)
    {
        // Once the player passes half the current platform's x, one of the first two platform
        // prefabs is added and shifted right by its BoxCollider2D width.
        if(player.transform.localPosition.x > current_platform.transform.localPosition.x / 2)
        {
            current_platform  = Instantiate(list_platform[Random.Range(0, 2)], RootHandler.Instance.transform);
            current_platform.transform.localPosition += new Vector3(current_platform.GetComponent<BoxCollider2D>().size.x, 0f, 0f);
        }

      
        
    }

    public void SpawnPlayer()
    {
        player = Instantiate(prb_player, transform);
        player.transform.localPosition = new Vector3(0f, 0f, 0f);
        playerController = player.GetComponent<PlayerController>();
    }

    public void SpawnSpear()
    {
        timeSpear -= Time.deltaTime;
        if (timeSpear < 0f)
        {
            GameObject obj = SimplePool.Spawn(prb_spear, Vector3.zero);
            obj.transform.SetParent(transform);
            obj.transform.localScale = scale;
            // Spears appear 2000 units ahead of the player at a random height from -200 to 399.
            obj.transform.localPosition = new Vector3(player.transform.localPosition.x + 2000f, Random.Range(-200, 400), 0f);
            
            timeSpear = Random.Range(2, 4);
            SpearController spear = obj.GetComponent<SpearController>();
            spear.playerController = playerController;
            spear.StartSpear();


        }
    }

    public void SpawnTrap()
    {
        timeTrap -= Time.deltaTime;
        if (timeTrap < 0f)
        {
            GameObject obj = SimplePool.Spawn(prb_trap, Vector3.zero);
            obj.transform.SetParent(transform);
            obj.transform.localScale = scale;
            obj.transform.localPosition = new Vector3(player.transform.localPosition.x + Random.Range(300, 700), -500f);

            // Later traps come every 5 to 9 seconds, a longer gap than the first one.
            timeTrap = Random.Range(5, 10);
            TrapController trap = obj.GetComponent<TrapController>();
            trap.playerController = playerController;
            trap.StartTrap();
        }
    }

    public void SpawnCoin()
    {
        timeCoin -= Time.deltaTime;
        if (timeCoin < 0f)
        {
            GameObject obj = SimplePool.Spawn(list_coin[Random.Range(0, list_coin.Count)], Vector3.zero);
            obj.transform.SetParent(transform);
            obj.transform.localScale = Vector3.one;
            // Coins appear 1000 to 1499 units ahead at heights 100 to 299, and the next comes 5 to
            // 9 seconds later.
            obj.transform.localPosition = new Vector3(player.transform.localPosition.x + Random.Range(1000, 1500), Random.Range(100, 300));

            timeCoin = Random.Range(5, 10);
            CoinController coin = obj.GetComponent<CoinController>();
            coin.playerController = playerController;
            coin.StartCoin();
        }
    }
    public void ShowGameOver()
    {
        Instantiate(prb_gameover, ZoomCamera.instance.transform);
    }
}
