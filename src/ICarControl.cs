using UnityEngine;

public interface ICarControl
{
    void Move(Transform tran, float distince, float steersv);
    void turnAngle(Transform usercar, float distince, float horiverticle);
    void driftMove(Transform tran, float turn_angle, float user_angle);
}
