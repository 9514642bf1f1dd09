/*
 * Helpers shared by the tests, which run one at a time because they all drive one static engine
 * and its singletons. Start wipes PlayerPrefs, builds the scene and runs one frame before any
 * named blocks replace BlockManager's testBlocks. The other helpers then feed text commands to the
 * host in order and find or place prefab copies relative to the player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh start of the scene with nothing saved, driven by the start's own commands.
static class Run
{
    public static void Start(params string[] testBlocks)
    {
        PlayerPrefs.DeleteAll();
        Engine.Start(Scene.Build);
        Engine.Frame();
        if (testBlocks.Length > 0)
        {
            BlockManager.instance.testBlocks = testBlocks.Select(Block).ToArray();
        }
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Do(command);
        }
    }

    public static void Play() => Do("send MainMenu PlayButton", "send CharacterSelection OnButtonPress Play");

    /// <summary>
    /// The first block is searched along with the block prefabs; First throws when no block has
    /// that name.
    /// </summary>
    public static GameObject Block(string name) =>
        BlockManager.instance.blockPrefabs.Append(BlockManager.instance.firstBlock).First(b => b.name == name);

    /// <summary>
    /// Only copies made by Instantiate carry the "(Clone)" suffix, so prefabs and scene originals
    /// are left out.
    /// </summary>
    public static GameObject[] Active(string name) => Object.FindObjectsOfType<GameObject>().Where(g => g.name == name + "(Clone)").ToArray();

    // A copy of a prefab on the track, ahead of the player.
    public static GameObject Place(GameObject prefab, float x, float ahead) =>
        Object.Instantiate(prefab, new Vector3(x, 0, Player.z + ahead), Quaternion.identity);

    /// <summary>
    /// The coin pool's first object serves as the prefab for placed coins.
    /// </summary>
    public static GameObject Coin => ObjectPoolingManager.instance.coinPool.objectToPool[0];

    public static Vector3 Player => PlayerScript.instance.transform.position;
}
