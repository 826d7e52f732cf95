using UnityEngine;

public class TerrainTextureChanger : MonoBehaviour
{
    public Terrain terrain;
    public GameObject hills;
    public GameObject desirt;
    public GameObject snow;
    public GameObject jungle;
    int Qid;
    // Start is called before the first frame update
    void Start()
    {

        // Reads the "Quest" preference; if the key is missing, Qid is 0.
        Qid = PlayerPrefs.GetInt("Quest");
    }

    // Update is called once per frame
    void Update()
    {
        print("s");
        if(Input.GetKey(KeyCode.P))
        {
            print("ssdd");
            // Holding P moves layers 0, 1 and 2 into layer 3; O, J and N do the same into layers
            // 0, 2 and 1.
            UpdateTerrainTexture(terrain.terrainData, 0, 3);
            UpdateTerrainTexture(terrain.terrainData, 1, 3);
            UpdateTerrainTexture(terrain.terrainData, 2, 3);
        }
        if (Input.GetKey(KeyCode.O))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 3, 0);
            UpdateTerrainTexture(terrain.terrainData, 1, 0);
            UpdateTerrainTexture(terrain.terrainData, 2, 0);
        }
        if (Input.GetKey(KeyCode.J))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 0, 2);
            UpdateTerrainTexture(terrain.terrainData, 1, 2);
            UpdateTerrainTexture(terrain.terrainData, 3, 2);
        }
        if (Input.GetKey(KeyCode.N))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 2, 1);
            UpdateTerrainTexture(terrain.terrainData, 0, 1);
            UpdateTerrainTexture(terrain.terrainData, 3, 1);
        }

        // GetKeyDown and GetKeyUp fire once per press; the GetKey branches above repeat every held
        // frame.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            print("ssdd");
            UpdateTerrainTexture(terrain.terrainData, 0,3);
        }

        if (Input.GetKeyUp(KeyCode.C))
        {
            UpdateTerrainTexture(terrain.terrainData, 3, 0);
        }
    }
    /// <summary>
    /// Moves all weight from one alphamap layer into another. Both indices must be below the
    /// terrain's layer count.
    /// </summary>
    static void UpdateTerrainTexture(TerrainData terrainData, int textureNumberFrom, int textureNumberTo)
    {
        //get all the alphamaps (basically like the texture map but for multiple textures)
        float[,,] maps = terrainData.GetAlphamaps(0, 0, terrainData.alphamapWidth, terrainData.alphamapHeight);
        // Each call reads and writes the whole alphamap, so calling it each held frame is costly.
        for (int x = 0; x < terrainData.alphamapWidth; x++)
        {
            for (int z = 0; z < terrainData.alphamapHeight; z++)
            {
                //at each x and z value, that represents the terrain at that point
                //the corresponding value in the maps array is an array of texture weights
                maps[x, z, textureNumberTo] += maps[x, z, textureNumberFrom];
                maps[x, z, textureNumberFrom] = 0;
            }
        }
        //apply the maps to the terrain
        terrainData.SetAlphamaps(0, 0, maps);
    }


    void greenToSnow()
    {
        UpdateTerrainTexture(terrain.terrainData, 0, 1);
    }

    void desertToGreen()
    {
        UpdateTerrainTexture(terrain.terrainData, 2, 0);
    }

    void greenToDesert()
    {
        UpdateTerrainTexture(terrain.terrainData, 0, 2);
    }

    void desertToSnow()
    {
        UpdateTerrainTexture(terrain.terrainData, 2, 1);
    }
    void SnowToGreen()
    {
        UpdateTerrainTexture(terrain.terrainData, 1, 0);
    }
    void SnowTODesert()
    {
        UpdateTerrainTexture(terrain.terrainData, 1, 2);
    }
}
