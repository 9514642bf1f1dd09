/*
 * Gives other scripts access to the coin, train and barricade pools through a static instance set
 * in Awake.
 */
using UnityEngine;

public class ObjectPoolingManager : MonoBehaviour
{
    public static ObjectPoolingManager instance;
    public ObjectPooling coinPool;
    public ObjectPooling redTrainPool;
    public ObjectPooling greenTrainPool;
    public ObjectPooling slantTrainPool;
    public ObjectPooling smallBarigadePool;
    public ObjectPooling largeBarigadePool;

    private void Awake()
    {
        instance = this;
    }
}
