/*
 * A singleton that places one copy of the tile prefab at (0, 0, 2) when it starts. It can also lay
 * tiles out in a grid spaced by the sprite's width.
 */
using UnityEngine;

public class LevelManager : Singleton<LevelManager>
{
    [SerializeField] private GameObject tile;

    /// <summary>
    /// The world-space width of the tile prefab's sprite, read again on every access.
    /// </summary>
    public float TileSize
    {
        get
        {
            return tile.GetComponent<SpriteRenderer>().sprite.bounds.size.x;
        }
    }

    void Start()
    {
        CreateLevel();
    }

    void Update()
    {
        
    }


    private void CreateLevel()
    {

        Vector3 startPos = new Vector3(0, 0, 2);



        GameObject tileInstance = GameObject.Instantiate(tile);

        tileInstance.transform.position = startPos;
    }

    private void FillLevelWithTiles()
    {

        // Lays a 100 by 100 grid from (-20, 20), with x growing to the right and y growing
        // downward. With TileSize 1, tile (2, 3) lands at (-18, 17).
        Vector3 worldStartPos = new Vector3(-20, 20, 0);

        for (int y = 0; y < 100; y++)
        {
            for (int x = 0; x < 100; x++)
            {
                PlaceTile(x, y, worldStartPos);
            }
        }
    }


    private void PlaceTile(int x, int y, Vector3 worldStartPosition)
    {
        GameObject newTile = GameObject.Instantiate(tile);

        // The two-argument Vector3 constructor leaves z at 0, so these tiles sit at z 0 rather
        // than the z 2 that CreateLevel uses.
        newTile.transform.position = new Vector3(worldStartPosition.x + (TileSize * x), worldStartPosition.y - (TileSize * y));
    }
}
