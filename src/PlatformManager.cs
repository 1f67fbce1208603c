/*
 * Endless ground: Start lays three tiles end to end, then each time the player moves far enough
 * right one random tile is appended and the oldest destroyed, keeping three. SpawnX is the next
 * tile's x and grows by tileLength per spawn.
 */
using System.Collections.Generic;
using UnityEngine;


public class PlatformManager : MonoBehaviour {
    public GameObject[] titlePrefabs;


    private List<GameObject> activeTiles;
    GameObject go;
    float SpawnX = -1f;

    float tileLength = 1970f;

    int TilesOnScreen = 3;
   
    void Start () {

        titlePrefabs[0].GetComponent<UISprite>().enabled = true;
        titlePrefabs[1].GetComponent<UISprite>().enabled = true;

        activeTiles = new List<GameObject>();

        for(int i = 0; i < TilesOnScreen; i++)
        {
            SpawnTile(-1);
        }
    }
	

	void Update () {
        if(RootHandler.Instance.playHandler.player != null)
        {
            // Example: after three spawns SpawnX is -1 + 3 × 1970 = 5909, so the right side is
            // 5909 - 5910 = -1, and a tile is added once the player's x passes 1999.
            if (RootHandler.Instance.playHandler.player.transform.localPosition.x -2000f > SpawnX - TilesOnScreen * tileLength )
            {

                SpawnTile(-1);
                DeleteTile();
            }
        }
       
	}

    private void SpawnTile(int prefabIndex = -1)
    {
          go = Instantiate(titlePrefabs[Random.Range(0, titlePrefabs.Length)]);
        go.transform.SetParent(transform);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.right * SpawnX - new Vector3(0f, 700f, 0f);
        SpawnX += tileLength;
       
        activeTiles.Add(go);
       

    }

    private void DeleteTile()
    {
        Destroy(activeTiles[0]);
        activeTiles.RemoveAt(0);

    }
}
