/*
 * Spawns one Cloud prefab from Resources at start and keeps a reference to it.
 */
using System;
using UnityEngine;

public class Instantiation : MonoBehaviour
{
    public GameObject gameObject;
    private void Start()
    {
        this.gameObject = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Cloud")) as GameObject);
    }

    private void Update()
    {
    }
}
