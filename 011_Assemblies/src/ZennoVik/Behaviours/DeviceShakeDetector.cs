/*
 * Detects device shakes from the accelerometer. It keeps a slowly moving low-pass average of the
 * readings and compares each frame's raw reading with that average. When the squared distance
 * reaches the threshold, the callback runs. The factory wires the assembly, the callback and the
 * threshold. Start seeds the average and then signals readiness through the base class. While the
 * reading stays above the threshold, the callback fires on every such frame, not once per shake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;

namespace ZennoVik.Behaviours
{
	//------------------------------------------------------------------------------------------------------------------------------
	public class DeviceShakeDetector : Base
	{
		//--------------------------------------------------------------------------------------------------------------------------
		public delegate void OnDeviceShakeDelegate();

		//--------------------------------------------------------------------------------------------------------------------------
		private const float DEFAULT_ACCELERATION_THRESHOLD = 4.0f;
		/// <summary>
		/// Lerp factor used for each frame's update, so the average moves 1/60 of the way toward
		/// the newest reading.
		/// </summary>
		private const float LOW_PASS_FILTER_THRESHOLD = 1.0f / 60.0f;

		//--------------------------------------------------------------------------------------------------------------------------
		private DeviceShakeDetector.OnDeviceShakeDelegate _onDeviceShakeDelegate;
		/// <summary>
		/// Compared against a squared magnitude, so the default of 4.0 means a deviation of length
		/// 2 from the average.
		/// </summary>
		private float _shakeDetectionThreshold;
		private Vector3 _accelerationLowPassReference = Vector3.zero;

		//--------------------------------------------------------------------------------------------------------------------------
		public DeviceShakeDetector() { }

		//--------------------------------------------------------------------------------------------------------------------------
		public override IEnumerator Start()
		{
			Input.gyro.enabled = true;
			// Seeding with the current reading keeps the first frames from measuring against a
			// zero vector.
			_accelerationLowPassReference = Input.acceleration;

			yield return StartCoroutine(base.Start());
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public void Update()
		{
			if (!_isActive) return;

			Vector3 acceleration = Input.acceleration;
			// The average is updated before the comparison. Example: average (0,0,-1) and reading
			// (2,0,-1) give a new average of about (0.033,0,-1). The difference is about
			// (1.967,0,0), with a squared length near 3.87, which stays below the default 4.
			_accelerationLowPassReference = Vector3.Lerp(_accelerationLowPassReference, acceleration, LOW_PASS_FILTER_THRESHOLD);

			if ((acceleration - _accelerationLowPassReference).sqrMagnitude >= _shakeDetectionThreshold)
			{
				// A null callback is allowed; detection then has no effect.
				if (_onDeviceShakeDelegate != null) _onDeviceShakeDelegate();
			}
		}

		//--------------------------------------------------------------------------------------------------------------------------
		public static DeviceShakeDetector AddComponentTo(ZennoVik.Assemblies.Core.Base assembly, DeviceShakeDetector.OnDeviceShakeDelegate callback, float shakeDetectionThreshold = DEFAULT_ACCELERATION_THRESHOLD)
		{
			DeviceShakeDetector deviceShakeDetector = assembly.gameObject.AddComponent<DeviceShakeDetector>();
			deviceShakeDetector.assembly = assembly;
			deviceShakeDetector._onDeviceShakeDelegate = callback;
			deviceShakeDetector._shakeDetectionThreshold = shakeDetectionThreshold;

			return deviceShakeDetector;
		}
	}
}
