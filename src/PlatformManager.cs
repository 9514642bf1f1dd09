/*
 * Keeps the track running by chaining platforms. gameStartFunction spawns the first
 * minNoOfPlatform platforms 0.3 s apart, and RePosition later moves a passed platform to the
 * current spawn point and adds a power-up there. Each platform's "Spwan Point" child marks where
 * the next one starts, and each placement asks BlockManager for a block.
 */
using UnityEngine;
using System.Collections;

public class PlatformManager : MonoBehaviour
{
    public static PlatformManager instance;
    public Vector3 startPos;
    public GameObject[] platform;
    internal Vector3 spawnPoint;
    internal Vector3 spawnPoint2;
    public ArrayList platformArrayList;

    public int minNoOfPlatform = 4;
    private int Count = 0;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    public void gameStartFunction()
    {
        platformArrayList = new ArrayList();
        spawnPoint = startPos;
        StartCoroutine(GenerateInitialPlatforms());
    }

    IEnumerator GenerateInitialPlatforms()
    {
        for (int i = 0; i < minNoOfPlatform; i++)
        {
            Count += 1;

            // Count keeps rising across calls, so platform needs at least minNoOfPlatform entries
            // for each start.
            GameObject temp = Instantiate(platform[Count - 1], spawnPoint, Quaternion.identity);
            spawnPoint = temp.transform.Find("Spwan Point").position;
            platformArrayList.Add(temp);
            BlockManager.instance.GenerateBlock(temp.transform.position);

            yield return new WaitForSeconds(0.3f);
        }
    }

    internal void RePosition(Transform temp)
    {
        temp.position = spawnPoint;
        spawnPoint = temp.Find("Spwan Point").position;
        BlockManager.instance.GenerateBlock(temp.transform.position);
        PowerUpGenerator.instance.GenerateRandomPower(spawnPoint);
    }
}
