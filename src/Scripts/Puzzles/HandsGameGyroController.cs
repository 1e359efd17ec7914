/*
 * Each frame, tilts the object from the device gyroscope's attitude, keeping tilt within minPoint
 * and maxPoint.
 */
using System;
using UnityEngine;

namespace Scene13Cell
{
    public class HandsGameGyroController : MonoBehaviour
    {
        public Vector2 minPoint;
        public Vector2 maxPoint;

        private void Update()
        {
            try
            {
                // Attitude x is clamped by the y fields and y by the x fields; z is zeroed, w
                // passes through, and a NullReferenceException leaves that frame's rotation
                // unchanged.
                transform.rotation = new Quaternion(
                    Mathf.Clamp(Input.gyro.attitude.x, minPoint.y, maxPoint.y),
                    Mathf.Clamp(Input.gyro.attitude.y, minPoint.x, maxPoint.x),
                    0,
                    Input.gyro.attitude.w
                );
            }
            catch (NullReferenceException ex)
            {
            }
        }
        
    }
}
