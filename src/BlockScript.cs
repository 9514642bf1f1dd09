/*
 * Turns three per-lane ItemType arrays into pooled obstacles placed along a block. On Start it may
 * first mirror the layout by swapping the left and right arrays. It then walks each lane, placing
 * a train, slanted train or barricade for each non-empty slot at a z offset taken from the slot
 * index. Consecutive Train slots in a lane share one randomly chosen colour, which is tracked in
 * currentTrainType and cleared at the start of each lane and at any non-Train slot.
 */
using UnityEngine;

public class BlockScript : MonoBehaviour
{
    public static BlockScript instance;
    /// <summary>
    /// Slot 0 sits initialTrainGap past the block origin, and each later slot is trainLength
    /// further on, so slot 2 is at 150 + 2 * 25 = 200.
    /// </summary>
    internal float initialTrainGap = 150;
    internal float trainLength = 25;

    public ItemType[] leftLaneItem;
    public ItemType[] centerLaneItem;
    public ItemType[] rightLaneItem;

    /// <summary>
    /// Colour of the train run in progress in the current lane; empty means the next Train slot
    /// picks a new colour.
    /// </summary>
    private string currentTrainType = string.Empty;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        SwapLanes();
        PopulateBlocks();
    }

    private void SwapLanes()
    {
        float random = UnityEngine.Random.value;
        // Half the time the left and right layouts are exchanged, so one block can appear
        // mirrored; the center lane never moves.
        if (random < 0.5f)
        {
            ItemType[] temp = leftLaneItem;
            leftLaneItem = rightLaneItem;
            rightLaneItem = temp;
        }
    }

    internal void PopulateBlocks()
    {
        PopulateAColumn(leftLaneItem, 0);
        PopulateAColumn(centerLaneItem, 1);
        PopulateAColumn(rightLaneItem, 2);
    }

    private void PopulateAColumn(ItemType[] data, int lanePos)
    {
        currentTrainType = string.Empty;
        for (int i = 0; i < data.Length; i++)
        {
            // Any non-Train slot, SlantTrain included, ends the run, so the next Train slot rolls
            // a fresh colour.
            if (data[i] != ItemType.Train)
            {
                currentTrainType = string.Empty;
            }

            if (data[i] == ItemType.None)
            {
                continue;
            }
            if (data[i] == ItemType.Train)
            {
                CreateTrain(i, lanePos);
            }
            if (data[i] == ItemType.SlantTrain)
            {
                CreateSlantTrain(i, lanePos);
            }
            if (data[i] == ItemType.Barigade)
            {
                CreateBarigade(i, lanePos);
            }
        }
    }

    private void CreateTrain(int i, int lanePos)
    {
        float xPos = GameManager.Instance.lanePositions[lanePos];
        float yPos = 0;
        float zPos = initialTrainGap + i * trainLength;

        Vector3 pos = new Vector3(xPos, yPos, zPos) + transform.position;

        GameObject temp;
        // The first Train of a run picks red or green with even odds (the integer Range excludes
        // 2) and records the choice for the Train slots that follow.
        if (currentTrainType == string.Empty)
        {
            int num = Random.Range(0, 2);
            if (num == 0)
            {
                temp = ObjectPoolingManager.instance.redTrainPool.GetObject();
                currentTrainType = "Red";
            }
            else
            {
                temp = ObjectPoolingManager.instance.greenTrainPool.GetObject();
                currentTrainType = "Green";
            }
        }
        else if (currentTrainType == "Red")
        {
            temp = ObjectPoolingManager.instance.redTrainPool.GetObject();
        }
        else if (currentTrainType == "Green")
        {
            temp = ObjectPoolingManager.instance.greenTrainPool.GetObject();
        }
        else
        {
            temp = ObjectPoolingManager.instance.greenTrainPool.GetObject();
        }

        // lanePos indexes GameManager's lanePositions, with 0, 1 and 2 used for left, center and
        // right by PopulateBlocks.
        temp.transform.position = pos;
        temp.SetActive(true);
    }

    private void CreateSlantTrain(int i, int lanePos)
    {
        float xPos = GameManager.Instance.lanePositions[lanePos];
        float yPos = 0;
        float zPos = initialTrainGap + i * trainLength;

        Vector3 pos = new Vector3(xPos, yPos, zPos) + transform.position;
        GameObject temp = ObjectPoolingManager.instance.slantTrainPool.GetObject();

        temp.transform.position = pos;
        temp.SetActive(true);
    }

    private void CreateBarigade(int i, int lanePos)
    {
        float xPos = GameManager.Instance.lanePositions[lanePos];
        float yPos = 0;
        float zPos = initialTrainGap + i * trainLength;

        Vector3 pos = new Vector3(xPos, yPos, zPos) + transform.position;
        GameObject temp;

        // Each barricade slot independently gets a small or large barricade with even odds.
        if (UnityEngine.Random.value < 0.5f)
        {
            temp = ObjectPoolingManager.instance.smallBarigadePool.GetObject();
        }
        else
        {
            temp = ObjectPoolingManager.instance.largeBarigadePool.GetObject();
        }

        temp.transform.position = pos;
        temp.SetActive(true);
    }
}
