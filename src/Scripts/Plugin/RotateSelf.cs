/*
 * Spins its object about the Z axis at speed degrees per second, independent of frame rate.
 */
using UnityEngine;

//云图界面图片轮播
public class RotateSelf : MonoBehaviour
{
    public int speed;
    void Update()
    {
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}
