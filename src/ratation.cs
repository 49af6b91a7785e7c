/*
 * Spins the object about the world's vertical axis every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class ratation : MonoBehaviour
{
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        // Scaling by deltaTime gives 30 degrees per second at any frame rate.
        transform.Rotate(0f, 30 * Time.deltaTime, 0f, Space.World);
    }
}
