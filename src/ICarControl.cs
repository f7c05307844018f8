/*
 * Contract for moving, turning and drifting a car's Transform from speed, steering input or angle.
 */
using UnityEngine;

public interface ICarControl
{
    void Move(Transform tran, float moveSpeed, float steersv);
    void turnAngle(Transform usercar, float steerRotateSpeed, float steerInput);
    void driftMove(Transform tran, float moveSpeed, float user_angle);
}
