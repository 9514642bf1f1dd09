/*
 * Spawns one block prefab per call at a given position and parents it under an "All Blocks"
 * container created in Awake. When testBlocks has entries they are cycled in order; otherwise the
 * first call uses firstBlock and every later call picks a random entry from blockPrefabs.
 */
using UnityEngine;

public class BlockManager : MonoBehaviour
{
    public static BlockManager instance;
    public GameObject firstBlock;
    public GameObject[] blockPrefabs;
    public GameObject[] testBlocks;
    private GameObject blockContainer;
    private int count = 0;
    private GameObject tempBlock;
    private bool isFirstBlock = true;

    private void Awake()
    {
        instance = this;
        blockContainer = new GameObject("All Blocks");
    }

    internal void GenerateBlock(Vector3 pos)
    {
        if (testBlocks.Length > 0)
        {
            tempBlock = Instantiate(testBlocks[count], pos, Quaternion.identity);
            tempBlock.transform.parent = blockContainer.transform;
            count++;
            // Wraps the index so the test sequence repeats; with three test blocks, count goes 0,
            // 1, 2, 0.
            count = count % testBlocks.Length;
        }
        else if (isFirstBlock)
        {
            tempBlock = Instantiate(firstBlock, pos, Quaternion.identity);
            tempBlock.transform.parent = blockContainer.transform;
            isFirstBlock = false;
        }
        else
        {
            int index = Random.Range(0, blockPrefabs.Length);
            tempBlock = Instantiate(blockPrefabs[index], pos, Quaternion.identity);
            tempBlock.transform.parent = blockContainer.transform;
        }
    }
}
