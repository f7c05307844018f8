using UnityEngine;

public interface ICarControl
{
    void steerCar(Transform carTrans, float Speed, float v);
    void reverseCar(Transform carTrans, float m_steer, float inputV);
    void reverseCar_Touch(Transform carTrans, float Speed, float inputV);
}
