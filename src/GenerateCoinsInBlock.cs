/*
 * Scatters coin rows over a block's free slots, reading the lane layout from the sibling
 * BlockScript on Start. Each slot that is empty or holds a barricade gets, with even odds, a row
 * of three pooled coins in that lane.
 */
using UnityEngine;

public class GenerateCoinsInBlock : MonoBehaviour
{

    private BlockScript myBlockScript;
    private ItemType[] leftLaneItem;
    private ItemType[] centerLaneItem;
    private ItemType[] rightLaneItem;

    private int noOfCoinInOneRow = 3;
    // Use this for initialization
    void Start()
    {
        myBlockScript = GetComponent<BlockScript>();
        leftLaneItem = myBlockScript.leftLaneItem;
        centerLaneItem = myBlockScript.centerLaneItem;
        rightLaneItem = myBlockScript.rightLaneItem;
        GenerateCoins();
    }

    void GenerateCoins()
    {
        // Loops over the left array's length and uses that index for the other two arrays, so all
        // three must be at least that long.
        for (int i = 0; i < myBlockScript.leftLaneItem.Length; i++)
        {
            if (leftLaneItem[i] == ItemType.None || leftLaneItem[i] == ItemType.Barigade)
            {
                GenerateCoins(0, i);
            }
            if (centerLaneItem[i] == ItemType.None || centerLaneItem[i] == ItemType.Barigade)
            {
                GenerateCoins(1, i);
            }
            if (rightLaneItem[i] == ItemType.None || rightLaneItem[i] == ItemType.Barigade)
            {
                GenerateCoins(2, i);
            }
        }
    }

    public void GenerateCoins(int laneIndex, int positionIndex)
    {
        if (UnityEngine.Random.value < 0.5f)
            return;
        float xPos = GameManager.Instance.lanePositions[laneIndex];
        float yPos = 0;
        float zPos = 0;
        for (int i = 0; i < noOfCoinInOneRow; i++)
        {
            // The first coin sits 3 units past the slot's obstacle position; with a gap of 150, a
            // length of 25 and slot 1, that is block z + 178, and each later coin adds
            // gapBetweenCoins.
            zPos = (this.transform.position.z + (positionIndex) * myBlockScript.trainLength) + myBlockScript.initialTrainGap + 3;
            zPos += (i * GameManager.Instance.gapBetweenCoins);

            GameObject temp = ObjectPoolingManager.instance.coinPool.GetObject();
            temp.transform.position = new Vector3(xPos, yPos, zPos);
            temp.SetActive(true);
        }
    }
}
