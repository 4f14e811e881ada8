// Stand-in for the JCar car-physics script that JControlledCar derives from, written from its
// callers: the wheels are the car's child WheelColliders (those ahead of the centre steer),
// gear 0 is reverse and 1 first, and HandleMotor sets the colliders' steer angle, motor torque
// and brake torque. Wheels are not simulated, so MotorRPM follows the colliders' rpm.
using System.Collections.Generic;
using UnityEngine;

public enum JWheelType { Front, Back, All }

public class WheelData
{
	public WheelCollider col;
	public bool front;
}

public class JCar : MonoBehaviour
{
	public JWheelType wheelDrive = JWheelType.Back;
	public float[] gearRatios = { -3.0f, 3.0f, 2.0f, 1.5f, 1.0f };
	public float maxTorque = 100;
	public float maxBrake = 200;
	public float maxSteer = 30;
	public WheelData[] wheels;
	int gear = 1;

	void Start ()
	{
		List<WheelData> found = new List<WheelData>();
		foreach (Transform child in transform) {
			WheelCollider col = child.GetComponent<WheelCollider>();
			if (col) {
				WheelData wd = new WheelData();
				wd.col = col;
				wd.front = child.localPosition.z > 0;
				found.Add(wd);
			}
		}
		wheels = found.ToArray();
	}

	public int CurrentGear { get { return gear; } }

	public float MotorRPM
	{
		get {
			float rpm = 0;
			int driven = 0;
			foreach (WheelData wd in wheels)
				if (drives(wd)) {
					rpm += wd.col.rpm;
					driven++;
				}
			return driven == 0 ? 0 : rpm / driven * Mathf.Abs(gearRatios[gear]);
		}
	}

	public void ShiftUp ()
	{
		if (gear < gearRatios.Length - 1)
			gear++;
	}

	public void ShiftDown ()
	{
		if (gear > 0)
			gear--;
	}

	bool drives (WheelData wd)
	{
		return wheelDrive == JWheelType.All || wd.front == (wheelDrive == JWheelType.Front);
	}

	// Front wheels steer; driven wheels get torque from accel and the gear, or brake when accel is 0.
	public void HandleMotor (float steer, float accel)
	{
		foreach (WheelData wd in wheels) {
			if (wd.front)
				wd.col.steerAngle = steer * maxSteer;
			if (drives(wd)) {
				wd.col.motorTorque = accel * gearRatios[gear] * maxTorque;
				wd.col.brakeTorque = accel == 0 ? maxBrake : 0;
			}
		}
	}
}
